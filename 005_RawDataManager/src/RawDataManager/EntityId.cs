using System.Data;

namespace RawDataManager
{
    /// <summary>
    /// Names the row a message points at; the argument of a data window's "ShowResult" command.
    /// </summary>
    public sealed class EntityId : System.EventArgs
    {
        private readonly DataRow row;

        public EntityId(DataRow row)
        {
            this.row = row;
        }

        public DataRow GetRow()
        {
            return row;
        }
    }
}
