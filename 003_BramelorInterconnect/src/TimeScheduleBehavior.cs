using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Bramelor.UI;
using Bramelor.UI.Editors;
using CSUI = Bramelor.UI.Editors.ComboEdit;

namespace Bramelor.Interconnect
{
	/// <summary>
	/// Behavior designed in particular for Export Task create form.
	/// Export task can have several date intervals, related with tariff change.
	/// Absolute value of comboEdit.Value now can only be string
	/// and looks like "0...3...4...3...3...0...6...3...2..."
	/// We want to display in on-fly edit box some presentation of 
	/// these data like "0..P1..Sp2..P1.......O3.", but want to keep real value
	/// in the edit box like a string "0...3...4...3...3...0...6...3...2...".
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class TimeScheduleBehavior : BehaviorBase
	{
		/// <summary>
		/// Colour and label pairs handed to the picker as its pens; five entries, one per price
		/// slot.
		/// </summary>
		KeyValuePair<Color, string>[] _pens;

		/// <summary>
		/// This constructor means that we define behavior with value && edit type == System.String
		/// </summary>
		public TimeScheduleBehavior()
			: base(typeof(string))
		{
			// Set before any text is built, because DefaultStringForValue reads CurrentCulture for
			// its list separator.
			CurrentCulture = WeekDaysTimeTable.RecommendCulture;
			_pens = new KeyValuePair<Color, string>[5] {
				new KeyValuePair<Color, string>(Color.FromArgb(255, 250, 202), "Price1"),
				new KeyValuePair<Color, string>(Color.FromArgb(208, 226, 199), "Price2"),
				new KeyValuePair<Color, string>(Color.FromArgb(255, 220, 220), "Price3"),
				new KeyValuePair<Color, string>(Color.FromArgb(200, 200, 200), "Price4"),
				new KeyValuePair<Color, string>(Color.FromArgb(186, 212, 233), "Price5"),
			};

			// The text box is read-only, so the drop button is the only way to change the value.
			ShowDropButton = true;
		}

		/// <summary>
		/// Initializes the behavior to control at comboEdit level defined in BehaviorBase class.
		/// </summary>
		/// <param name="comboEdit">comboEdit</param>
		public override void Initialize(ComboEdit comboEdit)
		{
			base.Initialize(comboEdit);
			// The shown text is a readable rendering, not the stored string, so typing into it
			// must be blocked; edits go through the picker only.
			comboEdit.GetTextBox().ReadOnly = true;
		}

		/// <summary>
		/// Determines a string that comboEdit text box shows for the given absolute value.
		/// </summary>
		/// <param name="value">Absolute value</param>
		/// <returns>Visual presentation for that absolute value</returns>
		public override string DefaultStringForValue(object value)
		{
			// Labels are listed in slot order, starting with the uncovered state.
			var table = new WeekDaysTimeTable(new string[] {
				"Not covered", "Peak",
				"Off Peak", "Special 1",
				"Special 2", "Special 3" });
			table.CurrentCulture = CurrentCulture;
			// A missing value shows as an empty week: 336 characters of '0', one per slot.
			if (value == null || value is DBNull)
				value = new string('0', 336);
			
			// Any non-string value turns into null here and is passed on as null.
			table.WeekDaysTimeTableShortString = value as string;

			// Each multi-line table line is joined with the culture's list separator plus a space,
			// so a single-line box can show it, e.g. "Peak ...; Off Peak ...".
			return table.ToString().Replace(
				Environment.NewLine, CurrentCulture.TextInfo.ListSeparator + " ");
		}

		/// <summary>
		/// Called when IBehavior's comboEdit (i.e. behavior's owner) OnTextChanging, 
		/// when it underlying text box text changing.
		/// </summary>
		/// <param name="comboEdit">IBehavior's comboEdit (i.e. behavior's owner)</param>
		/// <param name="e">TextChangingEventArgs object</param>
		/// <remarks>
		/// If a behavior performs editing operations itself, it must call 
		/// the e.Cancel() method (o set e.Cancel to true manually) to prevent 
		/// comboEdit internal processing.
		/// </remarks>
		public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
		{}

		/// <summary>
		/// Called when IBehavior's comboEdit (i.e. behavior's owner) OnTextChanged, 
		/// when it underlying text box text changed.
		/// </summary>
		/// <param name="comboEdit">IBehavior's comboEdit (i.e. behavior's owner)</param>
		/// <param name="e">EventArgs object</param>
		public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
		{}

		/// <summary>
		/// Called when IBehavior's comboEdit (i.e. behavior's owner) OnValueChanging.
		/// </summary>
		/// <param name="comboEdit">IBehavior's comboEdit (i.e. behavior's owner)</param>
		/// <param name="e">ValueChangingEventArgs object</param>
		/// <remarks>
		/// If a behavior performs editing operations itself, it must call 
		/// the e.Cancel() method (o set e.Cancel to true manually) to prevent 
		/// comboEdit internal processing.
		/// </remarks>
		public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
		{}

		/// <summary>
		/// Called when IBehavior's comboEdit (i.e. behavior's owner) OnValueChanged.
		/// </summary>
		/// <param name="comboEdit">IBehavior's comboEdit (i.e. behavior's owner)</param>
		/// <param name="e">EventArgs object</param>
		public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
		{}

		/// <summary>
		/// Called when IBehavior's comboEdit (i.e. behavior's owner) OnValidating.
		/// </summary>
		/// <param name="comboEdit">IBehavior's comboEdit (i.e. behavior's owner)</param>
		/// <param name="e">CancelEventArgs object</param>
		public override void OnValidating(ComboEdit comboEdit, System.ComponentModel.CancelEventArgs e)
		{}

		/// <summary>
		/// Called when IBehavior's comboEdit (i.e. behavior's owner) OnValidated.
		/// </summary>
		/// <param name="comboEdit">IBehavior's comboEdit (i.e. behavior's owner)</param>
		/// <param name="e">EventArgs object</param>
		public override void OnValidated(ComboEdit comboEdit, EventArgs e)
		{}

		/// <summary>
		/// The behavior performs OnClickDropDown and here we show
		/// graphic interval editor to accept user input.
		/// </summary>
		/// <param name="comboEdit">IBehavior's comboEdit (i.e. behavior's owner)</param>
		protected override void OnClickDropDown(ComboEdit comboEdit)
		{
			// Culture and pens are set before Value2, so the picker already has them when it reads
			// the value.
			var pUp = comboEdit.GetPopUpInstance<TimeRestrictPiker>(true, true);
			pUp.ChildControl.BackColor = Color.FromArgb(237, 237, 237);
			pUp.ChildControl.Focus();
			pUp.ChildControl.Culture = CurrentCulture;
			pUp.ChildControl.Pens = _pens;
			pUp.ChildControl.Value2 = comboEdit.Value as string;
			// A handler is added each time the drop-down opens; every picker change writes Value2
			// back as the comboEdit's absolute value.
			pUp.ChildControl.ValueChanged += delegate(object sender, EventArgs args)
			{
				comboEdit.SetValue((sender as TimeRestrictPiker).Value2, true);
			};
		}

		/// <summary>
		/// Called when behavior's owner behavior property (CustomBehavior) changed.
		/// </summary>
		/// <param name="pasSender">Sender(comboEdit)</param>
		/// <param name="e"></param>
		protected override void OnBehaviorChanged(ComboEdit pasSender, PropertyChangedEventArgs e)
		{}
	}
}
