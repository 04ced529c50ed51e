/*
 * Base for commands that act on a receiver through a cancellable pipeline: Execute raises
 * BeforeExecute, stops if any handler set Cancel, otherwise runs the subclass's PerformExecute and
 * then raises AfterExecute. Caption, Visible, Enabled and Image setters raise PropertyChanged with
 * the property name so bound UI can refresh.
 */
namespace Bramelor.Application
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	/// <summary>
	/// Абстрактный класс команды.
	/// </summary>
	/// <typeparam name="TReceiver">Тип объекта - обработчика команды.</typeparam>
	public abstract class ApplicationCommand<TReceiver> : IApplicationCommand, INotifyPropertyChanged
	{
		public event EventHandler<CancelEventArgs> BeforeExecute;
		public event EventHandler<EventArgs> AfterExecute;
		
		private string _caption;
		private bool _visible;
		private bool _enabled;
		private Image _image;
		/// <summary>
		/// Receiver given to the constructor, which subclasses act on in PerformExecute.
		/// </summary>
		protected TReceiver _receiver;
		
		protected ApplicationCommand(TReceiver receiver)
		{
			_receiver = receiver;
		}
		
		protected abstract void PerformExecute();

		/// <summary>
		/// Метод, отвечающий за выполнение действия команды с параметрами.
		/// </summary>
		/// <param name="sender">Вызывающий объект.</param>
		/// <param name="args">Параметры выполнения команды.</param>
		/// <remarks>При наследовании данный метод не переопределяется. Для выполнения действия требуется перегрузить метод PerformExecute.</remarks>
		protected virtual void PerformExecute(object sender, EventArgs args)
		{
			// The default route drops sender and args; override this overload when a command needs
			// them.
			PerformExecute();
		}

		/// <summary>
		/// Выполнить команду.
		/// </summary>
		public void Execute()
		{
			// The command itself is passed as sender.
			Execute(this, EventArgs.Empty);
		}

		public void Execute(object sender, EventArgs args)
		{
			// A new CancelEventArgs starts with Cancel false, so with no BeforeExecute handlers
			// the command always runs.
			CancelEventArgs cancelArgs = new CancelEventArgs();
			if (BeforeExecute != null)
				BeforeExecute(this, cancelArgs);
			if (!cancelArgs.Cancel)
			{
				PerformExecute(sender, args);
				// Raised only when execution was not cancelled and PerformExecute returned without
				// throwing.
				if (AfterExecute != null)
					AfterExecute(this, EventArgs.Empty);
			}
		}

		public virtual string Caption
		{
			get => _caption;
			// PropertyChanged is raised even when the new value equals the old one.
			set
			{
				_caption = value;
				OnPropertyChanged("Caption");
			}
		}

		public virtual bool Visible
		{
			get => _visible;
			set
			{
				_visible = value;
				OnPropertyChanged("Visible");
			}
		}
		
		public virtual bool Enabled
		{
			get => _enabled;
			set
			{
				_enabled = value;
				OnPropertyChanged("Enabled");
			}
		}
		
		public virtual Image Image
		{
			get => _image;
			set
			{
				_image = value;
				OnPropertyChanged("Image");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}
	}
}
