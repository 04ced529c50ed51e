/*
 * A node in a command tree with a parent, children and one command; it can be cloned and
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Bramelor.Application
{
    public interface ICommandsNode : ICloneable, ISerializable
    {
        ICommandsNode Parent { get; set; }
        IList<ICommandsNode> Childs { get; }
        IApplicationCommand Command { get; }
    }
}
