using System.Collections.Generic;
using System.ComponentModel;

namespace Bramelor.Data
{
    /// <summary>
    /// Passed to StoredObject.BeforeDelete with the parameters of the deletion; setting Cancel
    /// stops it.
    /// </summary>
    public class DeleteEventArgs : CancelEventArgs
    {
        private readonly Dictionary<string, object> _crudParams;

        public DeleteEventArgs(Dictionary<string, object> crudParams)
        {
            _crudParams = crudParams;
        }

        public Dictionary<string, object> CRUDParams
        {
            get { return _crudParams; }
        }
    }
}
