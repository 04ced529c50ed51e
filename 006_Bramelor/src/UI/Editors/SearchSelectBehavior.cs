using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Represents a search and select behavior which inherits from BehaviorBase class
    /// </summary>
    public class SearchSelectBehavior : BehaviorBase
    {
        
        /// <summary>
        /// A null list is reported as an error during validation.
        /// </summary>
        IEnumerable<object> _sourceList;
        bool _showDublicates = true;
        string _displayMember;
        int _MaxDropDownItems;

        /// <summary>
        /// Constructs SearchSelectBehavior class instance
        /// </summary>
        public SearchSelectBehavior()
            :base(typeof(object))
        {
            PopUpFocus = true;
            ShowDropButton = true;
            // These defaults are set here because the base constructor is called with
            // typeof(object) and does not set them.
            DropButtonImage = Properties.Resources.buttonsearch_idle;
            TextBoxImage = Properties.Resources.icolist;
            MaxDropDownItems = 9;
        }

        /// <summary>
        /// Gets or sets a collection of values
        /// </summary>
        [TypeConverter(typeof(CSampleListTypeConverter))]
        public IEnumerable<object> SourceList
        {
            get
            {
                return _sourceList;
            }
            set
            {
                _sourceList = value;
                // Replacing the list clears the text and value of every attached editor, so
                // earlier selections cannot stay without a match in the new list. The false
                // argument is passed to each setter.
                foreach(ComboEdit oItem in GetComboEditList()) {
                    oItem.SetText(string.Empty, false);
                    oItem.SetValue(null, false);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the popup dropdown control must
        /// displays dublicates
        /// </summary>
        [DefaultValue(true)]
        public bool ShowDublicates
        {
            get
            {
                return _showDublicates;
            }
            set
            {
                if (_showDublicates != value)
                {
                    _showDublicates = value;
                    // The change is raised only when the value differs, so repeated assignments do
                    // not notify.
                    var property = new PropertyChangedEventArgs("ShowDublicates");
                    OnBehaviorChanged(property);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the popup dropdown control 
        /// must displays maximum items
        /// </summary>
        [DefaultValue(9)]
        public int MaxDropDownItems { get => _MaxDropDownItems; set => _MaxDropDownItems = value; }
        
        /// <summary>
        /// Gets or sets a display member. The value will be take from an object using
        /// reflection
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayMember
        {
            get
            {
                return _displayMember;
            }
            set
            {
                _displayMember = value;
            }
        }
        #region BehaviorBase Members

        /// <summary>
        /// <see cref="BehaviorBase"/>
        /// </summary>
        /// <param name="value"><see cref="BehaviorBase"/></param>
        /// <returns><see cref="BehaviorBase"/></returns>
        public override string DefaultStringForValue(object value)
        {
            if (value == null)
            {
                return null;
            }
            // fake value has not any value
            if (value is GridSearchPopupControl.FakeText)
            {
                return value.ToString();
            }
            else if (String.IsNullOrEmpty(_displayMember))
            {
                return value.ToString();
            }
            else
            {
                // take string from object property 
                System.Reflection.PropertyInfo info = value.GetType().GetProperty(_displayMember);
                object resultObj = info.GetValue(value, null);
                if (resultObj is IFormattable)
                {
                    // Formattable values such as numbers and dates use the behaviour's
                    // CurrentCulture, not the thread culture.
                    return (resultObj as IFormattable).ToString(null, CurrentCulture);
                }
                return resultObj?.ToString();
            }
        }

        /// <summary>
        /// <see cref="BehaviorBase"/>
        /// </summary>
        /// <param name="comboEdit"><see cref="BehaviorBase"/></param>
        /// <param name="args"><see cref="BehaviorBase"/></param>
        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs args)
        {
            // it drops down a search control
            SearchSelectPopupControl popup;
            // The first keystroke opens the popup, and later keystrokes reuse the one still open,
            // filtering it with the new text.
            if (comboEdit.PopUpManager == null)
            {
                popup = comboEdit.ShowDropControl<SearchSelectPopupControl>(true, false, CurrentCulture);
                popup.SetText(args.NewText);
            }
            else
            {
                // The cast assumes the open popup was created by this behaviour as a
                // SearchSelectPopupControl.
                popup = (SearchSelectPopupControl)comboEdit.PopUpManager.ChildControl;
                popup.SetText(args.NewText);
            }

        }

        /// <summary>
        /// <see cref="BehaviorBase"/>
        /// </summary>
        /// <param name="comboEdit"><see cref="BehaviorBase"/></param>
        /// <param name="e"><see cref="BehaviorBase"/></param>
        public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
        {
        }

        /// <summary>
        /// <see cref="BehaviorBase"/>
        /// </summary>
        /// <param name="comboEdit"><see cref="BehaviorBase"/></param>
        /// <param name="e"><see cref="BehaviorBase"/></param>
        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
        {
        }

        /// <summary>
        /// <see cref="BehaviorBase"/>
        /// </summary>
        /// <param name="comboEdit"><see cref="BehaviorBase"/></param>
        /// <param name="e"><see cref="BehaviorBase"/></param>
        public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
        {
        }

        /// <summary>
        /// <see cref="BehaviorBase"/>
        /// </summary>
        /// <param name="comboEdit"><see cref="BehaviorBase"/></param>
        /// <param name="e"><see cref="BehaviorBase"/></param>
        public override void OnValidating(ComboEdit comboEdit, System.ComponentModel.CancelEventArgs e)
        {
            // some check
            if (SourceList == null)
            {
                comboEdit.SetErrorString("SourceList not assigned.");
            }
            else
            {
                // A value is accepted only if one was chosen from the list. Typed text without a
                // value fails even if it matches an item's display string. The event is never
                // cancelled; only the error string is set.
                if (comboEdit.GetValueSilent() == null)
                    comboEdit.SetErrorString("String was not contains in a value list");
            }
        }

        /// <summary>
        /// <see cref="BehaviorBase"/>
        /// </summary>
        /// <param name="comboEdit"><see cref="BehaviorBase"/></param>
        /// <param name="e"><see cref="BehaviorBase"/></param>
        public override void OnValidated(ComboEdit comboEdit, EventArgs e)
        {
        }

        /// <summary>
        /// <see cref="BehaviorBase"/>
        /// </summary>
        /// <param name="comboEdit"><see cref="BehaviorBase"/></param>
        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            SearchSelectPopupControl popup = comboEdit.ShowDropControl<SearchSelectPopupControl>(true, false, CurrentCulture);
            // ShowDropControl may return null, so the popup is used only when one was shown.
            if (popup != null)
            {
                popup.SetText(comboEdit.Text);
                // With empty text, the first item is preselected so the keyboard can choose at
                // once.
                if (comboEdit.Text == string.Empty)
                    popup.SelectFirstItem();
            }
        }

        /// <summary>
        /// <see cref="BehaviorBase"/>
        /// </summary>
        /// <param name="comboEdit"><see cref="BehaviorBase"/></param>
        /// <param name="e"><see cref="BehaviorBase"/></param>
        protected override void OnBehaviorChanged(ComboEdit comboEdit, PropertyChangedEventArgs e)
        {
        }

        #endregion
    
    }
}
