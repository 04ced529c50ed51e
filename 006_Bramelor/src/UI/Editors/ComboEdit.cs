/*
 * Implements a WinForms edit control that hosts a borderless inner text box, paints its own
 * background, border, optional image and drop-down button, and keeps a typed value alongside the
 * text. A behavior object supplies the value type, the text shown for a value, the character
 * filter, the maximum length and the button images, and it receives the change, validation and
 * drop-button hooks. If no behavior is set, a built-in default one is used. Edits in the inner box
 * are bracketed by BeginTextEdit/EndTextEdit, so OnTextChanging can filter, truncate or cancel
 * them and EndTextEdit can roll back a cancelled edit. Drop-down popups open through a
 * PopUpManager; when one closes, HideDropControl commits its value or restores the saved text and
 * value. A hook on the parent form's window procedure forwards form messages to the open popup.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// The attached designer removes the top and bottom sizing handles, so in the designer only the
    /// width can be dragged; the height is set from code.
    /// </summary>
    [Designer(typeof(ComboEdit.ComboEditDesigner))]
    public class ComboEdit: ContainerControl, ISetError
    {
        /// <summary>
        /// Перечислитель состояний контрола.
        /// </summary>
        public enum ControlState { Disabled = 1, ReadOnly, RequiredErrorSelected, RequiredErrorMouse, RequiredError, RequiredSelected, RequiredMouse, Required, ErrorSelected, ErrorMouse, Error, Selected, Mouse, Normal }

        #region Проверка данных в контроле
            /// <summary>
            /// Класс оишбки при вводе элемента управления ссылка
            /// </summary>
            public class ComboEditException : BrameLorException
            {
                /// <summary>
                /// Thrown by the Value getter while ErrorField is true, and by SetValue when the
                /// value's type is not assignable to ValueType.
                /// </summary>
                public ComboEditException() : base() { }
                public ComboEditException(string message) : base(message) { }    
            }
            /// <summary>
            /// Empty means no error. It is written only through SetErrorString, and every SetText
            /// call clears it, as does every edit that reaches OnTextChanging.
            /// </summary>
            string _errorString = String.Empty;//Строка содержащая ошибку
            bool _readOnly = false;//Переменная, содержащая значение - может ли пользователь редактировать значение в элементе управления
            bool _requiredField = false;//Флаг - является ли поле обязательным для заполнения пользователем
            /// <summary>
            /// The color-state lookup in isState reads this, so it affects painting as well as the
            /// Value getter.
            /// </summary>
            [DefaultValue(false)]
            [Category("2 Appearance")]
            public bool ErrorField
            {
                get
                {
                    // Both strings must be non-empty: an error string "bad" with empty text gives
                    // false, so an empty field never counts as being in error.
                    return _errorString.Length > 0 && _textBox.Text.Length > 0;
                }
            }
            [Category("2 Appearance")]
            [Description("Get/set can user edit value in control")]
            [DefaultValue(false)]
            public bool ReadOnly
            {
                get { return _readOnly; }
                set 
                { 
                    // Writing both flags keeps the inner box's edit lock in step with the flag
                    // used by painting, by the drop-button checks in OnMouseDown and OnKeyDown,
                    // and by the ReadOnly color state.
                    _readOnly = _textBox.ReadOnly = value; 
                    this.Invalidate();
                }
            }
            /// <summary>
            /// Получить или задать значение для обязательного ввода
            /// </summary>
            [DefaultValue(false)]
            [Category("2 Appearance")]
            public bool RequiredField
            {
                get { return _requiredField; }
                set 
                { 
                    // Switches the colour lookup in isState between the Required* states and the
                    // plain Error/Selected/Mouse states.
                    _requiredField = value;
                    this.Invalidate();
                }
            }
        #endregion

        #region Behavior
            /// <summary>
            /// Входное значение
            /// </summary>
            object _value = null; // Входное значение

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            [Category("3 ComboEdit")]
            [DefaultValue((string)null)]
            public object Value
            {
                get 
                {
                    // Reading Value during an error throws with the error text; TryGetValue and
                    // GetValueSilent read the same field without throwing.
                    if (ErrorField)
                        throw new ComboEditException(_errorString);
                    return _value; 
                }
                set 
                {
                    // Setting Value first clears an active error and forgets the stored value, so
                    // the comparison below runs against null and any non-null value reaches
                    // SetValue.
                    if (ErrorField)
                    {
                        this.SetErrorString(String.Empty);
                        _value = null;
                    }

                    // The comparison is by reference on object, so a new boxed instance of an
                    // equal number still goes on to SetValue, which repeats the same check.
                    if (value != _value)
                        SetValue(value, true);
                }
            }
            [Category("3 ComboEdit")]
            public Type ValueType
            {
                get
                {
                    // Comes from whichever behavior is active, so it changes when Behavior or
                    // BehaviorStyle changes.
                    return CurrentBehavior.ValueType;
                }
            }

            ComboEditBehaviorStyle _behaviorStyle = ComboEditBehaviorStyle.Custom;
            /// <summary>
            /// Set only by the BehaviorStyle setter just before it assigns Behavior, so the
            /// Behavior setter keeps the chosen style instead of resetting it to Custom; the
            /// Behavior setter clears it again.
            /// </summary>
            bool _behCh = false;
            [DefaultValue(ComboEditBehaviorStyle.Custom)]
            [Category("3 ComboEdit")]
            public ComboEditBehaviorStyle BehaviorStyle
            {
                get
                {
                    return _behaviorStyle;
                }
                set
                {
                    // Behavior is cleared first, which reinitializes the default behavior. For a
                    // preset style the flag is raised and the preset behavior is assigned. The
                    // style field is written last because clearing a non-null Behavior resets it
                    // to Custom.
                    if (_behaviorStyle != value)
                    {
                        this.Behavior = null;
                        if (value != ComboEditBehaviorStyle.Custom)
                        {
                            _behCh = true;
                            Behavior = BehaviorBase.GetDefaultBehavior(value);
                        }
                        _behaviorStyle = value;
                    }
                }
            }
     
            /// <summary>
            /// Null means the default behavior is active. The default instance is created once and
            /// initialized in the constructor, so exactly one of the two is initialized at any
            /// time.
            /// </summary>
            BehaviorBase _behavior = null;
            BehaviorBase _defaultBehavior = new DefaultBehavior();
            [Category("3 ComboEdit")]
            [TypeConverter(typeof(BehaviorStyleTypeConverter))]
            [DefaultValue((string)null)]
            public BehaviorBase Behavior
            {
                get { return _behavior; }
                set
                {
                    // Assigning the same instance is a no-op, so Initialize and UnInitialize are
                    // not run twice on it.
                    if (object.ReferenceEquals(_behavior, value))
                        return;
                    // The stored value is dropped because it may not match the new behavior's
                    // ValueType; the displayed text is left as it is.
                    _value = null;
                    // The behavior that was active (the set one, or the default one when none was
                    // set) is uninitialized before the switch. Then the newly active one is
                    // initialized, with null meaning the default.
                    if (_behavior != null)
                        _behavior.UnInitialize(this);
                    else
                        _defaultBehavior.UnInitialize(this);
                    _behavior = value;
                    if (_behavior == null)
                        _defaultBehavior.Initialize(this);
                    else
                        _behavior.Initialize(this);
                    
                    // A direct assignment marks the style as Custom, while an assignment made from
                    // BehaviorStyle keeps the style and only clears the flag.
                    if (_behCh == false)
                        _behaviorStyle = ComboEditBehaviorStyle.Custom;
                    else
                        _behCh = false;
                }
            }
            [Browsable(false)]
            public BehaviorBase CurrentBehavior
            {
                get
                {
                    // Never returns null, so members that read CurrentBehavior need no null check.
                    if (_behavior != null)
                        return _behavior;
                    return _defaultBehavior;
                }
            }
        #endregion

        #region Simple property
        /// <summary>
        /// Reads and writes the inner box's text. The setter goes through SetText with events, so
        /// the full changing pipeline runs and it can be cancelled or truncated.
        /// </summary>
        [Browsable(false)]
        public override string Text
        {
            get
            {
                return _textBox.Text;
            }
            set
            {
                if (_textBox.Text != value)
                    SetText(value, true);
            }
        }

        [Browsable(false)]
        public override bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
            set
            {
                base.AutoScroll = value;
            }
        }

        /// <summary>
        /// Производится забор свойства из inner TextBox-a.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets a value that indicates that the ComboEdit control has been modified by the user since the control was created or its contents were last set.")]
        [Browsable(false)]
        public bool Modified
        {
            // Mirrors the inner TextBox.Modified flag. Modified gates validation in
            // OnValidating/OnValidated and decides whether the error-selected colour states apply.
            get
            {
                return _textBox.Modified;
            }
            set
            {
                if (_textBox.Modified != value)
                {
                    _textBox.Modified = value;
                }
                // Repaints even when the flag did not change, because the colour state depends on
                // it.
                Invalidate();
            }
        }
        #endregion



        #region Work with colors
            /// <summary>
            /// Filled from the default style resource in the constructor. Its order is the lookup
            /// priority used by GetCurrentColors.
            /// </summary>
            List<Colors> _colorsCollection = new List<Colors>();
            /// <summary>
            /// Коллекция цветов для определенного состояния контровла
            /// </summary>
            [Category("1 Colors")]
            public List<Colors> ColorsCollection
            {
                get { return _colorsCollection; }
            }

            /// <summary>
            /// Returns the first entry whose ControlState matches according to isState, so list
            /// order decides precedence. An entry for Normal matches every time, so entries placed
            /// after it are never picked. If no entry matches, the result is null.
            /// </summary>
            Colors GetCurrentColors()
            {
                Colors res = null;
                for (int i = 0; i < _colorsCollection.Count; i++)
                {
                    if (isState(_colorsCollection[i].ControlState) == true)
                    {
                        res = _colorsCollection[i];
                        break;
                    }
                }
                return res;
            }
        #endregion

        #region Visible controls
            public override bool Focused
            {
                get
                {
                    // Also true while a popup is open, so the control keeps its focused colors
                    // while the user works in the drop-down.
                    return _textBox.Focused || _popUpManager != null;
                }
            }

            /// <summary>
            /// С фоном нельзя работать через базовый класс, т.к. ReSetter не работает и цвет при инициализации вставляется информацией из базового класса
            /// </summary>
            [Browsable(false)]
            public override System.Drawing.Color BackColor
            {
                get { return base.BackColor; }
                // Pushed into the inner box as well, but GetControlImage overwrites the box's back
                // and fore colors from the matching color set on every paint.
                set { base.BackColor = _textBox.BackColor = value; }
            }
            /// <summary>
            /// Так же, как и об фоне
            /// </summary>
            [Browsable(false)]
            public override System.Drawing.Font Font
            {
                get { return base.Font; }
                // The inner box's font sets its single-line height, which LocateTextBox uses to
                // centre it vertically.
                set { base.Font = _textBox.Font = value; }
            }
            /// <summary>
            /// Так же, как и об фоне
            /// </summary>
            [Browsable(false)]
            public override System.Drawing.Color ForeColor
            {
                get { return base.ForeColor; }
                set { base.ForeColor = _textBox.ForeColor = value; }
            }

            public bool EditingControl
            {
                get { return true; }
            }
            
            /// <summary>
            /// Рамка в которой рисуется кнопка выпадающего списка
            /// Возвращает размер для правильного исчисления прямоугольника(для User Paint) с учетом линии бордера(1 px)
            /// </summary>
            Rectangle DropDownRectangle
            {
                // The button sits right after the text box and leaves one pixel of border at top
                // and bottom. Example: with width 121, height 19 and a button width of 20 and no
                // image, the text box spans x 1..99, so the rectangle is (100, 1, 20, 17), leaving
                // a one-pixel right border. When the height is below 4, the whole client area is
                // returned.
                get 
                {
                    if (this.Height - 4 < 0)
                        return new Rectangle(new Point(0, 0), this.Size);
                    return new Rectangle(new Point(_textBox.Location.X + _textBox.Width, 1), new Size(DropDownButtonWidth, this.Height - 2)); 
                }          
            }
            /// <summary>
            /// Рамка, в которой рисуется картинка
            /// </summary>
            Rectangle ImageRectable
            {
                // The image is placed at x = 2 and centred inside the one-pixel border. Example:
                // height 19 and a 16-pixel image give y = 1 + (17 - 16) / 2 = 1. If the image is
                // taller than the inner height, y is forced to 2. With no image, an empty
                // rectangle is returned.
                get 
                {
                    if (CurrentBehavior.TextBoxImage != null)
                    {
                        int xy = 2;
                        int y = 1 + (Height - 2 - CurrentBehavior.TextBoxImage.Height) / 2;
                        if (y < 0)
                            y = 2;

                        return new Rectangle(new Point(xy, y),
                                             new Size(
                                             CurrentBehavior.TextBoxImage.Width,
                                             CurrentBehavior.TextBoxImage.Height));
                    }
                    return new Rectangle(new Point(0, 0), new Size(0, 0));
                }
            }
            /// <summary>
            /// Функция вывода
            /// </summary>
            /// <param name="e"></param>
            protected override void OnPaint(PaintEventArgs e)
            {
                // The text box is repositioned on every paint because the behavior's image or
                // button width can change without a resize.
                LocateTextBox();

                // The whole control is rendered off-screen, cut to the invalid area and drawn
                // there; both bitmaps are disposed after drawing.
                using (Image full = GetControlImage())
                using (Image img = full.Crop(e.ClipRectangle))
                    e.Graphics.DrawImage(img, e.ClipRectangle);

                // Called after the custom drawing so that Paint subscribers draw on top of it.
                base.OnPaint(e);
            }
            /// <summary>
            /// Функция вывода
            /// </summary>
            /// <param name="e"></param>
            protected override void OnPaintBackground(PaintEventArgs e)
            {
                LocateTextBox();

                base.OnPaintBackground(e);
            }
            /// <summary>
            /// Вызывается при перерисовке контрола, чтобы получить изображение для контрола.
            /// Сделана вирутальной функцией, чтобы переписывать, если необходимо отрисовать что либо.
            /// Внимание при отклонении определенных свойств рисуемых ControlPaint
            /// </summary>
            protected virtual Image GetControlImage()
            {
                // The caller owns the returned bitmap (OnPaint disposes it). The layers are drawn
                // in order: background and border from the colour set, the button frame, the
                // button image or arrow, and finally the text-box image.
                Rectangle rect = new Rectangle(Point.Empty, Size);
                Bitmap img = new Bitmap(Width, Height);

                using (Graphics graphic = Graphics.FromImage(img))
                {
                    Colors c = GetCurrentColors();

                    // When no colour set matches, no background or border is drawn and the inner
                    // box keeps its current colours.
                    if(c != null)
                    {
                        using (Brush backgroundBrush = new SolidBrush(c.BackColor))
                        {
                            graphic.FillRectangle(backgroundBrush, rect);
                            ControlPaint.DrawBorder(graphic, rect, c.BorderColor, ButtonBorderStyle.Solid);
                            // Painting is where the inner box picks up the state colours, so a
                            // state change shows up in the box only after an invalidate.
                            _textBox.BackColor = c.BackColor;
                            _textBox.ForeColor = c.ForeColor;
                        }
                    }
                    
                        
                    // Рисуем кнопку drop down приятной картинкой
                    if (CurrentBehavior.ShowDropButton == true)
                    {
                        
                        // The frame is chosen in this priority: disabled or read-only, then
                        // pressed, then hovered, then idle. Each resource frame is resized to the
                        // button rectangle, drawn at its position and disposed.
                        if (!Enabled || _readOnly == true)
                        {
                            using (Bitmap frame = Bramelor.Properties.Resources.BtnFrameCBox_disabled)
                            using (Image sized = frame.Resize(DropDownRectangle.Size, 8, 8, 8, 8))
                                graphic.DrawImage(sized, DropDownRectangle, new Rectangle(new Point(0, 0), DropDownRectangle.Size), GraphicsUnit.Pixel);
                        }
                        else if (_mouseDown)
                        {
                            using (Bitmap frame = Bramelor.Properties.Resources.BtnFrameCBoxhoveredpushed)
                            using (Image sized = frame.Resize(DropDownRectangle.Size, 8, 8, 8, 8))
                                graphic.DrawImage(sized, DropDownRectangle, new Rectangle(new Point(0, 0), DropDownRectangle.Size), GraphicsUnit.Pixel);
                        }
                        else if (_dropDownHover)
                        {
                            using (Bitmap frame = Bramelor.Properties.Resources.BtnFrameCBox_hovered)
                            using (Image sized = frame.Resize(DropDownRectangle.Size, 8, 8, 8, 8))
                                graphic.DrawImage(sized, DropDownRectangle, new Rectangle(new Point(0, 0), DropDownRectangle.Size), GraphicsUnit.Pixel);
                        }
                        else
                            using (Bitmap frame = Bramelor.Properties.Resources.BtnFrameCBox_idle)
                            using (Image sized = frame.Resize(DropDownRectangle.Size, 8, 8, 8, 8))
                                graphic.DrawImage(sized, DropDownRectangle, new Rectangle(new Point(0, 0), DropDownRectangle.Size), GraphicsUnit.Pixel);

                        Image img2 = null;
                        // A behavior image is centred in the button. Example: a rectangle at x 100
                        // with width 20 and a 16-pixel image give x = 100 + (20 - 16) / 2 = 102.
                        if (CurrentBehavior.DropButtonImage != null)
                        {
                            if (!Enabled || _readOnly == true)
                            {
                                // Without a dedicated disabled image, ControlPaint draws a greyed
                                // version of the normal image on the control's BackColor.
                                if (CurrentBehavior.DropButtonImageDisabled == null)
                                {
                                    ControlPaint.DrawImageDisabled(graphic, CurrentBehavior.DropButtonImage,
                                                                                       DropDownRectangle.X + (DropDownRectangle.Width - CurrentBehavior.DropButtonImage.Width) / 2,
                                                                                       DropDownRectangle.Y + (DropDownRectangle.Height - CurrentBehavior.DropButtonImage.Height) / 2,
                                                                                       BackColor);
                                }
                                else
                                {
                                    graphic.DrawImage(CurrentBehavior.DropButtonImageDisabled,
                                                          new Point(DropDownRectangle.X + (DropDownRectangle.Width - CurrentBehavior.DropButtonImageDisabled.Width) / 2,
                                                                    DropDownRectangle.Y + (DropDownRectangle.Height - CurrentBehavior.DropButtonImageDisabled.Height) / 2));
                                }
                            }
                            else
                            {
                                graphic.DrawImage(CurrentBehavior.DropButtonImage, 
                                                    new Point(DropDownRectangle.X + (DropDownRectangle.Width - CurrentBehavior.DropButtonImage.Width) / 2, 
                                                              DropDownRectangle.Y + (DropDownRectangle.Height - CurrentBehavior.DropButtonImage.Height) / 2));
                            }
                        }
                        else
                        {
                            // Without a behavior image, the built-in arrow is used, in its
                            // disabled variant for disabled or read-only controls, and disposed
                            // after drawing.
                            if (!Enabled || _readOnly == true)
                            {
                                img2 = Bramelor.Properties.Resources.ArrowCBox_disabled;
                            }
                            else
                                img2 = Bramelor.Properties.Resources.ArrowCBox;

                            using (img2)
                                graphic.DrawImage(img2, new Point(DropDownRectangle.X + (DropDownRectangle.Width - img2.Width) / 2, DropDownRectangle.Y + (DropDownRectangle.Height - img2.Height) / 2));
                        }
                    }

                
                    if (CurrentBehavior.TextBoxImage != null)
                    {
                        // Only Enabled is checked here, so a read-only control still draws its
                        // text-box image in colour.
                        if (!Enabled)
                            ControlPaint.DrawImageDisabled(graphic, CurrentBehavior.TextBoxImage, ImageRectable.X, ImageRectable.Y, SystemColors.Control);
                        else
                            graphic.DrawImage(CurrentBehavior.TextBoxImage, ImageRectable);
                    }
                }

                return img;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);

                // A left click anywhere on the frame moves focus into the inner box.
                if (e.Button == MouseButtons.Left)
                    _textBox.Select();
                // The button press counts only if the button is shown, the click is inside it, the
                // control is editable and more than 20 ms have passed since HideDropControl last
                // ran. This keeps the click that closed a popup from reopening it at once.
                if (e.Button == MouseButtons.Left && CurrentBehavior.ShowDropButton == true &&
                    DropDownRectangle.Contains(e.Location) && !ReadOnly && (Environment.TickCount - _closingTickCount > 20))
                {
                    _mouseDown = true;
                    OnMouseDownDropButton();
                    this.Invalidate();
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);

                // Any button release ends the pressed look.
                if (_mouseDown == true)
                    _mouseDown = false;
                this.Invalidate();
            }

            protected override void OnVisibleChanged(EventArgs e)
            {
                base.OnVisibleChanged(e);

                // Hiding while the button is pressed clears the pressed state, so the button is
                // not drawn pressed when the control shows again.
                if (_mouseDown == true)
                    _mouseDown = false;
                this.Invalidate();
            }

            /// <summary>
            /// _mouseHover selects the Mouse colour states; _dropDownHover selects the hovered
            /// button frame. Both are cleared on leave.
            /// </summary>
            bool _mouseHover = false;
            bool _dropDownHover = false;
            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter(e);

                if (_mouseHover == false)
                    _mouseHover = true;
                // Entering always resets the button hover; OnMouseMove sets it again once the
                // pointer is over the button.
                _dropDownHover = false;
                
                this.Invalidate();
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);

                if (_mouseHover == true)
                    _mouseHover = false;
                _dropDownHover = false;

                this.Invalidate();
            }

            /// <summary>
            /// Moving onto the inner box raises MouseLeave on this control, so the inner box's
            /// enter and leave handlers keep _mouseHover true while the pointer is over the box.
            /// </summary>
            private void textBoxMouseLeave(object sender, EventArgs e)
            {
                if (_mouseHover == true)
                    _mouseHover = false;

                this.Invalidate();
            }

            private void textBoxMouseEnter(object sender, EventArgs e)
            {
                if (_mouseHover != true)
                    _mouseHover = true;
                _dropDownHover = false;

                this.Invalidate();
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);

                // Only sets the hover flag and repaints once on entering the button; the flag is
                // cleared by the enter and leave handlers.
                if (DropDownRectangle.Contains(e.Location) && _dropDownHover != true)
                {
                    _dropDownHover = true;
                    this.Invalidate();
                }
            }

            protected override void OnEnter(EventArgs e)
            {
                // Focus given to the container is passed straight to the inner box.
                _textBox.Focus();
                base.OnEnter(e);
            }

            protected override void OnLostFocus(EventArgs e)
            {
                base.OnLostFocus(e);
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                // Resizing lays out the text box again; ResizeRedraw, set in the constructor,
                // repaints the frame.
                LocateTextBox();
            }

            protected override void OnHandleCreated(EventArgs e)
            {
                base.OnHandleCreated(e);
                // The form hook is made once, when the handle is created and a form is already
                // present. If the control has no form at that moment, no hook is made here.
                if (_parentWindow == null && FindForm() != null)
                {
                    _parentWindow = new ParentWindow(this);
                    _parentWindow.AssignHandle(FindForm().Handle);
                }
            }

            protected override void Dispose(bool disposing)
            {
                // The active behavior, set or default, is uninitialized on every Dispose call,
                // whatever the value of disposing.
                if (CurrentBehavior != null)
                    CurrentBehavior.UnInitialize(this);
                base.Dispose(disposing);
            }
        #endregion

        #region TextBox functional
        /// <summary>
        /// Created in the constructor and replaced by InitTextBox. Its Modified flag doubles as the
        /// control's Modified.
        /// </summary>
        ComboEditTextBox _textBox;

            /// <summary>
            /// Proporty containing DropDownButton width
            /// </summary>
            int DropDownButtonWidth
            {
                get 
                {
                    return CurrentBehavior.DropButtonWidth;
                }
            }
            /// <summary>
            /// Function that locates and reads the width and height of the texteditbox.
            /// </summary>
            void LocateTextBox()
            {
                // Example: with width 121, height 19, no image and a button width of 20, left = 1
                // and width = 121 - 1 - 20 - 1 = 99. A single-line box keeps its own font-driven
                // height h and is centred at top = (19 - h) / 2, so h = 13 gives 3. A multiline
                // box fills the inner height with top 1. An image shifts left to 1 + image width +
                // 1.
                int left = 1;
                int top = 1;
                int width = 0;
                int height = 0;

                if (CurrentBehavior.TextBoxImage != null)
                    left = left + CurrentBehavior.TextBoxImage.Width + 1;
                int rightBorderWidhth = 1;
                if (CurrentBehavior.ShowDropButton == true)
                    width = this.Width - left - DropDownButtonWidth - rightBorderWidhth;
                else
                    width = this.Width - left - rightBorderWidhth;

                height = this.Height - 2;
                if (_textBox.Multiline == false)
                {
                    height = _textBox.Height;
                    top = (this.Height - height) / 2;
                }

                // The child is moved only when something differs, because this runs on every paint
                // and resize.
                if (_textBox.Location.X != left || _textBox.Location.Y != top || _textBox.Width != width || _textBox.Height != height)
                {
                    _textBox.Location = new Point(left, top);
                    _textBox.Size = new Size(width, height);
                }
            }
        #endregion

        #region Work with Balloon
            public void ShowBalloon()
            {
                // Re-shows the stored error through SetErrorString, which shows the balloon only
                // when both the error and the text are non-empty.
                SetErrorString(_errorString);
            }
            public void ShowBalloon(string toolTipTitle, string text, ToolTipIcon toolTipIcon)
            {
                // The default display time is 5000 ms.
                ShowBalloon(toolTipTitle, text, toolTipIcon, 5000);
            }
            public void ShowBalloon(string toolTipTitle, string text, ToolTipIcon toolTipIcon, int duration)
            {
                // Does nothing while a balloon is already up, so an earlier message is not
                // replaced. The balloon is anchored over the text box area across the full control
                // height.
                if (this.IsBalloonActive() == false)
                    ControlExtension.ShowBalloon(this, toolTipTitle, text, toolTipIcon, AnchorStyles.Top, new Rectangle(new Point(_textBox.Location.X, 0), new Size(_textBox.Size.Width, Height)), duration);
            }
            public void HideBalloon()
            {
                if (this.IsBalloonActive() == true)
                    this.HideBalloonInstance();
            }
        #endregion

        #region ISetError Members

        /// <summary>
        /// Text must not be null, because its Length is read; pass String.Empty to clear the error.
        /// The balloon is shown only when the field is in error in the ErrorField sense, otherwise
        /// it is hidden. The control then repaints and SetErrorExtension is told to refresh.
        /// </summary>
        public void SetErrorString(string text)
        {
            _errorString = text;

            if (_errorString.Length > 0 && _textBox.Text.Length > 0)
                ShowBalloon("Incorrect data in field", text, ToolTipIcon.Error);
            else
                HideBalloon();
            this.Invalidate();
            SetErrorExtension.InvalidateErors(this);
        }
        #endregion

        #region Работа с данными
        public bool TryGetValue(out object value)
        {
            // The out value is always the stored value, even when the method returns false.
            value = _value;

            // Returns false when the text was edited since it was last set or validated, so the
            // value may not match the text. It also returns false when the stored value is not of
            // ValueType; for example, a stored DBNull fails unless ValueType accepts it. Otherwise
            // it returns true only when no error is shown.
            if(Modified || (_value != null && !this.ValueType.IsAssignableFrom(value.GetType())))
            {
                return false;
            }
            else 
                return (ErrorField == false);
        }
        private EventHandler<ValueChangingEventArgs> valueChangingEvent;
        [Category("Text, Value change")]
        public event EventHandler<ValueChangingEventArgs> ValueChanging
        {
            add { valueChangingEvent += value; }
            remove { valueChangingEvent -= value; }
        }

        private EventHandler valueChangedEvent;
        [Category("Text, Value change")]
        public event EventHandler ValueChanged
        {
            add { valueChangedEvent += value; }
            remove { valueChangedEvent -= value; }
        }

        /// <summary>
        /// Null and DBNull skip the type check. Any other value must be assignable to ValueType;
        /// for example, the string "5" with ValueType int throws ComboEditException. The same
        /// reference as the stored value returns at once with no events.
        /// </summary>
        public void SetValue(object value, bool generateEvents)
        {
            if (value == _value)
                return;

            if (value != null &&
                value != DBNull.Value &&
                !this.ValueType.IsAssignableFrom(value.GetType()))
                throw new ComboEditException("Cannot implicitly convert type '" + value.GetType().ToString() +
                                                "' to '" + this.ValueType.ToString() + "'");

            if (generateEvents)
            {
                // With events, the behavior sees the change first and ValueChanging subscribers
                // are called only if it did not cancel; either one can cancel. On commit, the
                // value is stored, the behavior and then the subscribers are told, and the
                // behavior's text for the value is written silently. TextChanged is raised
                // directly, and only when the text differs.
                ValueChangingEventArgs value_changing = new ValueChangingEventArgs(_value, value);
                this.CurrentBehavior.OnValueChanging(this, value_changing); // событие обработчика для выбранного Behavior.

                if (valueChangingEvent != null && !value_changing.Cancel)
                    valueChangingEvent(this, value_changing);

                if (!value_changing.Cancel)
                {
                    _value = value;
                    this.CurrentBehavior.OnValueChanged(this, EventArgs.Empty);
                    if (valueChangedEvent != null)
                        valueChangedEvent(this, EventArgs.Empty);
                    string newValueText = this.CurrentBehavior.DefaultStringForValue(_value);
                    if (newValueText != _textBox.Text)
                    {
                        SetText(newValueText, false);
                        if (textChangedEvent != null)
                            textChangedEvent(this, EventArgs.Empty);
                    }
                }
            }
            // Если не нужно создавать события
            else
            {
                // Without events, the value and its text are written silently; SetText without
                // events also clears Modified and the error.
                _value = value;
                SetText(this.CurrentBehavior.DefaultStringForValue(_value), false);
            }
        }

        /// <summary>
        /// Intended for code generation, do not use in your code
        /// </summary>
        public object GetValueSilent()
        {
            // Unlike the Value getter, this never throws while an error is set.
            return _value;
        }

        public void SetText(string text, bool generateEvents)
        {
            // The inner box drops the call without changing the text while an edit is in progress
            // and it has focus.
            _textBox.SetText(text, generateEvents);
        }

        private EventHandler<TextChangingEventArgs> textChangingEvent;
        [Category("Text, Value change")]
        public event EventHandler<TextChangingEventArgs> TextChanging
        {
            add { textChangingEvent += value; }
            remove { textChangingEvent -= value; }
        }

        private EventHandler textChangedEvent;
        [Category("Text, Value change")]
        public event EventHandler TextChanged
        {
            add { textChangedEvent += value; }
            remove { textChangedEvent -= value; }
        }
        #endregion

        #region Событие

        /// <summary>
        /// Proteted method. Using it in inheritence. 
        /// Called when the text is changing (in TextChanging event).  
        /// </summary>
        /// <param name="e">Arguments of event</param>
        protected virtual void OnTextChanging(TextChangingEventArgs e)
        {
            // Any edit marks the control modified, clears the error and hides its balloon before
            // the checks below.
            this.Modified = true;
            this.SetErrorString(string.Empty);
            this.HideBalloon();
            

            // If IgnoreCharPattern finds a non-empty match in the new text, the edit is cancelled
            // and a balloon is shown. For example, the pattern "[^0-9]" cancels the text "12a".
            // Zero-length matches are ignored, so patterns that can match empty text do not reject
            // every edit. A cancelled edit is rolled back by EndTextEdit.
            if (CurrentBehavior.IgnoreCharPattern.Length > 0)
            {
                bool ok = true;
                foreach (Match match in Regex.Matches(e.NewText, this.CurrentBehavior.IgnoreCharPattern))
                {
                    if (match.Length > 0)
                    {
                        ok = false;
                        break;
                    }
                }
                if (!ok)
                {
                    e.Cancel = true;
                    this.ShowBalloon("Unacceptable Characters", "Unacceptable Characters for " + this.ValueType.Name, 
                                     ToolTipIcon.None);
                }
            }

            if (!e.Cancel)
            {
                // Text longer than MaxLength is cut to its first MaxLength characters instead of
                // being rejected; for example, MaxLength 5 turns "123456" into "12345".
                if (e.NewText.Length > this.CurrentBehavior.MaxLength)
                {
                    e.NewText = e.NewText.Substring(0, this.CurrentBehavior.MaxLength);
                    this.ShowBalloon("Error", "The text may not have more that " + this.CurrentBehavior.MaxLength.ToString() + " digits", 
                                     ToolTipIcon.None);
                }
            }
            
            // Subscribers and then the behavior see the event only while it is not cancelled;
            // either can still cancel it or change NewText.
            if (!e.Cancel && textChangingEvent != null)
                textChangingEvent(this, e);

            if (!e.Cancel)
                this.CurrentBehavior.OnTextChanging(this, e);
        }

        /// <summary>
        /// Proteted method. Using it in inheritence. 
        /// Called when the text is changeds (in TextChanged event). 
        /// </summary>
        /// <param name="e">Arguments of event</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // The base method is not called, so only this control's own TextChanged subscribers
            // and the behavior are notified. EndTextEdit calls this after a committed edit.
            if (textChangedEvent != null)
            {
                textChangedEvent(this, EventArgs.Empty);
            }
            this.CurrentBehavior.OnTextChanged(this, e);
        }

        /// <summary>
        /// Proteted method. Using it in inheritence. 
        /// Called when the control is validating.
        /// </summary>
        /// <param name="e">Arguments of event</param>
        protected override void OnValidating(CancelEventArgs e)
        {
            // Validation is skipped when nothing was edited, and also while a popup that keeps
            // focus is open, so moving into the popup does not validate half-typed text.
            if (!Modified || (_popUpManager != null && CurrentBehavior.PopUpFocus)) // Проверка на то изменили ли вы данные в контроле
                return;
            base.OnValidating(e);
            if (!e.Cancel)
            {
                this.CurrentBehavior.OnValidating(this, e);

                // The behavior may set a value silently, which clears Modified. Setting it back
                // lets OnValidated pass its own guard and run.
                _textBox.Modified = true;
            }
        }

        /// <summary>
        /// Proteted method. Using it in inheritence. 
        /// Called when the control is validated.
        /// </summary>
        /// <param name="e">Arguments of event</param>
        protected override void OnValidated(EventArgs e)
        {
            // Clearing Modified at the end stops the next focus loss, or the form's own
            // validation, from validating the same edit again.
            if (!Modified || (_popUpManager != null && CurrentBehavior.PopUpFocus)) // Проверка на то изменили ли вы данные в контроле
                return;
            base.OnValidated(e);
            this.CurrentBehavior.OnValidated(this, e);
            _textBox.Modified = false;
        }

        /// <summary>
        /// Inner TextBox. Calles when the text is changing in the textbox.
        /// </summary>
        class ComboEditTextBox : TextBox 
        {
            ComboEdit _comboEdit = null;
            /// <summary>
            /// The box has no border of its own because the parent paints the frame around it.
            /// </summary>
            public ComboEditTextBox(ComboEdit comboEdit)
            {
                this.BorderStyle = BorderStyle.None;
                _comboEdit = comboEdit;
            }
            
            #region TextBox

            public override string Text
            {
                get 
                { 
                    return base.Text;
                }
                set
                {
                    // Assignments made through this property are bracketed, so they run the
                    // parent's text-changing pipeline.
                    BeginTextEdit();
                    base.Text = value;
                    EndTextEdit();
                } 
            }

            /// <summary>
            /// Snapshot of the text and selection taken when an edit begins; it is used to build
            /// the event args and to roll back a cancelled edit.
            /// </summary>
            string _oldString = string.Empty;
            bool _textChanging = false;
            int _selectionStart = 0;
            int _selectionLength = 0;
            private void BeginTextEdit()
            {
                // A second begin while an edit is open keeps the first snapshot; this is how the
                // Delete key's begin in OnKeyDown works with the later text change.
                if (_textChanging == true)
                    return;

                _textChanging = true;
                _oldString = Text;
                _selectionStart = this.SelectionStart;
                _selectionLength = this.SelectionLength;
            }

            private void EndTextEdit()
            {
                // An edit that did not change the text only closes the bracket, without any
                // events.
                if (_textChanging != true) return;

                if (base.Text != _oldString)
                {
                    // The args carry the old text, the old selection and the proposed text;
                    // OnTextChanging may cancel it or replace NewText.
                    TextChangingEventArgs e = new TextChangingEventArgs(_oldString, _selectionStart, _selectionLength, this.Text);
                    _comboEdit.OnTextChanging(e); // событие на ввод
                    
                    if (!e.Cancel)
                    {
                        // When a handler changed NewText, for example by truncating it, the new
                        // text is applied and the caret moves to its end.
                        if (base.Text != e.NewText)
                        {
                            base.Text = e.NewText;
                            SelectionStart = base.Text.Length;
                        }
                        base.OnTextChanged(EventArgs.Empty); // Событие о том что измменен текст.
                        _comboEdit.OnTextChanged(EventArgs.Empty);
                    }
                    if (e.Cancel == true)
                    {
                        // On cancel, the old text and selection come back, and the Modified flag
                        // is kept as it was before the rollback.
                        bool flm = Modified;
                        base.Text = _oldString;
                        Modified = flm;
                        SelectionStart = _selectionStart;
                        SelectionLength = _selectionLength;
                    }
                }
                _textChanging = false;
            }

            protected override void OnTextChanged(EventArgs e)
            {
                // The base method is not called, so text changes made outside an edit raise no
                // TextChanged; SetText without events relies on this to stay silent.
                if (_textChanging)
                    EndTextEdit();
            }

            public void SetText(string text, bool generateEvents)
            {
                // While an edit is open in a focused box, programmatic text is ignored so it
                // cannot overwrite what the user is typing.
                if (_textChanging == true && this.Focused)
                    return;
                if (generateEvents)
                    Text = text;
                else
                {
                    // The silent path writes the text outside any edit bracket and clears
                    // Modified, so later validation treats the text as unedited.
                    base.Text = text;
                    _textChanging = false;
                    _comboEdit.Modified = false;
                }
                SelectionStart = Text.Length;
                SelectionLength = 0;
                // Every SetText, silent or not, moves the caret to the end and clears the error
                // string.
                _comboEdit.SetErrorString(string.Empty);
            }

            [DebuggerNonUserCode]
            protected override void WndProc(ref Message m)
            {
                // Handling of the listed message codes is wrapped in an edit bracket, so any text
                // change made while handling them runs the parent's changing pipeline; all other
                // messages pass straight through.
                if (m.Msg == 0x304 || m.Msg == 0x300 || m.Msg == 0x302 ||
                    m.Msg == 0x303 || m.Msg == 0x102)
                {
                    BeginTextEdit();
                    base.WndProc(ref m);
                    EndTextEdit();
                }
                else
                    base.WndProc(ref m);
            }
            #endregion

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                // Any key except Enter hides the balloon.
                if (e.KeyCode != Keys.Return)
                    _comboEdit.HideBalloon();

                if (e.KeyCode == Keys.Delete)
                {
                    // Delete is not among the wrapped messages, so the bracket is opened here and
                    // closed by OnTextChanged when the deletion changes the text.
                    BeginTextEdit();

                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Enter does nothing while a popup is open; otherwise it forces Modified so
                    // that validation runs even for unchanged text, then runs Validated if
                    // Validating was not cancelled.
                    if (_comboEdit.PopUpManager != null)
                        return;
                    Modified = true;

                    CancelEventArgs ce = new CancelEventArgs(false);
                    _comboEdit.OnValidating(ce);
                    if (!ce.Cancel)
                        _comboEdit.OnValidated(EventArgs.Empty);
                }
                else if (e.KeyCode == Keys.Down ||
                    (!e.Alt && !e.Control && !e.Shift && e.KeyCode == Keys.F4))
                {
                    // Down, or F4 with no modifier, acts like a press on the drop button, but not
                    // while a popup is open, when the control is read-only, or within 20 ms of the
                    // last close. Unlike the mouse path, it does not check ShowDropButton.
                    if (_comboEdit._popUpManager != null)
                        return;
                    if (_comboEdit.ReadOnly)
                        return;
                    if (Environment.TickCount - _comboEdit._closingTickCount <= 20)
                        return;                       

                    _comboEdit.OnMouseDownDropButton();
                }
            }

            protected override void OnGotFocus(EventArgs e)
            {
                base.OnGotFocus(e);
                
                // Repaints the parent so it switches to the focused colour states.
                _comboEdit.Invalidate();
            }

            /// <summary>
            /// Действие после потери фокуса элементом управления
            /// </summary>
            /// <param name="e"></param>
            protected override void OnLostFocus(EventArgs e)
            {
                // A pending edit is validated before the base raises LostFocus; the parent guards
                // then stop a second validation of the same edit.
                if (Modified)
                {
                    CancelEventArgs ce = new CancelEventArgs();
                    _comboEdit.OnValidating(ce);
                    if (!ce.Cancel)
                        _comboEdit.OnValidated(EventArgs.Empty);
                }

                base.OnLostFocus(e);

                _comboEdit.Invalidate();
                _comboEdit.HideBalloon();
            }

            /// <summary>
            /// Наследуем метод базового класса. После входа указателя мыши в область TextBox
            /// </summary>
            /// <param name="e"></param>
            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter(e);
                // Hovering over the box re-shows a stored error; SetErrorString shows the balloon
                // only when the text is also non-empty.
                if (_comboEdit._errorString.Length > 0)
                    _comboEdit.SetErrorString(_comboEdit._errorString);
            }

            /// <summary>
            /// Наследуем метод базового класса. После того как указатель мыши покинул область TextBox
            /// </summary>
            /// <param name="e"></param>
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                _comboEdit.HideBalloon();
            }
        }

        internal class ComboEditDesigner : ControlDesigner
        {
            public override SelectionRules SelectionRules
            {
                get
                {
                    // Only the vertical sizing rules are removed from the base rules.
                    ComboEdit s = Component as ComboEdit;
                    return (base.SelectionRules & ~(SelectionRules.TopSizeable | SelectionRules.BottomSizeable));
                }
            }
        }

        #endregion

        #region Pop Up Support
        /// <summary>
        /// Class represents Parent Form of the ComboEdit control. The hook to Parent Form WndProc is needed when child PopUp Control cannot intercept some messages from parent win. 
        /// </summary>
        class ParentWindow: NativeWindow
        {
            /// <summary>
            /// The hook subclasses the form's handle through AssignHandle, which OnHandleCreated
            /// calls once.
            /// </summary>
            ComboEdit _comboEdit;
            public ParentWindow(ComboEdit comboEdit)
            {
                _comboEdit = comboEdit;
            }

            // .NET chains the form's own window procedure here; Mono hands each message to the
            // form first and then to this window, where the default processing would run a second
            // time (the form's client area shrinks at every size calculation).
            private static readonly bool ChainsFormWndProc = Type.GetType("Mono.Runtime") == null;

            [DebuggerNonUserCode]
            protected override void WndProc(ref Message m)
            {
                if (ChainsFormWndProc)
                    base.WndProc(ref m);
                // Every form message is passed to the open popup's child control; with no popup
                // open, the hook does nothing more.
                if (_comboEdit.PopUpManager != null)
                    _comboEdit.PopUpManager.ChildControl.ParentFormWndProc(ref m);
            }
        }


        /// <summary>
        /// _mouseDown is true while the drop button is drawn pressed; it is set in OnMouseDown and
        /// cleared on release or when visibility changes.
        /// </summary>
        bool _mouseDown = false;
        /// <summary>
        /// A non-null value means a popup is open. Focused, validation, keyboard handling and
        /// ShowDropControl all test it.
        /// </summary>
        private PopUpManager<PopupControlBase> _popUpManager = null;
        ParentWindow _parentWindow = null;
        /// <summary>
        /// The text and value saved when a popup opens, restored by HideDropControl unless the
        /// popup ends with OK.
        /// </summary>
        string _oldText = string.Empty;
        object _oldValue = null;
        /// <summary>
        /// Set each time HideDropControl runs; the open paths compare against it to ignore a press
        /// that arrives within 20 ms of a close.
        /// </summary>
        int _closingTickCount;
        /// <summary>
        /// Re-entry guard for HideDropControl, because hiding the drop-down raises Closing, which
        /// calls back into it.
        /// </summary>
        bool _runHideDropControl = false;


        /// <summary>
        /// Returns PopUpManager status, if it is not null, than PopUp  is active)
        /// </summary>
        public PopUpManager<PopupControlBase> PopUpManager
        {
            get { return _popUpManager;}
        }
        /// <summary>
        /// Try to mage with PopUpManager
        /// </summary>
        /// <typeparam name="TPopUpControlBase">Type of PopupControl deriverd from PopupControlBase class</typeparam>
        /// <returns>Instance of popup control if success, null of failure</returns>
        public TPopUpControlBase ShowDropControl<TPopUpControlBase>()
            where TPopUpControlBase : PopupControlBase
        {
            // Opens an auto-sized, auto-closing popup with no extra parameters.
            return this.ShowDropControl<TPopUpControlBase>(true, true, null);
        }
        /// <summary>
        /// Try to mage with PopUpManager
        /// </summary>
        /// <typeparam name="TPopUpControlBase">Type of PopupControl deriverd from PopupControlBase class</typeparam>
        /// <returns>Instance of popup control if success, null of failure</returns>
        public TPopUpControlBase ShowDropControl<TPopUpControlBase>(bool autoSize, bool autoClose, params object[] @params)
            where TPopUpControlBase : PopupControlBase
        {
            // Acts as a toggle: if a popup is already open, it is closed and null is returned.
            if (_popUpManager != null)
            {
                HideDropControl();
                return null;
            }
            else
            {
                // The child is initialized with this control and the parameters, and the Closing
                // hook routes every close through HideDropControl. The current text and value are
                // saved so a cancelled popup can restore them.
                _popUpManager = PopUpManager<PopupControlBase>.GetInstance<TPopUpControlBase>(this, autoSize, autoClose);
                _popUpManager.ChildControl.Initialize(this, @params);
                _popUpManager.ToolStripDropDown.Closing +=new ToolStripDropDownClosingEventHandler(PopUpClosing); 
                _oldText = _textBox.Text; 
                _oldValue = _value;
                _textBox.Focus();
                // Mono's drop-down takes the keyboard as it opens, closing or not; one that stays
                // open gives it back here, so the text box keeps it.
                if (!autoClose)
                    typeof(ToolStrip).GetProperty("KeyboardActive", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(_popUpManager.ToolStripDropDown, false);
                return (TPopUpControlBase)this._popUpManager.ChildControl;
            }
        }
        private void PopUpClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Any close of the drop-down, by click-away, key or code, goes through
            // HideDropControl.
            HideDropControl();
        }

        /// <summary>
        /// A list left open goes with its editor: one that does not close itself no longer closes
        /// at a click elsewhere under Mono once it gives the keyboard back.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Closing the popup here commits or restores its result before the handle goes away.
            HideDropControl();
            base.OnHandleDestroyed(e);
        }

        public void HideDropControl()
        {
            // A nested call, such as the Closing event raised by Hide below, returns at once.
            if (_runHideDropControl)
                return;
            _runHideDropControl = true;
            if (_popUpManager != null)
            {
                // The child is uninitialized before the drop-down hides.
                _popUpManager.ChildControl.UnInitialize(this);
                _popUpManager.ToolStripDropDown.Hide();
                // Only a PopupControlBase hosted as the first item is read. If its DialogResult is
                // OK, its value is set with events; otherwise the saved value is restored
                // silently. In that case the saved text is restored too, with Modified set to true
                // so that validation runs again on the next focus loss.
                if(_popUpManager.ToolStripDropDown.Items.Count > 0)
                {
                    ToolStripControlHost t = _popUpManager.ToolStripDropDown.Items[0] as ToolStripControlHost;
                    if (t != null)
                    {
                        PopupControlBase b = t.Control as PopupControlBase;
                        if (b != null && b.DialogResult == DialogResult.OK)
                            SetValue(b.Value, true);
                        else
                        {
                            if (!object.ReferenceEquals(_value, _oldValue))
                                SetValue(_oldValue, false);
                            if (_textBox.Text != _oldText)
                            {
                                SetText(_oldText, false);
                                Modified = true;
                            }
                        }
                    }
                }
                // The Closing handler is removed before Close so that this explicit close does not
                // call back in. Then the manager is dropped, focus returns to the box and the
                // control repaints.
                _popUpManager.ToolStripDropDown.Closing -= new ToolStripDropDownClosingEventHandler(PopUpClosing);
                _popUpManager.ToolStripDropDown.Close();
                _popUpManager = null;
                _textBox.Focus();
                this.Invalidate();
            }
            // The close time is recorded even when no popup was open.
            _closingTickCount = Environment.TickCount;
            _runHideDropControl = false;
        }

        public void ShowProposedValueList(Dictionary<string, object> list)
        {
            // The dictionary is passed as the single popup parameter, in an auto-sized and
            // auto-closing popup.
            this.ShowDropControl<ProposedValueListPopupControl>(true, true, list);
        }

        private EventHandler<CancelEventArgs> mouseDownDropButton;
        public event EventHandler<CancelEventArgs> MouseDownDropButton
        {
            add { this.mouseDownDropButton += value; }
            remove { this.mouseDownDropButton -= value; }
        }

        protected virtual void OnMouseDownDropButton()
        {
            // MouseDownDropButton subscribers can cancel the press; otherwise the behavior's
            // OnClickDropDown decides what the button does.
            if (this.mouseDownDropButton != null)
            {
                CancelEventArgs cea = new CancelEventArgs();
                this.mouseDownDropButton(this, cea);
                if (cea.Cancel == true)
                    return;
            }

            CurrentBehavior.OnClickDropDown(this);
        }
        #endregion
        #region Advance find support
        public System.Windows.Forms.TextBox GetTextBox()
        {
            // Exposes the inner box itself, so changes made to it directly bypass this control's
            // own setters.
            return _textBox;
        }
        #endregion

        #region Work with designer
        internal void InitTextBox()
        {
            string txb = string.Empty;
            if (_textBox != null)
            {
                // The old box's hover handlers are removed and the box is taken out of Controls
                // before a new one is created, hooked up and given the control's BackColor.
                _textBox.MouseEnter -= new EventHandler(textBoxMouseEnter);
                _textBox.MouseLeave -= new EventHandler(textBoxMouseLeave);
                txb = _textBox.Text;
                Controls.Remove(_textBox); 
            }

            this._textBox = new ComboEditTextBox(this);
            Controls.Add(_textBox);
            _textBox.BackColor = base.BackColor;
            _textBox.MouseEnter += new EventHandler(textBoxMouseEnter);
            _textBox.MouseLeave += new EventHandler(textBoxMouseLeave);
        }
        #endregion

        static ComboEdit()
        {
        }
        public ComboEdit()
        {
            // With user paint, all painting done in WM_PAINT and double buffering, OnPaint draws
            // the whole control from one off-screen bitmap; ResizeRedraw repaints on every resize.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // The text box and the default behavior must exist before Size is set, because the
            // resize runs LocateTextBox, which reads both.
            _textBox = new ComboEdit.ComboEditTextBox(this);
            Controls.Add(_textBox);
            base.BackColor = _textBox.BackColor;
            _textBox.MouseEnter += new EventHandler(textBoxMouseEnter);
            _textBox.MouseLeave += new EventHandler(textBoxMouseLeave);
            _defaultBehavior.Initialize(this);

            Size = new Size(121, 19);

            // The default colour sets are deserialized from an embedded XML resource and replace
            // the list contents. If deserialization yields null, the list stays empty and no
            // background or border is painted.
            XmlSerializer xml = new XmlSerializer(typeof(List<Colors>));
            using (System.IO.StringReader reader = new System.IO.StringReader(Bramelor.Properties.Resources.DefaulComboEditStyle))
            {
                List<Colors> colorsCollection = xml.Deserialize(reader) as List<Colors>;
                if (colorsCollection != null)
                {
                    _colorsCollection.Clear();
                    for (int i = 0; i < colorsCollection.Count; i++)
                        _colorsCollection.Add(colorsCollection[i]);
                }
            }
        }
        private bool isState(ControlState state)
        {
                // The states combine RequiredField, ErrorField, focus and hover. The
                // error-selected states also require Modified to be false. Example: a required
                // field in error, not focused, with the mouse over it, matches RequiredErrorMouse.
                // If it is focused and Modified, no Required state matches and only Selected,
                // Mouse, Normal and the like can apply, in list order.
                switch (state)
                {
                    // Disabled, ReadOnly, Selected, Mouse and Normal ignore the required and error
                    // flags, so their position in ColorsCollection decides whether they override
                    // the other states.
                    case ControlState.Disabled: return (!this.Enabled) ? true : false;
                    case ControlState.ReadOnly: return (ReadOnly == true) ? true : false;
                    case ControlState.RequiredErrorSelected: if (RequiredField == true && ErrorField == true && Focused == true && Modified != true) return true; return false;
                    case ControlState.RequiredErrorMouse: if (RequiredField == true && ErrorField == true && Focused != true && _mouseHover == true) return true; return false;
                    case ControlState.RequiredError: if (RequiredField == true && ErrorField == true && Focused != true && _mouseHover != true) return true; return false;
                    case ControlState.RequiredSelected: if (RequiredField == true && ErrorField != true && Focused == true) return true; return false;
                    case ControlState.RequiredMouse: if (RequiredField == true && ErrorField != true && Focused != true && _mouseHover == true) return true; return false;
                    case ControlState.Required: if (RequiredField == true && ErrorField != true && Focused != true && _mouseHover != true) return true; return false;
                    case ControlState.ErrorSelected: if (RequiredField != true && ErrorField == true && Focused == true && Modified != true) return true; return false;
                    case ControlState.ErrorMouse: if (RequiredField != true && ErrorField == true && Focused != true && _mouseHover == true) return true; return false;
                    case ControlState.Error: if (RequiredField != true && ErrorField == true && Focused != true && _mouseHover != true) return true; return false;
                    case ControlState.Selected: if (this.Focused == true) return true; return false;
                    case ControlState.Mouse: if (_mouseHover == true) return true; return false;
                    case ControlState.Normal: return true;
                }
                return false;
            }
    }
}
