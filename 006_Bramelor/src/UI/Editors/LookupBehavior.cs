/*
 * Drives a combo editor as a lookup. It indexes a data source by each item's display text, opens a
 * LookupPopupControl as the user types or presses the drop button, and on validation checks that
 * the typed text matches an item. Assigning DataSource builds a lookup from formatted display text
 * and, when ValueMember is set, a second lookup from member values. The member PropertyInfo
 * objects are resolved from the first item read and then cached. DefaultStringForValue turns a
 * bound value back into text through the same formatting, so the displayed text and the validation
 * keys match.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// LookupBehavior
    /// </summary>
    public class LookupBehavior : BehaviorBase
    {
        /// <summary>
        /// These reflection results are cached from the first item read, and any change to
        /// DataSource, DisplayMember or ValueMember clears them so they are resolved again.
        /// </summary>
        private PropertyInfo _displayMemberProperty = (PropertyInfo)null;
        private PropertyInfo _valueMemberProperty = (PropertyInfo)null;

        /// <summary>
        /// Инициализация
        /// </summary>
        public LookupBehavior() 
            : base(typeof(object))
        {
            base.ShowDropButton = true;
            PopUpFocus = true;
            AllowSort = false;
            AllowValidate = true;
            AutoDropDownOnTextChanging = true;
            MaxDropDownItems = 9;
            AutoSizeDropDown = true;
        }

        #region -- DataSource

        private System.Collections.IEnumerable _dataSource;

        /// <summary>
        /// Groups the items by formatted display text, and exposes them to other code in this
        /// assembly.
        /// </summary>
        private ILookup<string, object> _sourceLookup;
        internal ILookup<string, object> SourceLookup
        {
            get { return _sourceLookup; }
        }

        private ILookup<object, object> _valueLookup;
        internal ILookup<object, object> ValueLookup
        {
            get { return _valueLookup; }
        }

        /// <summary>
        /// Источник данных для списка значений
        /// </summary>
        public System.Collections.IEnumerable DataSource
        {
            get { return _dataSource; }
            // Both lookups are built at assignment from the current DisplayMember, ValueMember,
            // TextFormat and culture, so those must be set before DataSource; changing them later
            // does not rebuild the keys. Lookup instances are rejected with NotSupportedException.
            // Items with the same display text share one key, and the source is enumerated once
            // for each lookup built.
            set
            {
                _displayMemberProperty = null;
                _valueMemberProperty = null;

                if (value == null)
                {
                    _sourceLookup = null;
                    _valueLookup = null;
                }
                else
                {
                    if (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(Lookup<,>))
                        throw new NotSupportedException();

                    _sourceLookup = value.Cast<object>().ToLookup(x =>
                        string.IsNullOrEmpty(DisplayMember) ? FormatString(x) : FormatString(GetDisplayMemberValue(x)));
                    
                    // Without ValueMember no value lookup is built here, and DefaultStringForValue
                    // then formats values directly.
                    if (!string.IsNullOrEmpty(ValueMember))
                        _valueLookup = value.Cast<object>().ToLookup(x => GetValueMemberValue(x));
                }
                _dataSource = value;
            }
        }

        /// <summary>
        /// IFormattable values use TextFormat as a format specifier with CurrentCulture, so 3.5
        /// with N2 gives 3.50 in a culture that uses a dot. Other values use TextFormat as a
        /// composite string, which needs a placeholder: [{0}] turns abc into [abc]. An empty
        /// TextFormat falls back to default formatting.
        /// </summary>
        private string FormatString(object x)
        {
            if (x is IFormattable)
            {
                string format = string.IsNullOrEmpty(TextFormat) ? null : TextFormat;
                return (x as IFormattable).ToString(format, CurrentCulture);
            }
            else
            {
                return string.IsNullOrEmpty(TextFormat) ? x.ToString() : string.Format(TextFormat, x);
            }
        }

        /// <summary>
        /// The property is found on the first item's type and reused for later items, so every item
        /// must carry that same public property.
        /// </summary>
        private object GetDisplayMemberValue(object x)
        {
            if (_displayMemberProperty == null)
                _displayMemberProperty = x.GetType().GetProperty(DisplayMember,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField);

            return _displayMemberProperty.GetValue(x, null);
        }

        /// <summary>
        /// Uses the same caching as GetDisplayMemberValue, applied to ValueMember. It is internal
        /// so that other editor code can read an item's value.
        /// </summary>
        internal object GetValueMemberValue(object x)
        {
            if (_valueMemberProperty == null)
                _valueMemberProperty = x.GetType().GetProperty(ValueMember,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField);

            return _valueMemberProperty.GetValue(x, null);
        }

        /// <summary>
        /// Takes the first source item whose ValueMember equals x and formats its DisplayMember. If
        /// no item matches, First throws InvalidOperationException.
        /// </summary>
        private string GetDisplayTextFromValueMember(object x)
        {
            return FormatString(GetDisplayMemberValue(_valueLookup[x].First()));
        }

        /// <summary>
        /// Отображаемое свойство объекта
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value; _displayMemberProperty = null; _valueMemberProperty = null; }
        }
        private string _displayMember;


        /// <summary>
        /// Свойство объекта для получения значения
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value; _displayMemberProperty = null; _valueMemberProperty = null; }
        }
        private string _valueMember;

        /// <summary>
        /// Разрешить проверять соответствие вводимой строки при изменении значения
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowValidate { get; set; }

        /// <summary>
        /// Сортировать значения
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowSort { get; set; }

        /// <summary>
        /// Автоматически отображать при вводе текста
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoDropDownOnTextChanging { get; set; }

        /// <summary>
        /// Автоматически подгонять высоту колонки под количество элементов
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoSizeDropDown { get; set; }

        /// <summary>
        /// Максимальное количество строк в дропдауне
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxDropDownItems { get; set; }

        #endregion

        #region -- Implementation

        /// <summary>
        /// With ValueMember set, the value is mapped back to its item's display text. Otherwise,
        /// with DisplayMember set, the value is treated as an item. Otherwise the value itself is
        /// formatted. Example: with items having Id 1 and Name abc, ValueMember Id and
        /// DisplayMember Name, the value 1 gives abc.
        /// </summary>
        public override string DefaultStringForValue(object value)
        {
            if (value == null)
                return null;
            else if (!string.IsNullOrEmpty(ValueMember))
                return GetDisplayTextFromValueMember(value);
            else if (!string.IsNullOrEmpty(DisplayMember))
                return FormatString(GetDisplayMemberValue(value));
            else
                return FormatString(value);
        }

        /// <summary>
        /// With no popup open, typing opens one only when AutoDropDownOnTextChanging is set, and
        /// sends it the text with true. With a popup already open, the text goes to it with false
        /// and no new popup is created. The open child must be a LookupPopupControl or the cast
        /// throws.
        /// </summary>
        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
        {
            if (comboEdit.PopUpManager == null)
            {
                if (AutoDropDownOnTextChanging)
                {
                    LookupPopupControl child = comboEdit.ShowDropControl<LookupPopupControl>(true, false, CurrentCulture);
                    child.SetText(comboEdit.Text, true);
                }
            }
            else
            {
                LookupPopupControl child = (LookupPopupControl)comboEdit.PopUpManager.ChildControl;
                child.SetText(comboEdit.Text, false);
            }
        }

        /// <summary>
        /// These notifications need no lookup handling; the work is done in OnTextChanging,
        /// OnValidating and OnClickDropDown.
        /// </summary>
        public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
        {
        }
        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
        {
        }
        public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
        {
        }
        /// <summary>
        /// The text must equal a display key exactly under default case-sensitive string
        /// comparison. A mismatch only sets an error string and leaves e.Cancel unchanged. With no
        /// DataSource nothing is checked, and empty text fails unless some item formats to an empty
        /// string.
        /// </summary>
        public override void OnValidating(ComboEdit comboEdit, System.ComponentModel.CancelEventArgs e)
        {
            if (AllowValidate)
            {
                if (_sourceLookup != null && _sourceLookup[comboEdit.Text].Count() == 0)
                {
                    comboEdit.SetErrorString("Please enter correct data or choose it from the list");
                }
            }
        }

        public override void OnValidated(ComboEdit comboEdit, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike OnTextChanging, the drop button opens the popup regardless of
        /// AutoDropDownOnTextChanging, and the result is checked for null before the text is sent.
        /// </summary>
        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            LookupPopupControl child = comboEdit.ShowDropControl<LookupPopupControl>(true, false, CurrentCulture);
            if (child != null)
            {
                child.SetText(comboEdit.Text, true);
            }
        }
 
        protected override void OnBehaviorChanged(ComboEdit pasSender, PropertyChangedEventArgs e)
        {
        }
        #endregion

    }
}
