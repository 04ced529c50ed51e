/*
 * Makes a ComboEdit act as a multi-selection field. The text is a list of item names joined by the
 * culture's list separator, and the value is a collection drawn from SourceList.
 * DefaultStringForValue turns values and items into display text, and validation compares each
 * typed item with that same text, so both sides must stay in step. Typing or pressing the drop
 * button opens or updates a MultiSelectListPopupControl and passes it the current text. The list
 * separator is read from CurrentCulture in the constructor and again whenever that property
 * changes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using Bramelor.UI.Editors;

namespace Bramelor.UI.Editors
{
    public class MultiSelectListBehavior : BehaviorBase
    {
        #region IBehavior Members

        public MultiSelectListBehavior()
            : base(typeof(IEnumerable<object>))
        {
            PopUpFocus = true;
            // Replaces the "," set by the field initializer. Behavior_PropertyChanged, hooked just
            // below, keeps the separator current after a culture change.
            _listSeparaor = CurrentCulture.TextInfo.ListSeparator;
            this.ShowDropButton = true;
            this.MaxDropDownItems = 9;

            this.PropertyChanged += new PropertyChangedEventHandler(Behavior_PropertyChanged);

            this.AllowSort = true;
            this.AutoPopulateOnTextChanging = false;
            this.AutoDropDownOnTextChanging = true;
        }
        #endregion

        /// <summary>
        /// Nothing in this class reads this delegate.
        /// </summary>
        public Func<object, bool> InList { get; set; }

        IEnumerable<object> _sourceList;
        [TypeConverter(typeof(CSampleListTypeConverter))]
        public IEnumerable<object> SourceList
        {
            get
            {
                return _sourceList;
            }
            // Assigning a new list resets the text and value of every ComboEdit attached to this
            // behavior, because their old contents may not be in the new list.
            set
            {
                _sourceList = value;
                foreach (ComboEdit comboEdit in GetComboEditList())
                {
                    comboEdit.SetText(string.Empty, false);
                    comboEdit.SetValue(null, false);
                }
            }
        }
        /// <summary>
        /// Stores the list without clearing the attached editors, unlike the SourceList setter.
        /// </summary>
        internal void SetSourceListSilent(IEnumerable<object> sourceList)
        {
            _sourceList = sourceList;
        }

        bool _autoDropDownOnTextChanging;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoDropDownOnTextChanging
        {
            set { _autoDropDownOnTextChanging = value; }
            get { return _autoDropDownOnTextChanging; }
        }

        int _maxDropDownItems;
        [DefaultValue(9)]
        public int MaxDropDownItems {
            set { _maxDropDownItems = value; }
            get { return _maxDropDownItems; }
        }

        /// <summary>
        /// Used both to join items for display and to split typed text during validation.
        /// </summary>
        string _listSeparaor = ",";
        public string ListSeparator{ 
            get
            {
                return _listSeparaor;
            }
        }


        bool _autoPopulateOnTextChanging;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoPopulateOnTextChanging
        {
            set {_autoPopulateOnTextChanging = value;}
            get { return _autoPopulateOnTextChanging; }
        }

        string _displayMember;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DisplayMember
        {
            set
            {
                _displayMember = value;
            }
            get
            {
                return _displayMember;
            }
        }

        bool _allowSort;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowSort
        {
            set { _allowSort = value;}
            get { return _allowSort; }
        }

        /// <summary>
        /// Builds display text. Null gives null, and an IFormattable value is formatted with
        /// CurrentCulture. A collection is joined item by item with the separator plus a space.
        /// Each item shows its DisplayMember property when one is set, or else the item itself. For
        /// example, items 1, 2 and 3 under a "," separator give "1, 2, 3". A single non-formattable
        /// value uses DisplayMember or ToString.
        /// </summary>
        public override string DefaultStringForValue(object value)
        {
            if (value == null)
            {
                return null;
            }
            else if (value is IFormattable)
            {
                return (value as IFormattable).ToString(null, CurrentCulture);
            }
            else
            {
                if (value is IEnumerable<object>)
                {
                    string result = string.Empty;
                    
                    foreach (object obj in (IEnumerable<object>)value)
                    {
                        if (!string.IsNullOrEmpty(result))
                        {
                            // The separator goes in only once some text exists, so no separator
                            // leads the string. An item whose text is empty also adds no separator
                            // before the next one.
                            result += _listSeparaor + " ";
                        }
                        if (!string.IsNullOrEmpty(_displayMember))
                        {
                            // GetProperty returns null if the item has no such property, and
                            // pi.GetValue then throws. A null property value adds no text.
                            System.Reflection.PropertyInfo pi = obj.GetType().GetProperty(_displayMember);
                            object pivalue = pi.GetValue(obj, null);

                            if (pivalue is IFormattable)
                                result += (pivalue as IFormattable).ToString(null, CurrentCulture);
                            else
                                result += pivalue?.ToString();
                        }
                        else
                        {
                            if (obj is IFormattable)
                                result += (obj as IFormattable).ToString(null, CurrentCulture);
                            else
                                result += obj.ToString();
                        }
                    }
                    return result;
                }
                else if (!string.IsNullOrEmpty(_displayMember))
                {
                    System.Reflection.PropertyInfo pi = value.GetType().GetProperty(_displayMember);
                    object pivalue = pi.GetValue(value, null);

                    if (pivalue is IFormattable)
                    {
                        return (pivalue as IFormattable).ToString(null, CurrentCulture);
                    }
                    else
                        return pivalue?.ToString();
                }
                else
                {
                    return value.ToString();
                }
            }
        }

        #region IBehavior Members

        /// <summary>
        /// With no popup open, a popup is opened only when AutoDropDownOnTextChanging is set. Once
        /// a popup exists, every text change is forwarded to it, and its child control is assumed
        /// to be a MultiSelectListPopupControl.
        /// </summary>
        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs args)
        {
             if (comboEdit.PopUpManager == null)
             {
                 if (_autoDropDownOnTextChanging)
                 {
                     MultiSelectListPopupControl popupControl = comboEdit.ShowDropControl<MultiSelectListPopupControl>(true, false, CurrentCulture);
                     popupControl.SetText(args.NewText);
                 }
             }
             else
             {
                 MultiSelectListPopupControl popupControl = (MultiSelectListPopupControl)comboEdit.PopUpManager.ChildControl;
                 popupControl.SetText(args.NewText);
             }
        }

        public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
        {
        }

        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs args)
        {
        }

        public override void OnValueChanged(ComboEdit comboEdit, System.EventArgs e)
        {
        }

        /// <summary>
        /// Splits the text on the list separator and compares each trimmed, lower-cased piece with
        /// the lower-cased display text of every SourceList item. Pieces that are not found are
        /// errors. Found pieces that repeat are duplicates. Empty pieces, as from a trailing
        /// separator, are skipped.
        /// </summary>
        public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
        {
            if (SourceList == null)
            {
                comboEdit.SetErrorString("SourceList not assigned.");
            }
            else
            {
                Array values = comboEdit.GetValueSilent() as Array;
                string tbText = comboEdit.GetTextBox().Text;
                // The separator is split on without a space, so pieces keep the leading space that
                // DefaultStringForValue adds. The Trim below removes it.
                string[] split = tbText.Split(new string[] { ListSeparator }, StringSplitOptions.None);
                HashSet<string> hashSplit = new HashSet<string>();

                bool haveDubles = false;
                bool haveErrors = false;
                string dublesPosition = null;
                string errorPosition = null;
                List<string> errorList = new List<string>();
                List<string> dubleList = new List<string>();

                foreach (string str in split)
                {
                    string tmpStr = str.Trim().ToLower();
                    // hashSplit - unical split items

                    if (!string.IsNullOrEmpty(tmpStr) && !SourceList.Select(Item => DefaultStringForValue(Item).ToLower()).Contains(tmpStr))
                    {
                        if (!haveErrors)
                        {
                            errorPosition = str;
                            haveErrors = true;
                        }
                        errorList.Add(str);
                    }
                    else if (!string.IsNullOrEmpty(tmpStr) && !hashSplit.Add(tmpStr))
                    {
                        if (!haveDubles)
                        {
                            dublesPosition = str;
                            haveDubles = true;
                        }
                        dubleList.Add(str);
                    }
                }

                // An unknown item outranks duplicates for the message. Either way, duplicates are
                // first regrouped in the text. For example, with items Red and Blue, "red, Green,
                // blue, Red" reports 'Green', and the duplicate "Red" is moved next to "red".
                if (haveErrors)
                {
                    if (haveDubles)
                    {
                        UpdateDubles(comboEdit, split, dubleList);
                    }
                    comboEdit.SetErrorString(string.Format("Please enter correct data or choose it from the list.\nSee item '{0}'", errorPosition));
                }
                else if(haveDubles)
                {
                    UpdateDubles(comboEdit, split, dubleList);
                    comboEdit.SetErrorString(string.Format("Field contains duplicate items.\nSee item '{0}'", dublesPosition));
                }
            }
        }

        public override void OnValidated(ComboEdit comboEdit, EventArgs e)
        {
        }

        /// <summary>
        /// Regroups every copy of a duplicated item next to its first occurrence; nothing is
        /// removed. For example, the pieces ["a", " b", " a"] with duplicate " a" become ["a", "
        /// a", " b"]. The text then reads "a, a, b" and is set back with the false flag.
        /// </summary>
        void UpdateDubles(ComboEdit comboEdit, string[] split, List<string> dublesList)
        {
            List<string> newSplit = new List<string>(split);
            foreach (string str in dublesList)
            {
                string tmpStr = str.Trim().ToLower();
                int first = -1;
                for (int i = 0; i < newSplit.Count; i++)
                {
                    if (newSplit[i].Trim().ToLower() == tmpStr)
                    {
                        if (first == -1)
                            first = i;
                        else
                        {
                            if (!(first + 1 == i))
                            {
                                newSplit.RemoveAt(i);
                                // The moved copy is rewritten as a space plus its lower-cased
                                // form, so its original casing is lost.
                                newSplit.Insert(first + 1, " " + tmpStr.Trim());
                            }
                            // Each new copy placed after first moves first on by one, so the next
                            // copy lands directly behind it.
                            first++;
                        }
                    }
                }
            }
            comboEdit.SetText(string.Join(ListSeparator, newSplit.ToArray()), false);
        }

        #endregion

        #region IBehaviorConverter Members
        /// <summary>
        /// Opens the popup and seeds it with the current text. With empty text, the first list item
        /// is selected so the keyboard has a starting point.
        /// </summary>
        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            MultiSelectListPopupControl popupControl = comboEdit.ShowDropControl<MultiSelectListPopupControl>(true, false, CurrentCulture);
            if (popupControl != null)
            {

                popupControl.SetText(comboEdit.Text);
                if (comboEdit.Text == string.Empty)
                    popupControl.SelectFirstItem();
            }
        }
        #endregion

        protected override void OnBehaviorChanged(ComboEdit sender, PropertyChangedEventArgs e)
        {
        }

        #region Private
        /// <summary>
        /// Only a CurrentCulture change matters here, because the separator is taken from that
        /// culture's TextInfo.
        /// </summary>
        void Behavior_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == "CurrentCulture")
            {
                _listSeparaor = CurrentCulture.TextInfo.ListSeparator;
            }
        }
        #endregion
    }
}
