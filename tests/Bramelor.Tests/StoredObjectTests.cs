using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using BLToolkit.Mapping;
using Bramelor.Application;
using Bramelor.Data;
using Xunit;

namespace Bramelor.Tests
{
    // A small stored object over a table of the test's own: a note with a key, a text and a
    // version, saved through the procedures of the package stored_notes as StoredObjectAccessor
    // names them (Create_Note, Load_Note, Insert_Note, ..., and Load for a list).
    public abstract class Note : StoredObject<Note, NoteAccessor>
    {
        [PrimaryKey, MapField("ID")]
        public abstract int Id { get; set; }

        [MapField("TEXT")]
        public abstract string Text { get; set; }

        [VersionField, MapField("VERSION")]
        public abstract int? RowVersion { get; set; }
    }

    public abstract class NoteAccessor : StoredObjectAccessor<Note, NoteAccessor>
    {
        protected NoteAccessor()
        {
            PackageName = "stored_notes";
        }

        public abstract Note Create();
        public abstract Note Load([ParamName("p_id")] int id);
        public abstract List<Note> Load([ParamName("p_text")] string textStart);
        public abstract Note Insert([ParamName("p_id")] int id, [ParamName("p_text")] string text);
        public abstract Note Update([ParamName("p_id")] int id, [ParamName("p_text")] string text);
        public abstract void Delete([ParamName("p_id")] int id);
        public abstract int? Lock([ParamName("p_id")] int id);

        protected override Note PerformCreating(Dictionary<string, object> addParams) { return Create(); }
        protected override Note PerformLoading(object[] key, Dictionary<string, object> addParams) { return Load((int)key[0]); }
        protected override List<Note> PerformLoadingList(Dictionary<string, object> parameters) { return Load((string)parameters["text"]); }
        // The procedures give the row back as stored, with its new version.
        protected override void PerformInserting(Note obj, Dictionary<string, object> addParams) { Map.ObjectToObject(Insert(obj.Id, obj.Text), obj); }
        protected override void PerformUpdating(Note obj, Dictionary<string, object> addParams) { Map.ObjectToObject(Update(obj.Id, obj.Text), obj); }
        protected override void PerformDeleting(Note obj, Dictionary<string, object> addParams) { Delete(obj.Id); }
        protected override IComparable PerformLocking(Note obj, Dictionary<string, object> addParams) { return Lock(obj.Id); }
    }

    public class StoredObjectTests : IDisposable
    {
        private readonly string _text = "note " + Guid.NewGuid().ToString("N");

