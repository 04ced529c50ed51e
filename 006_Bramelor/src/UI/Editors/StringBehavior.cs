/*
 * Editing behavior for string values in a ComboEdit: every text change is copied straight into the
 * edit's Value, and all the other hooks do nothing.
 */
using System;
using System.ComponentModel;

namespace Bramelor.UI.Editors
{
	public class StringBehavior : BehaviorBase
	{
		public StringBehavior()
			: base(typeof(String))
		{
		}

		public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
		{
			// Value takes the new text as it changes, with no parsing or validation step in
			// between.
			comboEdit.Value = e.NewText;
		}

		public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
		{
		}

		public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
		{
		}

		public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
		{
		}

		public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
		{
		}

		public override void OnValidated(ComboEdit comboEdit, EventArgs e)
		{
		}

		protected override void OnBehaviorChanged(ComboEdit sender, PropertyChangedEventArgs e)
		{
		}

		protected internal override void OnClickDropDown(ComboEdit comboEdit)
		{
		}
	}
}
