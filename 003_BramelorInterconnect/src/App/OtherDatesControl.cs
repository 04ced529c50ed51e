/*
 * Edits six optional dates (same, increase, decrease, new, close, auto close). Each is stored as a
 * string in a DefaultValueManager under Gateway, Direction and a key built from a base property
 * name. LoadDataForProperty builds the six keys, clears the editors and loads each date. A box is
 * checked only when its stored value parses. After loading, ticking a box saves the editor's date,
 * unticking removes the stored value, and editing a date while its box is ticked saves it. The
 * _dontSaveValues flag keeps the handlers from writing while loading. ListItem is a separate plain
 * holder of three strings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Bramelor.Interconnect.App.BusinessLogic;

namespace Bramelor.Interconnect.App
{
	public partial class OtherDatesControl : UserControl
	{
		/// <summary>
		/// True only while LoadDataForProperty runs. Setting Checked and Value raises the
		/// CheckedChanged and ValueChanged handlers, and this flag stops them from removing or
		/// rewriting stored values during the load.
		/// </summary>
		private bool _dontSaveValues = false;
		private string _propertyName;
		/// <summary>
		/// Set in LoadDataForProperty as base name, underscore and suffix; for base "Rate" these
		/// become "Rate_same", "Rate_increase", "Rate_decrease", "Rate_new", "Rate_close" and
		/// "Rate_auto_close".
		/// </summary>
		private string _samePropertyName;
		private string _increasePropertyName;
		private string _decreasePropertyName;
		private string _newPropertyName;
		private string _closePropertyName;
		private string _autoClosePropertyName;
		#region Constructors
		public OtherDatesControl (): base ()
		{
			this.InitializeComponent ();
			// Makes each editor's Enabled match its box, the same rule the CheckedChanged handlers
			// keep from then on.
			this.sameComboEdit.Enabled = this.sameCheckBox.Checked;
			this.increaseComboEdit.Enabled = this.increaseCheckBox.Checked;
			this.decreaseComboEdit.Enabled = this.decreaseCheckBox.Checked;
			this.newComboEdit.Enabled = this.newCheckBox.Checked;
			this.closeComboEdit.Enabled = this.closeCheckBox.Checked;
			this.autoCloseComboEdit.Enabled = this.autoCloseCheckBox.Checked;
		}
		#endregion
		#region Properties
		private DefaultValueManager _defaultManager;
		/// <summary>
		/// Read and written by every Load method and handler without a null check. Set it, with
		/// Gateway and Direction, before LoadDataForProperty and before the user touches the
		/// control.
		/// </summary>
		public DefaultValueManager DefaultManager
		{
			get { return this._defaultManager; }
			set { this._defaultManager = value; }
		}
		private decimal? _gateway;
		/// <summary>
		/// Gateway and Direction are passed unchanged, nulls included, with each key to select the
		/// stored value.
		/// </summary>
		public decimal? Gateway
		{
			get { return this._gateway; }
			set { this._gateway = value; }
		}
		private decimal? _direction;
		public decimal? Direction
		{
			get { return this._direction; }
			set { this._direction = value; }
		}
		#endregion
		#region Methods
		public void LoadDataForProperty (string propertyName)
		{
			this._dontSaveValues = true;
			// Clears all editors first, so a date that fails to load does not keep the previous
			// property's value on screen.
			this.autoCloseComboEdit.Value = this.sameComboEdit.Value = this.increaseComboEdit.Value = this.decreaseComboEdit.Value =
				this.newComboEdit.Value = this.closeComboEdit.Value = null;
			this._propertyName = propertyName;
			this._samePropertyName = string.Format ("{0}_{1}", this._propertyName, "same");

			this._increasePropertyName = string.Format ("{0}_{1}", this._propertyName, "increase");

			this._decreasePropertyName = string.Format ("{0}_{1}", this._propertyName, "decrease");

			this._newPropertyName = string.Format ("{0}_{1}", this._propertyName, "new");

			this._closePropertyName = string.Format ("{0}_{1}", this._propertyName, "close");

			this._autoClosePropertyName = string.Format ("{0}_{1}", this._propertyName, "auto_close");

			// Runs after all six keys are built, because each Load method reads its key field.
			this.LoadSameData ();
			this.LoadIncreaseData ();
			this.LoadDecreaseData ();
			this.LoadNewData ();
			this.LoadCloseData ();
			this.LoadAutoCloseData ();
			// Cleared only after all six loads. Each load catches its own exceptions, so this line
			// is always reached.
			this._dontSaveValues = false;
		}
		#endregion
		#region Private properties
		/// <summary>
		/// Shows or hides the auto close box and editor together; the getter reports only the box.
		/// </summary>
		public bool AutoCloseControlsVisible
		{
			get { return this.autoCloseCheckBox.Visible; }
			set
			{
				this.autoCloseCheckBox.Visible = this.autoCloseComboEdit.Visible = value;
			}
		}
		/// <summary>
		/// Unchecks first, then parses the stored string with the recommended culture's date
		/// format. The box is ticked only if both the lookup and the parse succeed. Any exception,
		/// whether from a null manager, the lookup or a bad string, is swallowed, leaving the box
		/// unchecked and the editor disabled.
		/// </summary>
		private void LoadSameData ()
		{
			try
			{
				sameCheckBox.Checked = false;
				this.Same = DateTime.Parse (this.DefaultManager.GetDefaultValue(
					this.Gateway, this.Direction, this._samePropertyName),
					WeekDaysTimeTable.RecommendCulture.DateTimeFormat);
				sameCheckBox.Checked = true;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same pattern as LoadSameData, for the increase key.
		/// </summary>
		private void LoadIncreaseData ()
		{
			try
			{
				increaseCheckBox.Checked = false;
				this.Increase = DateTime.Parse (this.DefaultManager.GetDefaultValue(
					this.Gateway, this.Direction, this._increasePropertyName),
					WeekDaysTimeTable.RecommendCulture.DateTimeFormat);
				increaseCheckBox.Checked = true;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same pattern as LoadSameData, for the decrease key.
		/// </summary>
		private void LoadDecreaseData ()
		{
			try
			{
				decreaseCheckBox.Checked = false;
				this.Decrease = DateTime.Parse (this.DefaultManager.GetDefaultValue(
					this.Gateway, this.Direction, this._decreasePropertyName),
					WeekDaysTimeTable.RecommendCulture.DateTimeFormat);
				this.decreaseCheckBox.Checked = true;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same pattern as LoadSameData, for the new key.
		/// </summary>
		private void LoadNewData ()
		{
			try
			{
				newCheckBox.Checked = false;
				this.New = DateTime.Parse (this.DefaultManager.GetDefaultValue(
					this.Gateway, this.Direction, this._newPropertyName),
					WeekDaysTimeTable.RecommendCulture.DateTimeFormat);
				this.newCheckBox.Checked = true;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same pattern as LoadSameData, for the close key.
		/// </summary>
		private void LoadCloseData ()
		{
			try
			{
				closeCheckBox.Checked = false;
				this.Close = DateTime.Parse (this.DefaultManager.GetDefaultValue(
					this.Gateway, this.Direction, this._closePropertyName),
					WeekDaysTimeTable.RecommendCulture.DateTimeFormat);
				this.closeCheckBox.Checked = true;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same pattern as LoadSameData, for the auto close key.
		/// </summary>
		private void LoadAutoCloseData ()
		{
			try
			{
				autoCloseCheckBox.Checked = false;
				this.AutoClose = DateTime.Parse (this.DefaultManager.GetDefaultValue(
					this.Gateway, this.Direction, this._autoClosePropertyName),
					WeekDaysTimeTable.RecommendCulture.DateTimeFormat);
				this.autoCloseCheckBox.Checked = true;
			}
			catch
			{
			}
		}
		/// <summary>
		/// The getter unboxes the editor's Value and throws if the editor is empty. The Load
		/// methods use only the setter.
		/// </summary>
		private DateTime Same
		{
			get { return (DateTime) this.sameComboEdit.Value; }
			set { this.sameComboEdit.Value = value; }
		}
		private DateTime Increase
		{
			get { return (DateTime) this.increaseComboEdit.Value; }
			set { this.increaseComboEdit.Value = value; }
		}
		private DateTime Decrease
		{
			get { return (DateTime) this.decreaseComboEdit.Value; }
			set { this.decreaseComboEdit.Value = value; }
		}
		private DateTime New
		{
			get { return (DateTime) this.newComboEdit.Value; }
			set { this.newComboEdit.Value = value; }
		}
		private DateTime Close
		{
			get { return (DateTime) this.closeComboEdit.Value; }
			set { this.closeComboEdit.Value = value; }
		}
		private DateTime AutoClose
		{
			get { return (DateTime) this.autoCloseComboEdit.Value; }
			set { this.autoCloseComboEdit.Value = value; }
		}

		#endregion

		#region Event handler methods

		/// <summary>
		/// Enables or disables the editor even while loading, so the two stay in step. Outside
		/// loading, unchecking removes the stored value and checking stores the date now in the
		/// editor by calling the value handler directly.
		/// </summary>
		private void sameCheckBox_CheckedChanged (object sender, EventArgs e)
		{
			this.sameComboEdit.Enabled = this.sameCheckBox.Checked;
			if (this._dontSaveValues) return;
			if(!this.sameComboEdit.Enabled)
			{
				this.DefaultManager.RemoveValue (this.Gateway, this.Direction, this._samePropertyName);
			}
			else this.sameComboEdit_ValueChanged (null, null);
		}

		/// <summary>
		/// Same rule as sameCheckBox_CheckedChanged, for the increase key.
		/// </summary>
		private void increaseCheckBox_CheckedChanged (object sender, EventArgs e)
		{
			this.increaseComboEdit.Enabled = this.increaseCheckBox.Checked;
			if (this._dontSaveValues) return;
			if (!this.increaseComboEdit.Enabled)
			{
				this.DefaultManager.RemoveValue (this.Gateway, this.Direction, this._increasePropertyName);
			}
			else this.increaseComboEdit_ValueChanged (null, null);
		}

		/// <summary>
		/// Same rule as sameCheckBox_CheckedChanged, for the decrease key.
		/// </summary>
		private void decreaseCheckBox_CheckedChanged (object sender, EventArgs e)
		{
			this.decreaseComboEdit.Enabled = this.decreaseCheckBox.Checked;
			if (this._dontSaveValues) return;
			if (!this.decreaseComboEdit.Enabled)
			{
				this.DefaultManager.RemoveValue (this.Gateway, this.Direction, this._decreasePropertyName);
			}
			else this.decreaseComboEdit_ValueChanged (null, null);
		}

		/// <summary>
		/// Same rule as sameCheckBox_CheckedChanged, for the new key.
		/// </summary>
		private void newCheckBox_CheckedChanged (object sender, EventArgs e)
		{
			this.newComboEdit.Enabled = this.newCheckBox.Checked;
			if (this._dontSaveValues) return;
			if (!this.newComboEdit.Enabled)
			{
				this.DefaultManager.RemoveValue (this.Gateway, this.Direction, this._newPropertyName);
			}
			else this.newComboEdit_ValueChanged (null, null);
		}

		/// <summary>
		/// Same rule as sameCheckBox_CheckedChanged, for the close key.
		/// </summary>
		private void closeCheckBox_CheckedChanged (object sender, EventArgs e)
		{
			this.closeComboEdit.Enabled = this.closeCheckBox.Checked;
			if (this._dontSaveValues) return;
			if (!this.closeComboEdit.Enabled)
			{
				this.DefaultManager.RemoveValue (this.Gateway, this.Direction, this._closePropertyName);
			}
			else this.closeComboEdit_ValueChanged (null, null);
		}

		/// <summary>
		/// Same rule as sameCheckBox_CheckedChanged, for the auto close key.
		/// </summary>
		private void autoCloseCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.autoCloseComboEdit.Enabled = this.autoCloseCheckBox.Checked;
			if (this._dontSaveValues) return;
			if (!this.autoCloseComboEdit.Enabled)
			{
				this.DefaultManager.RemoveValue(this.Gateway, this.Direction, this._autoClosePropertyName);
			}
			else this.autoCloseComboEdit_ValueChanged(null, null);
		}

		/// <summary>
		/// Saves only when the box is ticked and the editor holds a date. The date is written with
		/// the culture's ShortDatePattern, which LoadSameData reads back through DateTime.Parse
		/// with the same culture. Clearing the editor while ticked leaves the stored value
		/// unchanged.
		/// </summary>
		private void sameComboEdit_ValueChanged (object sender, EventArgs e)
		{
			if (this._dontSaveValues) return;
			if (this.sameCheckBox.Checked)
			{
				if (this.sameComboEdit.Value != null)
					this.DefaultManager.SetDefaultValue (this.Gateway, this.Direction, this._samePropertyName,
						((DateTime)this.sameComboEdit.Value).ToString(WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortDatePattern));
			}
		}

		/// <summary>
		/// Same rule as sameComboEdit_ValueChanged, for the increase key.
		/// </summary>
		private void increaseComboEdit_ValueChanged (object sender, EventArgs e)
		{
			if (this._dontSaveValues) return;
			if (this.increaseCheckBox.Checked)
			{
				if (this.increaseComboEdit.Value != null)
					this.DefaultManager.SetDefaultValue (this.Gateway, this.Direction, this._increasePropertyName,
						((DateTime)this.increaseComboEdit.Value).ToString(WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortDatePattern));
			}
		}

		/// <summary>
		/// Same rule as sameComboEdit_ValueChanged, for the decrease key.
		/// </summary>
		private void decreaseComboEdit_ValueChanged (object sender, EventArgs e)
		{
			if (this._dontSaveValues) return;
			if (this.decreaseCheckBox.Checked)
			{
				if (this.decreaseComboEdit.Value != null)
					this.DefaultManager.SetDefaultValue (this.Gateway, this.Direction, this._decreasePropertyName,
						((DateTime)this.decreaseComboEdit.Value).ToString(WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortDatePattern));
			}
		}

		/// <summary>
		/// Same rule as sameComboEdit_ValueChanged, for the new key.
		/// </summary>
		private void newComboEdit_ValueChanged (object sender, EventArgs e)
		{
			if (this._dontSaveValues) return;
			if (this.newCheckBox.Checked)
			{
				if (this.newComboEdit.Value != null)
					this.DefaultManager.SetDefaultValue (this.Gateway, this.Direction, this._newPropertyName,
						((DateTime)this.newComboEdit.Value).ToString(WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortDatePattern));
			}
		}

		/// <summary>
		/// Same rule as sameComboEdit_ValueChanged, for the close key.
		/// </summary>
		private void closeComboEdit_ValueChanged (object sender, EventArgs e)
		{
			if (this._dontSaveValues) return;
			if (this.closeCheckBox.Checked)
			{
				if (this.closeComboEdit.Value != null)
					this.DefaultManager.SetDefaultValue (this.Gateway, this.Direction, this._closePropertyName,
						((DateTime)this.closeComboEdit.Value).ToString (WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortDatePattern));
			}
		}

		/// <summary>
		/// Same rule as sameComboEdit_ValueChanged, for the auto close key.
		/// </summary>
		private void autoCloseComboEdit_ValueChanged(object sender, EventArgs e)
		{
			if (this._dontSaveValues) return;
			if (this.autoCloseCheckBox.Checked)
			{
				if (this.autoCloseComboEdit.Value != null)
					this.DefaultManager.SetDefaultValue(this.Gateway, this.Direction, this._autoClosePropertyName,
						((DateTime)this.autoCloseComboEdit.Value).ToString(WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortDatePattern));
			}
		}

		#endregion
	}

	/// <summary>
	/// Holds a parameter, a default value and a database name as plain strings, with no logic.
	/// </summary>
	class ListItem
	{
		public string Parameter
		{
			get { return this._parameter; }
			set { this._parameter = value; }
		}

		public string DefaultValue
		{
			get { return this._defaultValue; }
			set { this._defaultValue = value; }
		}

		public string DataBaseName
		{
			get { return this._dataBaseName; }
			set { this._dataBaseName = value; }
		}
		private string _parameter;
		private string _defaultValue;
		private string _dataBaseName;
	}
}
