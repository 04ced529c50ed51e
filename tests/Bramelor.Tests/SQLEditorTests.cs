using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BLToolkit.Data;
using Bramelor.UI;
using ICSharpCode.TextEditor;
using Oracle.DataAccess.Client;
using Xunit;

namespace Bramelor.Tests
{
    // Developer Tools > SQL Editor: the editor runs the statement under the caret on its own command
    // path (a connection handed over through StartNewConnection, as its tree does; the rows read on
    // a worker thread into its grid) and hands the database's error to the window thread's exception
    // handler (the main program's error dialog), not out of the message loop.
    public class SQLEditorTests
    {
        static SQLEditorTests()
        {
            TestDatabase.Initialize();
        }

        // Types the text, presses F5 and waits until the editor takes input again and its timer has
        // had a tick to hand on a stored error.
        private static Exception Run(SQLEditorControl editor, string text)
        {
            TextEditorControl textEditor = (TextEditorControl)editor.Controls.Find("texteditorQuery", true).Single();
            textEditor.Text = text;
            Exception error = null;
            ThreadExceptionEventHandler handler = (sender, e) => error = e.Exception;
            System.Windows.Forms.Application.ThreadException += handler;
            try
            {
                editor.StartOperation();
                DateTime deadline = DateTime.Now.AddSeconds(30), settled = DateTime.MaxValue;
                while (DateTime.Now < deadline && DateTime.Now < settled)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (textEditor.Enabled && settled == DateTime.MaxValue)
                        settled = DateTime.Now.AddMilliseconds(300);
                    Thread.Sleep(5);
                }
            }
            finally
            {
                System.Windows.Forms.Application.ThreadException -= handler;
            }
            Assert.True(textEditor.Enabled, "the statement did not end");
            return error;
        }

        [Fact]
        public void EditorShowsTheRowsOfASelectAndTheDatabaseErrorOfABadStatement()
        {
            using (DbManager db = new DbManager())
            using (Form form = new Form())
            {
                SQLEditorControl editor = new SQLEditorControl { Dock = DockStyle.Fill };
                editor.StartNewConnection += (sender, e) =>
                {
                    e.Tag = db;
                    e.OperationConnection = db.Connection;
                };
                form.Controls.Add(editor);
                form.Show();
                DataGridView grid = (DataGridView)editor.Controls.Find("dataGridView1", true).Single();
                BindingSource result = (BindingSource)grid.DataSource;

                Assert.Null(Run(editor, "-- columns of the menu groups\nselect column_name, data_type from all_tab_columns\n" +
                    "where owner = 'SELNETEC' and table_name = 'WNB_COMMAND_GROUPS' order by column_id\n\nselect 1 from sys.dual"));
                Assert.Equal(new[] { "CODE", "NAME", "PARENT_CODE" }, result.List.Cast<DataRowView>().Select(r => r[0]));
                Assert.Equal(new[] { "column_name", "data_type" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

                OracleException error = Assert.IsType<OracleException>(Run(editor, "select * from no_such_table"));
                Assert.Equal(942, error.Number);
                Assert.Empty(result.List);
            }
        }
    }
}
