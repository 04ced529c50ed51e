/*
 * Makes a ComboEdit act as a numeric field with a chosen numeric type and a double-valued MinValue
 * to MaxValue range. The text shows a formatted value while the box is unfocused and raw digits
 * while it has focus; the box's GotFocus and LostFocus events are hooked in Initialize and
 * unhooked in UnInitialize. On validation the text is cleaned, converted with CurrentCulture to
 * the value type, and checked against the range. Typed characters are limited by a pattern rebuilt
 * for each culture's separators.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Bramelor.UI.Editors
{
	public class NumericBehavior : BehaviorBase
	{
		public NumericBehavior()
            : base(typeof(Double))
		{
			TextAlign = HorizontalAlignment.Right;
			TextFormat = "# ### ### ##0.00";

			SetIgnoreCharPattern();
		}

		#region Properties

		TypeCode _typeCode = TypeCode.Double;
		[Category("Behavior"), DefaultValue(TypeCode.Double)]
		public TypeCode TypeCode
		{
			set
			{
				// Only DBNull and Char are rejected. Boolean, DateTime, String and the other
				// accepted codes pass, but only the numeric cases below change the value type.
				if (value != TypeCode.Boolean && value != TypeCode.Single && value != TypeCode.Double && value != TypeCode.Int32 && value != TypeCode.Decimal && value != TypeCode.Byte && value != TypeCode.DateTime && value != TypeCode.Empty && value != TypeCode.Object && value != TypeCode.SByte && value != TypeCode.String && value != TypeCode.Int16 && value != TypeCode.Int64 && value != TypeCode.UInt16 && value != TypeCode.UInt32 && value != TypeCode.UInt64)
					throw new ArgumentException("Type must be primitive type", "TypeCode");

				// Byte and SByte, like the non-numeric codes, leave the current value type
				// unchanged.
				switch (value)
				{
					case TypeCode.Decimal:
						ConvertValueTypeTo(typeof(decimal));
						break;

					case TypeCode.Double:
						ConvertValueTypeTo(typeof(double));
						break;

					case TypeCode.Int16:
						ConvertValueTypeTo(typeof(short));
						break;

					case TypeCode.Int32:
						ConvertValueTypeTo(typeof(int));
						break;

					case TypeCode.Int64:
						ConvertValueTypeTo(typeof(long));
						break;

					case TypeCode.Single:
						ConvertValueTypeTo(typeof(float));
						break;

					case TypeCode.UInt16:
						ConvertValueTypeTo(typeof(ushort));
						break;

					case TypeCode.UInt32:
						ConvertValueTypeTo(typeof(uint));
						break;

					case TypeCode.UInt64:
						ConvertValueTypeTo(typeof(ulong));
						break;
				}

				// The conversion above runs even when the code is unchanged. The change notice is
				// raised only for a real change.
				if (_typeCode != value)
				{
					_typeCode = value;
					PropertyChangedEventArgs se = new PropertyChangedEventArgs("TypeCode");
					OnBehaviorChanged(se);
				}
			}
			get
			{
				return _typeCode;
			}
		}

		double _minValue = double.MinValue;
		[Category("Behavior"), DefaultValue(double.MinValue)]
		public double MinValue
		{
			set
			{
				// Assigning the same bound again raises no BehaviorChanged notice. MaxValue works
				// the same way.
				if (_minValue != value)
				{
					_minValue = value;
					PropertyChangedEventArgs se = new PropertyChangedEventArgs("MinValue");
					OnBehaviorChanged(se);
				}
			}
			get
			{
				return _minValue;
			}
		}

		double _maxValue = double.MaxValue;
		[Category("Behavior"), DefaultValue(double.MaxValue)]
		public double MaxValue
		{
			set
			{
				if (_maxValue != value)
				{
					_maxValue = value;
					PropertyChangedEventArgs se = new PropertyChangedEventArgs("MaxValue");
					OnBehaviorChanged(se);
				}
			}
			get
			{
				return _maxValue;
			}
		}
		#endregion

		#region Methods
		public override void Initialize(ComboEdit comboEdit)
		{
			base.Initialize(comboEdit);
			comboEdit.GetTextBox().GotFocus += new EventHandler(ComboEditNumericBehavior_GotFocus);
			comboEdit.GetTextBox().LostFocus += new EventHandler(ComboEditNumericBehavior_LostFocus);
		}

		public override void UnInitialize(ComboEdit comboEdit)
		{
			base.UnInitialize(comboEdit);
			// Removing a new delegate works because delegates are equal when their target and
			// method match.
			comboEdit.GetTextBox().GotFocus -= new EventHandler(ComboEditNumericBehavior_GotFocus);
			comboEdit.GetTextBox().LostFocus -= new EventHandler(ComboEditNumericBehavior_LostFocus);
		}

		void ComboEditNumericBehavior_LostFocus(object sender, EventArgs e)
		{
			ComboEdit comboEdit = ((TextBox)sender).Parent as ComboEdit;
			if (comboEdit == null) return;

			object value;
			if (comboEdit.TryGetValue(out value))
			{
				// Shows the display form while the box is unfocused. Trim drops any padding the
				// formatting leaves.
				comboEdit.SetText(DefaultStringForValue(value).Trim(), false);
			}
		}

		void ComboEditNumericBehavior_GotFocus(object sender, EventArgs e)
		{
			ComboEdit comboEdit = ((TextBox)sender).Parent as ComboEdit;
			if (comboEdit == null) return;


			object value;
			if (comboEdit.TryGetValue(out value) && value != null)
			{
				// With focus, the value is shown with an empty format string, the general form
				// without group spacing, so the user edits plain digits.
				comboEdit.SetText(((IFormattable)value).ToString(string.Empty, CurrentCulture).Trim(), false);
			}
		}

		/// <summary>
		/// A value set while outside the range throws ArgumentOutOfRangeException. During
		/// validation the same check only sets an error string.
		/// </summary>
		public override void OnValueChanged(ComboEdit comboEdit, System.EventArgs e)
		{
			object tempValue;
			if (comboEdit.TryGetValue(out tempValue) && tempValue != null)
			{
				double val = (double)Convert.ChangeType(tempValue, typeof(double));
				checkValueBounds(val, comboEdit, true);
			}
		}

		public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
		{
			// Spaces are removed because the display format groups digits with spaces. A '.'
			// becomes the culture's decimal separator, so under a "," culture "1 234.5" becomes
			// "1234,5".
			string newText = comboEdit.Text.Trim().Replace(" ", string.Empty);
			newText = newText.Replace(".", CurrentCulture.NumberFormat.NumberDecimalSeparator);

			bool exc = false;
			object value = null;
			try
			{
				// Empty text leaves value null, which below clears both the value and the text.
				if (!string.IsNullOrEmpty(newText))
					value = Convert.ChangeType(newText, ValueType, CurrentCulture);
			}
			catch (FormatException)
			{
				value = null;
				exc = true;
			}
			catch (OverflowException)
			{
				value = null;
				exc = true;
			}

			// On a failed conversion the stored value is left as it was and only the error string
			// is set. For example, "12.5" fails when the value type is int.
			if (!exc)
			{
				comboEdit.Value = value;
				if (value != null)
				{
					comboEdit.SetText(((IFormattable)value).ToString(string.Empty, CurrentCulture).Trim(), false);

					double val = (double)Convert.ChangeType(value, typeof(double));
					checkValueBounds(val, comboEdit, false);
				}
				else
					comboEdit.SetText(string.Empty, false);
			}
			else
			{
				comboEdit.SetErrorString("String was not recognized as a valid Numeric format");
			}
		}

		void checkValueBounds(double value, ComboEdit comboEdit, bool throwException)
		{
			if (value < _minValue || value > _maxValue)
			{
				if (throwException)
					throw new ArgumentOutOfRangeException(string.Empty, string.Format("Value '{0}' out of range from '{1}' till '{2}'", value, _minValue, _maxValue));
				else
					comboEdit.SetErrorString(string.Format("Value '{0}' out of range from '{1}' till '{2}'", value, _minValue, _maxValue));
			}
		}

		protected override void OnBehaviorChanged(ComboEdit pasSender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentCulture")
				SetIgnoreCharPattern();
		}

		/// <summary>
		/// Builds a regex class that matches anything except digits, '-', space, the culture's
		/// group and decimal separators, '.' and ','. The '-' after 0-9 is literal. Under en-US
		/// this gives "[^0-9- ,.]", and nothing is appended because both separators are already
		/// present.
		/// </summary>
		protected virtual void SetIgnoreCharPattern()
		{
			string separator = CurrentCulture.NumberFormat.NumberDecimalSeparator;
			string groupSeparator = CurrentCulture.NumberFormat.NumberGroupSeparator;
			string newPattern = string.Empty;

			newPattern = @"[^0-9- " + groupSeparator + separator;
			if (!newPattern.Contains(@"."))
				newPattern += @".";
			if (!newPattern.Contains(@","))
				newPattern += @",";
			newPattern += @"]";

			// The pattern is assigned only when it differs, so an unchanged culture leaves
			// IgnoreCharPattern untouched.
			if (IgnoreCharPattern != newPattern)
				IgnoreCharPattern = newPattern;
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

		public override void OnValidated(ComboEdit comboEdit, EventArgs e)
		{
		}

		protected internal override void OnClickDropDown(ComboEdit comboedit)
		{
		}
		#endregion
	}
}
