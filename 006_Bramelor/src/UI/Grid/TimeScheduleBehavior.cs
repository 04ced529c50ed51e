/*
 * Editor behavior for a string value that holds a weekly time table. The text box is read-only,
 * and the display text is produced by WeekDaysTimeTable. DefaultStringForValue renders a value as
 * one line of text. The text, value, validation, drop-down and behavior-change overrides have
 * empty bodies and do not call the base, so those events take no action here.
 */
using System;
using System.Collections.Generic;
using Bramelor.UI.Editors;
using System.ComponentModel;
using System.Drawing;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Behavior class in which behavior of ComboBox control is defined
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class TimeScheduleBehavior: BehaviorBase
    {
        /// <summary>
        /// ctor
        /// </summary>
        public TimeScheduleBehavior()
            : base(typeof(string))
        {
            // This culture supplies the list separator used in DefaultStringForValue and is passed
            // to each WeekDaysTimeTable it creates.
            CurrentCulture = WeekDaysTimeTable.RecommendCulture;
            // Pairs a colour with each of the names Price1 to Price5.
            _pens = new KeyValuePair<Color, string>[]{new KeyValuePair<Color,string>(Color.FromArgb(0xFF,0xfa,0xca),"Price1"),
                                                             new KeyValuePair<Color,string>(Color.FromArgb(0xd0,0xe2,0xc7),"Price2"),
                                                             new KeyValuePair<Color,string>(Color.FromArgb(0xff,0xdc,0xdc),"Price3"),
                                                             new KeyValuePair<Color,string>(Color.FromArgb(200,200,200),"Price4"),
                                                             new KeyValuePair<Color,string>(Color.FromArgb(186,212,233),"Price5")
                                                    };
            ShowDropButton = true;
        }

        private KeyValuePair<Color, string>[] _pens;

        public override void Initialize(ComboEdit comboEdit)
        {
            base.Initialize(comboEdit);
            // Read-only, so the schedule cannot be typed into the text box.
            comboEdit.GetTextBox().ReadOnly = true;
        }

        public override string DefaultStringForValue(object value)
        {
            // The six category names are given to the time table before the value is loaded into
            // it.
            WeekDaysTimeTable obj = new WeekDaysTimeTable(new string[] { "Not covered", "Peak", "Off Peak", "Special 1", "Special 2", "Special 3"});
            obj.CurrentCulture = this.CurrentCulture;
            // Null and DBNull become a string of 336 '0' characters, so the time table is always
            // given a string.
            if (value == null || value is DBNull) value = new string('0', 336);
            obj.WeekDaysTimeTableShortString = value as string;
            // The lines of the table's text are joined with the culture's list separator and a
            // space; with a comma separator, lines A and B become "A, B".
            return obj.ToString().Replace(Environment.NewLine,this.CurrentCulture.TextInfo.ListSeparator + " "); ;
        }

        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
        {
        }

        public override void OnTextChanged(ComboEdit comboEdit, System.EventArgs e)
        {
            
        }

        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
        {
        }

        public override void OnValueChanged(ComboEdit comboEdit, System.EventArgs e)
        {
        }

        public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
        {
        }

        public override void OnValidated(ComboEdit comboEdit, System.EventArgs e)
        {
        }

        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
        }

        protected override void OnBehaviorChanged(ComboEdit pasSender, PropertyChangedEventArgs e)
        {
            
            
        }
    }
}
