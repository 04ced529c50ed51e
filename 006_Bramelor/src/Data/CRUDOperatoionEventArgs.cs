/*
 * Carries the stored object, the caller's extra parameters and the operation kind to handlers of a
 * before-operation event. Because it is a CancelEventArgs, a handler can set Cancel to stop the
 * operation.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Bramelor.Data
{
    public class CRUDOperatoionEventArgs<TStoredObject>
        : CancelEventArgs
        where TStoredObject : StoredObject
    {
        private readonly Dictionary<string, object> _additionalParams;
        private readonly TStoredObject _obj;
        private readonly CRUDOperation _operation;
        
        /// <summary>
        /// Object is null for Create because nothing exists yet, and the parameter dictionary may
        /// also be null.
        /// </summary>
        public CRUDOperatoionEventArgs(TStoredObject obj, Dictionary<string, object> additionalParams, CRUDOperation operation)
        {
            _additionalParams = additionalParams;
            _obj = obj;
            _operation = operation;
        }

        public Dictionary<string, object> AdditionalOperationParams
        {
            get { return _additionalParams; }
        }

        public TStoredObject Object
        {
            get { return _obj; }
        }

        public CRUDOperation CRUDOperation
        {
            get { return _operation; }
        }
    }
}
