/*
 * Models one node of a command tree. Each node holds its parent, a list of child nodes and the
 * application command it wraps.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Bramelor.Application
{
    public class CommandsBase : ICommandsNode, ICloneable, ISerializable
    {
        /// <summary>
        /// Neither argument is checked, so a null parent or command is stored as given. The child
        /// list starts empty.
        /// </summary>
        public CommandsBase(ICommandsNode parent, IApplicationCommand command)
        {
            _parent = parent;
            _command = command;
        }
        #region ICommandsNode Members

        private ICommandsNode _parent;
        public ICommandsNode Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// Childs hands out this list itself, so adding a child here does not set that child's
        /// Parent; callers must keep both links in step.
        /// </summary>
        private List<ICommandsNode> _childs = new List<ICommandsNode>();
        public IList<ICommandsNode> Childs
        {
            get
            {
                return _childs;
            }
        }


        /// <summary>
        /// Set only by the constructor and read-only afterwards.
        /// </summary>
        private IApplicationCommand _command;
        public IApplicationCommand Command
        {
            get { return _command; }
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return null;
        }

        #endregion

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion
    }
}
