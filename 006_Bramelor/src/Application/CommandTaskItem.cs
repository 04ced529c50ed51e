/*
 * Shows a command as a task item whose Name follows the command's Caption through Windows Forms
 * data binding. For that binding the item implements IBindableComponent, with its own binding
 * context, binding collection, site and Disposed event. Disposing clears the bindings and then
 * raises Disposed. GetImage supplies the command's image at 16 by 16 pixels.
 */
using System;
using System.Windows.Forms;
using Bramelor.UI;
using System.ComponentModel;

namespace Bramelor.Application
{
    [ToolboxItem(false)]
    public class CommandTaskItem : TaskItem, IBindableComponent
    {
        BindingContext _bindingContext;
        ControlBindingsCollection _bindingCollection;
        
        ICommandsNode _commandsNode;
        public ICommandsNode CommandsNode
        {
            get { return this._commandsNode; }
        }
        
        public CommandTaskItem(ICommandsNode commandsNode)
            : base(commandsNode.Command.Caption)
        {
            this._commandsNode = commandsNode;

            // Name is bound to Caption, and the PropertyChanged handler below rereads it when any
            // property of the command changes, not only Caption.
            Binding bind = new Binding("Name", commandsNode.Command, "Caption");
            this.DataBindings.Add(bind);
            // Mono's binding follows a CaptionChanged event only, not INotifyPropertyChanged.
            if (commandsNode.Command is INotifyPropertyChanged)
                ((INotifyPropertyChanged)commandsNode.Command).PropertyChanged += delegate { bind.ReadValue(); };
        }

        public BindingContext BindingContext
        {
            get 
            {
                // The context is created lazily on first access; a context assigned through the
                // setter replaces it.
                if (this._bindingContext == null)
                    this._bindingContext = new BindingContext();
                return this._bindingContext;
            }
            set { this._bindingContext = value; }
        }

        public ControlBindingsCollection DataBindings
        {
            get 
            { 
                if(this._bindingCollection == null)
                    this._bindingCollection = new ControlBindingsCollection(this);
                return this._bindingCollection;
            }
        }

        event EventHandler disposed;
        event EventHandler System.ComponentModel.IComponent.Disposed
        {
            add { this.disposed += value; }
            remove { this.disposed -= value; }
        }

        ISite _site;
        ISite System.ComponentModel.IComponent.Site
        {
            get { return this._site; }
            set { this._site = value; }
        }

        void IDisposable.Dispose()
        {
            // The bindings are cleared before Disposed is raised, so its handlers see an item that
            // is already unbound.
            if (this._bindingCollection != null)
            {
                this._bindingCollection.Clear();
            }

            if (this.disposed != null)
                this.disposed(this, EventArgs.Empty);
        }

        public override System.Drawing.Image GetImage()
        {
            if (_commandsNode.Command.Image != null)
            {
                // Example: a 32 by 32 image is passed through ImageExtension.Resize to 16 by 16, a
                // 16 by 16 image is returned as it is, and no image gives null.
                if (_commandsNode.Command.Image.Size == new System.Drawing.Size(16, 16)) return _commandsNode.Command.Image;
                else return ImageExtension.Resize(_commandsNode.Command.Image, new System.Drawing.Size(16, 16));
            }
            else return null;
        }
    }
}