        static StoredObjectTests()
        {
            TestDatabase.Initialize();
            TestDatabase.Execute(@"
CREATE TABLE IF NOT EXISTS selnetec.stored_notes (id integer PRIMARY KEY, text varchar(100), version integer NOT NULL);
CREATE SEQUENCE IF NOT EXISTS selnetec.stored_notes_seq;
CREATE SCHEMA IF NOT EXISTS stored_notes;
CREATE OR REPLACE FUNCTION stored_notes.create_note() RETURNS TABLE (id integer, text varchar, version integer)
LANGUAGE sql AS $$ SELECT CAST(nextval('selnetec.stored_notes_seq') AS integer), CAST(NULL AS varchar), CAST(NULL AS integer) $$;
CREATE OR REPLACE FUNCTION stored_notes.load_note(p_id integer) RETURNS SETOF selnetec.stored_notes
LANGUAGE sql AS $$ SELECT * FROM selnetec.stored_notes n WHERE n.id = p_id $$;
CREATE OR REPLACE FUNCTION stored_notes.load(p_text varchar) RETURNS SETOF selnetec.stored_notes
LANGUAGE sql AS $$ SELECT * FROM selnetec.stored_notes n WHERE n.text LIKE p_text || '%' ORDER BY n.id $$;
CREATE OR REPLACE FUNCTION stored_notes.insert_note(p_id integer, p_text varchar) RETURNS SETOF selnetec.stored_notes
LANGUAGE sql AS $$ INSERT INTO selnetec.stored_notes (id, text, version) VALUES (p_id, p_text, 1) RETURNING * $$;
CREATE OR REPLACE FUNCTION stored_notes.update_note(p_id integer, p_text varchar) RETURNS SETOF selnetec.stored_notes
LANGUAGE sql AS $$ UPDATE selnetec.stored_notes n SET text = p_text, version = n.version + 1 WHERE n.id = p_id RETURNING n.* $$;
CREATE OR REPLACE FUNCTION stored_notes.delete_note(p_id integer) RETURNS void
LANGUAGE sql AS $$ DELETE FROM selnetec.stored_notes n WHERE n.id = p_id $$;
CREATE OR REPLACE FUNCTION stored_notes.lock_note(p_id integer) RETURNS integer
LANGUAGE sql AS $$ SELECT n.version FROM selnetec.stored_notes n WHERE n.id = p_id FOR UPDATE $$;");
        }

        public void Dispose()
        {
            TestDatabase.Execute("delete from selnetec.stored_notes where text like :p0", _text + "%");
        }

        // A new note, saved: its first edit opens the transaction, EndEdit inserts and commits.
        private Note Save(DataContext context, string text)
        {
            Note note = NoteAccessor.Create(context);
            note.Text = text;
            note.EndEdit();
            return note;
        }

        [Fact]
        public void SavedObjectIsLoadedAloneAndInAListAsOneInstancePerContext()
        {
            Note saved = Save(DataContext.CreateInstance(), _text + " one");
            Save(DataContext.CreateInstance(), _text + " two");
            Assert.Equal(1, saved.RowVersion);
            Assert.False(saved.IsNew);

            DataContext context = DataContext.CreateInstance();
            Note loaded = NoteAccessor.Load(context, saved.Id);
            var list = new StoredList<Note, NoteAccessor>();
            list.Load(context, new Dictionary<string, object> { { "text", _text } });

            Assert.Equal(_text + " one", loaded.Text);
            Assert.Equal(new[] { _text + " one", _text + " two" }, list.Select(n => n.Text));
            Assert.Same(loaded, list[0]);
            // Loaded again with the same parameters, the list holds the same objects once.
            list.Load();
            Assert.Equal(2, list.Count);
            Assert.Same(loaded, list[0]);
            Assert.Same(loaded, NoteAccessor.Load(context, saved.Id));
        }

        // Create and Load with no manager given close the connection they open for the call.
        [Fact]
        public void CreateAndLoadCloseTheConnectionTheyOpen()
        {
            int id = Save(DataContext.CreateInstance(), _text).Id;
            var connections = new List<IDbConnection>();
            EventHandler<CRUDOperatoionEventArgs<Note>> take = (sender, e) => connections.Add(((NoteAccessor)sender).DbManager.Connection);
            NoteAccessor.BeforeCRUDOperation += take;
            try
            {
                NoteAccessor.Create(DataContext.CreateInstance());
                NoteAccessor.Load(DataContext.CreateInstance(), id);
            }
            finally
            {
                NoteAccessor.BeforeCRUDOperation -= take;
            }

            Assert.Equal(new[] { ConnectionState.Closed, ConnectionState.Closed }, connections.Select(c => c.State).ToArray());
        }

        // Rows of a table committed through the accessor's update: an unchanged row is passed
        // over and the edited one is saved.
        [Fact]
        public void CommitRowsPassesOverUnchangedRowsAndSavesTheEditedOnes()
        {
            int id = Save(DataContext.CreateInstance(), _text).Id;
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("TEXT", typeof(string));
            table.Rows.Add(0, _text + " unchanged");
            table.Rows.Add(id, _text);
            table.AcceptChanges();
            table.Rows[1]["TEXT"] = _text + " edited";

            DataWorker.CommitRows(table.Select(), null, DataAccessor.CreateInstance<NoteAccessor>(), null, "Update", null, null,
                new Dictionary<string, string> { { "id", "ID" }, { "text", "TEXT" } }, null);

            Assert.Equal(_text + " edited", NoteAccessor.Load(DataContext.CreateInstance(), id).Text);
        }

        [Fact]
        public void EditIsSavedWithANewVersion()
        {
            int id = Save(DataContext.CreateInstance(), _text).Id;
            Note note = NoteAccessor.Load(DataContext.CreateInstance(), id);

            note.Text = _text + " edited";
            Assert.True(note.IsInEditing);
            note.EndEdit();

            Note reloaded = NoteAccessor.Load(DataContext.CreateInstance(), id);
            Assert.False(note.IsInEditing);
            Assert.Equal(new object[] { _text + " edited", 2 }, new object[] { reloaded.Text, reloaded.RowVersion });
        }

        [Fact]
        public void SaveOfAnObjectChangedElsewhereSinceItWasLoadedIsRefused()
        {
            int id = Save(DataContext.CreateInstance(), _text).Id;
            Note mine = NoteAccessor.Load(DataContext.CreateInstance(), id);
            Note theirs = NoteAccessor.Load(DataContext.CreateInstance(), id);
            theirs.Text = _text + " theirs";
            theirs.EndEdit();

            mine.Text = _text + " mine";
            Assert.Throws<StoredObjectOperationException>(() => mine.EndEdit());
            mine.CancelEdit();

            Assert.False(mine.IsInEditing);
            Assert.Equal(_text + " theirs", NoteAccessor.Load(DataContext.CreateInstance(), id).Text);
        }

        [Fact]
        public void DeleteRemovesTheObjectUnlessAHandlerCancelsIt()
        {
            int id = Save(DataContext.CreateInstance(), _text).Id;
            Note note = NoteAccessor.Load(DataContext.CreateInstance(), id);

            EventHandler<DeleteEventArgs> cancel = (sender, e) => e.Cancel = true;
            note.BeforeDelete += cancel;
            Assert.Throws<DeleteIsCanceledException>(() => note.Delete());
            note.BeforeDelete -= cancel;
            Assert.Equal(_text, NoteAccessor.Load(DataContext.CreateInstance(), id).Text);

            note.Delete();
            Assert.True(note.IsEmpty);
            CRUDException error = Assert.Throws<CRUDException>(() => NoteAccessor.Load(DataContext.CreateInstance(), id));
            Assert.IsType<NoDataFoundException>(error.InnerException);
        }
    }
}
