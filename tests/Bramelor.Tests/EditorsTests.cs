using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Xunit;

namespace Bramelor.Tests
{
    // The ComboEdit of 006 with the behaviours the forms of 003 and 005 give it.
    public class EditorsTests
    {
        private static readonly CultureInfo Culture = new CultureInfo("en-GB");

        private static ComboEdit ShowEditor(Form form, BehaviorBase behavior)
        {
            behavior.CurrentCulture = Culture;
            ComboEdit editor = new ComboEdit { Behavior = behavior, Width = 200 };
            form.Controls.Add(editor);
            form.Controls.Add(new TextBox { Top = 40 });
            form.Show();
            editor.Focus();
            return editor;
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length)
                .Invoke(target, args);
        }

        private static void Press(ComboEdit editor, Keys key)
        {
            Invoke(editor.GetTextBox(), "OnKeyDown", new KeyEventArgs(key));
        }

        // The drop button, as a click on it reaches the behaviour.
        private static void Drop(ComboEdit editor)
        {
            Invoke(editor, "OnMouseDownDropButton");
        }

        // Typed text is taken when the field is left or Return is pressed.
        private static void Type(ComboEdit editor, string text)
        {
            editor.Text = text;
            Press(editor, Keys.Return);
        }

        [Fact]
        public void ADropDownListItemIsPickedFromTheListOrByItsText()
        {
            using (Form form = new Form())
            {
                DropDownListBehavior zones = new DropDownListBehavior { AllowSort = false };
                zones.SourceDictionary.Add("GMT", 0);
                zones.SourceDictionary.Add("GMT+1", 2);
                zones.SourceDictionary.Add("GMT+2", 4);
                ComboEdit editor = ShowEditor(form, zones);

                Drop(editor);
                Assert.IsType<DropDownListPopupControl>(editor.PopUpManager.ChildControl);
                // The text box keeps the keyboard: Mono's drop-down, which took it, holds it no more.
                Assert.Null(typeof(System.Windows.Forms.Application).GetProperty("KeyboardCapture", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null));
                // The list opens on its first item.
                Press(editor, Keys.Down);
                Press(editor, Keys.Return);
                Assert.Null(editor.PopUpManager);
                Assert.Equal(2, editor.Value);
                Assert.Equal("GMT+1", editor.Text);

                Type(editor, "gmt+2");
                Assert.Equal(4, editor.Value);
                Assert.Equal("GMT+2", editor.Text);

                // Text naming no item finds nothing in the list and is refused.
                Type(editor, "GMT+9");
                Press(editor, Keys.Escape);
                Press(editor, Keys.Return);
                Assert.True(editor.ErrorField);

                // A renamed item shows its new text in the editor holding its value.
                editor.Value = 0;
                zones.SourceDictionary.Remove("GMT");
                zones.SourceDictionary.Add("UTC", 0);
                Assert.Equal("UTC", editor.Text);

                // A list left open goes with its editor.
                Drop(editor);
                ToolStripDropDown list = editor.PopUpManager.ToolStripDropDown;
                editor.Dispose();
                Assert.False(list.Visible);
            }
        }

