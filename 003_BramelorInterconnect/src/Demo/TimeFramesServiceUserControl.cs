/*
 * Ties a time-restriction picker, a text editor, a legend grid and two time zone combo boxes to
 * one WeekDaysTimeTable. Initialize runs from OnLoad only when the control is not sited in a
 * designer. It sets up the pens, the grid source and the combo lists, then wires handlers as
 * closures over shared locals: the table, the grid's BindingList, the two silent flags and the
 * last time zone. A picker change reloads the table, which rewrites the text editor and the grid
 * rows; text typed and left is parsed back into the table and the picker. Picking an offset in
 * either combo box mirrors it into the other, and with the checkbox on also shifts the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Application.Tests;
using Bramelor.UI.Editors;
using System.Drawing;
using Bramelor.UI.Grid;
using Bramelor.UI;


namespace Bramelor.Interconnect.Demo
{
	public partial class TimeFramesServiceUserControl : UserControl, IPreprocessingServiceControl
	{
		/// <summary>
		/// One grid row: a pen color and name for the colored-text column, the time that category
		/// covers, and a blocked flag kept as an importance value.
		/// </summary>
		class ListItem : INotifyPropertyChanged
		{
			private string _time;


			public ListItem(Color c, string s, string time, bool blocked)
			{
				Color = c;
				Text = s;
				Blocked = blocked;
				Time = time;
			}

			/// <summary>
			/// Bound through the "ColoredText" data property, so the first column gets the color
			/// and the text as one pair.
			/// </summary>
			public KeyValuePair<Color, Object> ColoredText
			{
				get
				{
					return new KeyValuePair<Color, object>(Color, Text);
				}
			}

			public Color Color { get; set; }

			public object Text { get; set; }

			/// <summary>
			/// Raises PropertyChanged so the bound cell redraws when the picker handler rewrites
			/// the times of existing rows.
			/// </summary>
			public string Time 
			{ 
				get
				{
					return _time;
				}
				set
				{
					_time = value;
					OnPropertyChanged("Time");
				}
			}

			public Importance ImportanceValue { get; set; }

			/// <summary>
			/// Stored only as ImportanceValue, and the notification names ImportanceValue because
			/// the controller reads that property as its ImportanceProperty.
			/// </summary>
			public bool Blocked
			{
				get
				{
					return ImportanceValue == Importance.Blocked;
				}

				set
				{
					ImportanceValue = value ? Importance.Blocked : Importance.Normal;
					OnPropertyChanged("ImportanceValue");
				}
			}

			public object Price { get; set; }


			public event PropertyChangedEventHandler PropertyChanged;

			private void OnPropertyChanged(string propertyName)
			{
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Constructors

		public TimeFramesServiceUserControl()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Site is set when the control is hosted in a designer, so the runtime wiring is
			// skipped there.
			if (this.Site == null)
			{
				Initialize();
			}
		}


		private void Initialize()
		{
			bramelorGrid1.ShowHeaderPanel = false;

			// Replaces the ru-RU culture set by the designer for both the picker and the table.
			_culture = WeekDaysTimeTable.RecommendCulture;

			timeRestrictPiker1.Culture = _culture;

			// Order matters: grid row i and pen i stand for table category i + 1.
			timeRestrictPiker1.Pens = new KeyValuePair<Color, string>[]
				{
					new KeyValuePair<Color,string>(Color.FromArgb(255,250,202), "Peak"),
					new KeyValuePair<Color,string>(Color.FromArgb(208,226,199), "Off Peak"),
					new KeyValuePair<Color,string>(Color.FromArgb(255,220,220), "Special 1"),
					new KeyValuePair<Color,string>(Color.FromArgb(200,200,200), "Special 2"),
					new KeyValuePair<Color,string>(Color.FromArgb(186,212,233), "Special 3")
				};

			// Index 0 is the uncovered category, so ToString(1) to ToString(5) give the five pens'
			// times and ToString(0) the rest.
			WeekDaysTimeTable wdtt = new WeekDaysTimeTable( new string[] { "Not covered", "Peak", "Off Peak", "Special 1", "Special 2", "Special 3" } );
			wdtt.CurrentCulture = _culture;

			bramelorGrid1.SourceController = new ListController<ListItem>();
			((ListController<ListItem>)bramelorGrid1.SourceController).ImportanceProperty = "ImportanceValue";

			var source = new BindingList<ListItem>();
			bramelorGrid1.SourceController.DataSource = source;
			// Double-clicking a row makes its pen active; the sixth row, "Not covered", has no pen
			// and gives -1.
			bramelorGrid1.GridDoubleClicked += (x, y) =>
			{
				if (bramelorGrid1.CurrentRowIndex < timeRestrictPiker1.Pens.Length)
					timeRestrictPiker1.ActivePen = bramelorGrid1.CurrentRowIndex;
				else
					timeRestrictPiker1.ActivePen = -1;
			};

			DropDownListBehavior tz = new DropDownListBehavior() { AllowSort = false };
			// i counts half hours and is stored as the value. For example, i = -3 gives i / 2 = -1
			// (truncated), odd, so "GMT-1:30"; i = -1 gives "GMT-0:30"; i = 26 gives "GMT+13".
			for (int i = -24; i <= 26; i++)
			{
				var s = i % 2 == 0 ? Math.Abs(i / 2).ToString() : Math.Abs(i / 2).ToString() + ":30";
				s = "GMT" + ((i >= 0) ? "+" : "-") + s;
				if (i == 0)
					s = "GMT";
                tz.SourceDictionary.Add(s, i);
            }
            comboEdit1.Behavior = tz;

			int lastTimeZone = 0;
			DropDownListBehavior tz2 = new DropDownListBehavior();
            foreach (var s in Enum.GetNames(typeof(GmtSynonyms)))
            {
                // Each synonym name maps to a pair of the name and its enum value; the comboEdit1
                // handler finds synonyms by comparing that enum value with its own integer.
                tz2.SourceDictionary.Add(s, new KeyValuePair<string, GmtSynonyms>(s, (GmtSynonyms)Enum.Parse(typeof(GmtSynonyms), s)));
            }
            comboEdit2.Behavior = tz2;

			// While one combo box sets the other, its flag stops the other's handler from setting
			// it back, so the two handlers do not call each other in a loop.
			bool setComboEdit1ValueSilent = false;
			bool setComboEdit2ValueSilent = false;

			comboEdit1.ValueChanged += (x, y) =>
			{
				if (!setComboEdit1ValueSilent)
				{
					if (comboEdit1.Value == null)
					{
						setComboEdit2ValueSilent = true;
						try
						{
							comboEdit2.Value = null;
						}
						finally
						{
							setComboEdit2ValueSilent = false;
						}
					}
					else
					{
						var target = (int)comboEdit1.Value;
						var query = from item in tz2.SourceDictionary
									where ((KeyValuePair<string, GmtSynonyms>)item.Value).Value == (GmtSynonyms)target
									orderby item.Key
									select item;
						// Takes the first matching synonym by name, preferring "GMT" for offset 0.
						// If none match, the pair is default, its Key is null and comboEdit2 is
						// cleared.
						KeyValuePair<string, object> pair;
						if (target == 0)
							pair = query.FirstOrDefault(z => z.Key == "GMT");
						else
							pair = query.FirstOrDefault();
						setComboEdit2ValueSilent = true;

						try
						{
							comboEdit2.Value = pair.Key == null ? null : pair.Value;
						}
						finally
						{
							setComboEdit2ValueSilent = false;
						}
					}
				}

				// Shifts the table by the change since the last applied zone, e.g. from 4 to 6 it
				// moves by 2. With the box unchecked only the zone is recorded, so a later shift
				// starts from it.
				if (cCheckBox1.Checked)
				{
					object bufTimeZone;
					if (comboEdit1.TryGetValue(out bufTimeZone))
					{
						int deltaCorrection = (int)bufTimeZone - lastTimeZone;
						wdtt.MoveTimeZone(deltaCorrection);
						timeRestrictPiker1.Value2 = wdtt.WeekDaysTimeTableShortString;
						lastTimeZone = (int)bufTimeZone;
					}
				}
				else
				{
					object bufTimeZone;
					if (comboEdit1.TryGetValue(out bufTimeZone))
					{
						lastTimeZone = (int)bufTimeZone;
					}
				}
			};

			comboEdit2.ValueChanged += (x, y) =>
			{
				if (!setComboEdit2ValueSilent)
				{
					if (comboEdit2.Value == null)
					{
						comboEdit1.Value = null;
					}
					else
					{
						var target = ((KeyValuePair<string, GmtSynonyms>)comboEdit2.Value).Value;

						setComboEdit1ValueSilent = true;
						try
						{
							comboEdit1.Value = (int)target;
						}
						finally
						{
							setComboEdit1ValueSilent = false;
						}
					}
				}
			};

			// Setting zone 0 runs the handler above, which selects the "GMT" synonym in
			// comboEdit2.
			comboEdit1.Value = lastTimeZone;

			// Clears any parse error first. The first change builds six rows in pen order plus
			// "Not covered"; later changes only update Time, so the row order must stay.
			timeRestrictPiker1.ValueChanged += (x, y) =>
				{
					comboEdit3.SetErrorString(string.Empty);
					wdtt.WeekDaysTimeTableShortString = timeRestrictPiker1.Value2;
					comboEdit3.Value = wdtt.ToString();

					if (source.Count == 0)
					{
						source.Add(new ListItem(timeRestrictPiker1.Pens[0].Key, timeRestrictPiker1.Pens[0].Value, wdtt.ToString(1), false));
						source.Add(new ListItem(timeRestrictPiker1.Pens[1].Key, timeRestrictPiker1.Pens[1].Value, wdtt.ToString(2), false));
						source.Add(new ListItem(timeRestrictPiker1.Pens[2].Key, timeRestrictPiker1.Pens[2].Value, wdtt.ToString(3), false));
						source.Add(new ListItem(timeRestrictPiker1.Pens[3].Key, timeRestrictPiker1.Pens[3].Value, wdtt.ToString(4), false));
						source.Add(new ListItem(timeRestrictPiker1.Pens[4].Key, timeRestrictPiker1.Pens[4].Value, wdtt.ToString(5), false));
						source.Add(new ListItem(Color.White, "Not covered", wdtt.ToString(0), false));
					}
					else
					{
						source[0].Time = wdtt.ToString(1);
						source[1].Time = wdtt.ToString(2);
						source[2].Time = wdtt.ToString(3);
						source[3].Time = wdtt.ToString(4);
						source[4].Time = wdtt.ToString(5);
						source[5].Time = wdtt.ToString(0);
					}
				};

			timeRestrictPiker1.ActivePenChanged += (x, y) =>
			{
				if (source.Count > 0)
				{
					var l = bramelorGrid1.SourceController as ListController<ListItem>;
					// -1 means no pen is active, which selects the "Not covered" row.
					if (timeRestrictPiker1.ActivePen == -1)
						l.CurrentRowIndex = 5;
					else
						l.CurrentRowIndex = timeRestrictPiker1.ActivePen;
				}
			};

			// Runs after the handlers are attached, so a resulting ValueChanged reaches them.
			timeRestrictPiker1.Value2 = wdtt.WeekDaysTimeTableShortString;

			// Parses the edited text into the table when focus leaves. On success the picker is
			// redrawn; otherwise the error stays until the next picker change clears it.
			comboEdit3.GetTextBox().LostFocus += delegate
			{
				object val;
				if (comboEdit3.TryGetValue(out val))
				{
					if (WeekDaysTimeTable.TryParse(comboEdit3.Text, wdtt))
					{
						timeRestrictPiker1.Value2 = wdtt.WeekDaysTimeTableShortString;
					}
					else
					{
						comboEdit3.SetErrorString("Invalid data");
					}
				}
			};

			timeRestrictPiker1.KeyUp += (x, y) =>
			{
				if (y.Control && y.KeyCode == Keys.C)
				{
					// Ctrl+C in the picker copies the table's full string form.
					Clipboard.SetText(wdtt.WeekDaysTimeTableFullString);
				}
			};

		}

		/// <summary>
		/// Set once in Initialize and shared by the picker and the table so both format days and
		/// times alike.
		/// </summary>
		private CultureInfo _culture;


		public IAsyncCommand GetCommand()
		{
			return null;
		}

		public bool UIEnabled
		{
			get
			{
				return true;
			}
			set
			{

			}
		}
		#endregion Methods
	}
}
