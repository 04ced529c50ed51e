namespace Bramelor.UI
{
    //Unknown1 - посл: Hover, потом зажатать, потом не мен€€ кнопки отвести мышь
    //Unknown2 - ReadOnly видна€ сетка, с запрещенной 
    public enum DrawState { Idle, Disable, Hovered, HoveredPushed, Pushed, ReadOnly, Error, Unknown1, Unknown2 } 
}