        [Fact]
        public void ADateHoursAndWeekDaysArePickedFromTheirDropDowns()
        {
            using (Form form = new Form())
            {
                DateTimeBehavior date = new DateTimeBehavior { ValueStyle = DateTimeBehavior.DateTimeStyle.ShortDate };
                ComboEdit editor = ShowEditor(form, date);
                Drop(editor);
                MonthCalendar calendar = editor.PopUpManager.ChildControl.Controls.OfType<MonthCalendar>().Single();
                Invoke(calendar, "OnDateSelected", new DateRangeEventArgs(new DateTime(2024, 3, 5), new DateTime(2024, 3, 5)));
                Assert.Equal(new DateTime(2024, 3, 5), editor.Value);
                Assert.Equal("05/03/2024", editor.Text);
            }
            using (Form form = new Form())
            {
                ComboEdit editor = ShowEditor(form, new HoursBehavior());
                Drop(editor);
                CHourBarControl bar = editor.PopUpManager.ChildControl.Controls.OfType<CHourBarControl>().Single();
                // Pressing on 08:00 and dragging to the end of 11:30 takes the hours 8 to 12.
                int cell = (bar.Width - 1) / 48;
                Invoke(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 16 * cell + 1, 5, 0));
                Invoke(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 23 * cell + 1, 5, 0));
                Invoke(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 23 * cell + 1, 5, 0));
                Assert.Equal("08-12", editor.Text);
                editor.HideDropControl();
                Assert.Equal("08-12", ((DayTimeCell)editor.Value).ToString(null, new CDayTimeFormatProvider(Culture)));
            }
            using (Form form = new Form())
            {
                ComboEdit editor = ShowEditor(form, new WeekDaysBehavior());
                Drop(editor);
                WeekBar bar = editor.PopUpManager.ChildControl.Controls.OfType<WeekBar>().Single();
                WeekDayControl saturday = bar.Controls.OfType<WeekDayControl>().Single(d => d.Value == WeekDays.Saturday);
                Invoke(saturday, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Invoke(saturday, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                editor.HideDropControl();
                Assert.Equal(WeekDays.Saturday, editor.Value);
                Assert.Equal("Sat", editor.Text);
            }
        }

        [Fact]
        public void AComboEditLeavesTheClientAreaOfItsFormAsItIs()
        {
            // The editor hooks its form's window procedure for its pop-ups; the form keeps the
            // client area a form of its size has.
            using (Form plain = new Form())
            using (Form form = new Form())
            {
                plain.Show();
                ShowEditor(form, new DropDownListBehavior());
                Assert.Equal(plain.ClientSize, form.ClientSize);
            }
        }

        // The value editor of 005's group edit widens for its hint, which marks cells holding
        // differing values, and narrows again when the hint goes.
        [Fact]
        public void TheValueEditorWidensForItsHint()
        {
            using (Form form = new Form())
            {
                ValueEditorBase editor = new ValueEditorBase();
                form.Controls.Add(editor);
                form.Show();
                editor.SetHintVisible(true);
                int wide = editor.Width;
                editor.SetHintVisible(false);
                Assert.True(wide > editor.Width);
            }
        }

        [Fact]
        public void BehavioursParseAndFormatTheirValues()
        {
            using (Form form = new Form())
            {
                ComboEdit days = ShowEditor(form, new WeekDaysBehavior());
                Type(days, "sat, mon-fri");
                Assert.Equal(WeekDays.Work | WeekDays.Saturday, days.Value);
                Assert.Equal("Mon-Sat", days.Text);
                Type(days, "mon-wed, tue");
                Assert.True(days.ErrorField);
            }
            using (Form form = new Form())
            {
                ComboEdit hours = ShowEditor(form, new HoursBehavior());
                Type(hours, "14-18; 8-12");
                Assert.Equal("08-12,14-18", hours.Text);
                Type(hours, "25-26");
                Assert.True(hours.ErrorField);
            }
            using (Form form = new Form())
            {
                ComboEdit number = ShowEditor(form, new NumericBehavior { TypeCode = TypeCode.Decimal });
                Type(number, "1 234.5");
                Assert.Equal(1234.5m, number.Value);
            }
            using (Form form = new Form())
            {
                ComboEdit file = ShowEditor(form, new FileSelectBehavior());
                string path = Path.GetTempFileName();
                // The editor takes Windows paths; MONO_IOMAP maps them here.
                Type(file, path.Replace('/', '\\'));
                Assert.True(((FileInfo)file.Value).Exists);
                Type(file, "\\no\\such\\file.csv");
                Assert.True(file.ErrorField);
                File.Delete(path);
            }
        }
    }
}
