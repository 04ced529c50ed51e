namespace Bramelor.UI.Editors
{
    using System;
    using System.Resources;
    using System.Windows.Forms;
    using Bramelor.Properties;
    using System.Reflection;

    /// <summary>
    /// Specialized behavior for DateTime combos.
    /// </summary>
    public class DateTimeBehavior : BehaviorBase
    {
        /// <summary>
        /// Possible DateTime styles supported
        /// </summary>
        public enum DateTimeStyle
        {
            /// <summary>
            /// Short date value (like "dd/MM/yyyy")
            /// </summary>
            ShortDate = 0,

            /// <summary>
            /// Short date and time value (like "dd/MM/yyyy HH:mm")
            /// </summary>
            ShortDateTime = 1,

            /// <summary>
            /// Short date and hour value (like "dd/MM/yyyy HH")
            /// </summary>
            ShortDateHour = 2,

            /// <summary>
            /// Custom value (need specify TextFormat and IgnoreCharPattern)
            /// </summary>
            Custom = 3
        }

        /// <summary>
        /// Gets or sets what kind of date time style are allowed.
        /// </summary>
        [System.ComponentModel.DefaultValue(DateTimeStyle.ShortDate)]
        public DateTimeStyle ValueStyle
        {
            get
            {
                return _valueStyle;
            }

            set
            {
                // Assigning the current style again does nothing, so OnBehaviorChanged only fires
                // on a real change and the pattern and mask are not rebuilt.
                if (_valueStyle != value)
                {
                    _valueStyle = value;
                    System.ComponentModel.PropertyChangedEventArgs changedArgs = new System.ComponentModel.PropertyChangedEventArgs("ValueStyle");
                    this.OnBehaviorChanged(changedArgs);
                }
            }
        }

        /// <summary>
        /// Validates the string and, if is valid, try to obtain a Date value from it.
        /// </summary>
        /// <param name="e">Related Event Arguments.</param>
        /// <param name="comboEdit">Related ComboEdit instance.</param>
        public override void OnValidating(ComboEdit comboEdit, System.ComponentModel.CancelEventArgs e)
        {
            // Empty or null text clears the value instead of raising an error, so an empty field
            // is always valid.
            if (string.IsNullOrEmpty(comboEdit.Text))
            {
                comboEdit.Value = null;
                if (comboEdit.PopUpManager != null)
                {
                    // The open calendar popup is kept in step with the cleared value.
                    comboEdit.PopUpManager.ChildControl.Value = null;
                }
            }
            else
            {
                DateTime formatedDate;
                // Parsing uses the behavior's culture and TextFormat. With ShortDate on a
                // "dd/MM/yyyy" culture, "05/03/2024" gives 5 March 2024.
                bool valid = DateTimeExtension.TryParse(comboEdit.Text, this.CurrentCulture, this.TextFormat, out formatedDate);

                if (!valid)
                {
                    string msg = _defaultErrorMessage;
                    // The expected format is added to the message without its quote marks, so
                    // "dd'/'MM'/'yyyy" is shown as "dd/MM/yyyy". An empty TextFormat adds nothing.
                    if (TextFormat.Length > 0)
                    {
                        msg += " (" + TextFormat.Replace("'", string.Empty) + ")";
                    }

                    // On failure Value keeps its old content; the only result is the error string.
                    comboEdit.SetErrorString(msg);
                }
                else
                {
                    comboEdit.Value = formatedDate;
                    if (comboEdit.PopUpManager != null)
                    {
                        comboEdit.PopUpManager.ChildControl.Value = formatedDate;
                    }
                }
            }
        }

        /// <summary>
        /// Specialized Click Drop Down Handler
        /// </summary>
        /// <param name="comboEdit">Related ComboEdit instance.</param>
        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            // The culture is passed to the popup so its calendar uses the same regional settings
            // as the parser.
            CalendarPopupControl drop = comboEdit.ShowDropControl<CalendarPopupControl>(false, true, new object[] { this.CurrentCulture });

            if (drop != null)
            {
                drop.Focus();
            }
        }

        /// <summary>
        /// Sets the ignore char patern and the format masks.
        /// </summary>
        /// <remarks>
        /// Cada carácter reconocido por el mask se utiliza para configurar el carácter:
        /// # - obligatorio, y
        /// ? - opcional.
        /// </remarks>
        private void SetIgnoreCharPattern()
        {
            // costum date not necesary configurate the mask
            if (this.ValueStyle == DateTimeStyle.Custom)
            {
                // In Custom style the caller supplies TextFormat and IgnoreCharPattern, so neither
                // is overwritten here.
                return;
            }

            string dateSepInCulture = this.CurrentCulture.DateTimeFormat.DateSeparator;
            string timeSepInCulture = this.CurrentCulture.DateTimeFormat.TimeSeparator;
            string ignoreCharPattern = string.Empty;
            // The result is a regex character class of characters that are not ignored: the dash,
            // digits, space and both culture separators. The class stays open until line 181.
            ignoreCharPattern = "[^-0-9 " + dateSepInCulture + timeSepInCulture;
            // ".", ":" and "/" are always allowed. Each is added only when neither separator
            // already is that character, which avoids listing it twice.
            if (("." != dateSepInCulture) && ("." != timeSepInCulture))
            {
                ignoreCharPattern = ignoreCharPattern + ".";
            }

            if ((":" != dateSepInCulture) && (":" != timeSepInCulture))
            {
                ignoreCharPattern = ignoreCharPattern + ":";
            }

            if (("/" != dateSepInCulture) && ("/" != timeSepInCulture))
            {
                ignoreCharPattern = ignoreCharPattern + "/";
            }

            // Look for the DateWords property in the DateTimeformatInfo
            PropertyInfo infoP = this.CurrentCulture.DateTimeFormat.GetType().GetProperty("DateWords", BindingFlags.Instance | BindingFlags.NonPublic);

            // Obtains the value
            if (infoP != null)
            {
                // DateWords is read through reflection because it is non-public. If the property
                // or its value is missing, no culture words are added.
                string[] words = infoP.GetValue(this.CurrentCulture.DateTimeFormat, null) as string[];

                // If is not null, validate words
                if (words != null)
                {
                    for (int i = 0; i < words.Length; i++)
                    {
                        for (int j = 0; j < words[i].Length; j++)
                        {
                            // Only characters not yet in the pattern are added, so the class holds
                            // each character once.
                            if (!ignoreCharPattern.Contains(words[i][j].ToString()))
                            {
                                // only one occurrence
                                ignoreCharPattern = ignoreCharPattern + words[i][j].ToString();
                            }
                        }
                    }
                }
            }

            ignoreCharPattern = ignoreCharPattern + "]";

            // Both setters are guarded because each assignment raises PropertyChanged, and that
            // handler calls this method again. Without the guards the two would call each other
            // without end.
            if (this.IgnoreCharPattern != ignoreCharPattern)
            {
                this.IgnoreCharPattern = ignoreCharPattern;
            }

            string formatMask = string.Empty;
            switch (this._valueStyle)
            {
                case DateTimeStyle.ShortDate:
                    // The date separator is quoted so it is matched literally. For example
                    // "dd/MM/yyyy" becomes "dd'/'MM'/'yyyy".
                    formatMask = this.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace(dateSepInCulture, "'" + dateSepInCulture + "'");
                    break;
                case DateTimeStyle.ShortDateTime:
                    // The time part is always 24-hour hours and minutes with the culture time
                    // separator, whatever the culture's own time pattern is.
                    formatMask = this.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace(dateSepInCulture, "'" + dateSepInCulture + "'") + " HH'" + timeSepInCulture + "'mm";
                    break;
                case DateTimeStyle.ShortDateHour:
                    formatMask = this.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace(dateSepInCulture, "'" + dateSepInCulture + "'") + " HH";
                    break;
            }

            if (this.TextFormat != formatMask)
            {
                this.TextFormat = formatMask;
            }
        }

        #region Events - Virtual Default Implementation

        /// <summary>
        /// Do nothing
        /// </summary>
        /// <param name="e">Related Event Arguments</param>
        /// <param name="comboEdit">Related ComboEdit instance.</param>
        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
        {
            // do nothing
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        /// <param name="e">Related Event Arguments</param>
        /// <param name="comboEdit">Related ComboEdit instance.</param>
        public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
        {
            // do nothing
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        /// <param name="e">Related Event Arguments</param>
        /// <param name="comboEdit">Related ComboEdit instance.</param>
        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
        {
            // do nothing
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        /// <param name="e">Related Event Arguments</param>
        /// <param name="comboEdit">Related ComboEdit instance.</param>
        public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
        {
            // do nothing
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        /// <param name="e">Related Event Arguments</param>
        /// <param name="comboEdit">Related ComboEdit instance.</param>
        public override void OnValidated(ComboEdit comboEdit, EventArgs e)
        {
            // do nothing
        }

        /// <summary>
        /// Do nothing
        /// </summary>
        /// <param name="e">Related Event Arguments</param>
        /// <param name="comboEdit">Related ComboEdit instance.</param>
        protected override void OnBehaviorChanged(ComboEdit comboEdit, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // do nothing
        }

        #endregion

        /// <summary>
        /// Related ComboEdit Event Handler.
        /// </summary>
        /// <param name="sender">Object who throw the event.</param>
        /// <param name="e">Event arguments.</param>
        private void ComboEditDateTimeBehavior_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changing any of these rebuilds the pattern and mask. A Custom style returns early,
            // so its values set by hand stay as they are.
            if (e.PropertyName == "ValueStyle" || e.PropertyName == "TextFormat" || e.PropertyName == "IgnoreCharPattern" || e.PropertyName == "CurrentCulture")
            {
                this.SetIgnoreCharPattern();
            }
        }

        #region Members
        /// <summary>
        /// Current Style in use
        /// </summary>
        private DateTimeStyle _valueStyle = DateTimeStyle.ShortDate;

        /// <summary>
        /// Default error message
        /// </summary>
        private string _defaultErrorMessage = "String was not recognized as a valid DateTime format";
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeBehavior"/> class.
        /// </summary>
        public DateTimeBehavior()
            : base(typeof(System.DateTime))
        {
            // The pattern and mask are built before the PropertyChanged handler is attached, so
            // this first call does not re-enter through the handler.
            this.ShowDropButton = true;
            this.DropButtonImage = global::Bramelor.Properties.Resources.calendar_idle;
            this.DropButtonWidth = 26;
            this.DropButtonImageDisabled = global::Bramelor.Properties.Resources.calendar_disabled;
            this.SetIgnoreCharPattern();

            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ComboEditDateTimeBehavior_PropertyChanged);
        }
        #endregion
    }
}
