namespace Bramelor.UI.Grid
{
	using System;
	using System.Windows.Forms;
	using Bramelor.Application;

	public abstract class BramelorGridCommand : ApplicationCommand<ITypedServiceProvider>
	{
		
		#region Fields
		
		/// <summary>
		/// Закрепить кнопку команды в панели инструментов грида.
		/// </summary>
		private bool showInGridToolbar;
		
		/// <summary>
		/// Определяет внешний вид кнопки, прибитой к панели инструментов грида.
		/// </summary>
		private ToolBarButtonsStyles toolBarButtonsStyle;
		
		#endregion

		#region Constructor
		
		protected BramelorGridCommand(ITypedServiceProvider receiver) : base(receiver)
		{
			// A new grid command starts with no keyboard shortcut until one is assigned.
			Shortcut = Shortcut.None;
		}
		#endregion

		#region Properties
		
		public ToolBarButtonsStyles ToolBarButtonsStyle
		{
			get => toolBarButtonsStyle;
			set
			{
				toolBarButtonsStyle = value;
				OnPropertyChanged(ToolBarStylePropertyName);
			}
		}
		
		internal static string ToolBarStylePropertyName
		{
			get => "ToolBarButtonsStyle";
		}
		
		public ButtonBase ToolBarButton { get; set; }
		
		/// <summary>
		/// Nothing shown raises this event; ShowInGridToolbar changes are reported only via
		/// PropertyChanged.
		/// </summary>
		internal event EventHandler ShowInGridToolbarValueChanged;
		
		/// <summary>
		/// Закрепить кнопку команды в панели инструментов грида.
		/// </summary>
		public bool ShowInGridToolbar
		{
			get => showInGridToolbar;
			set
			{
				showInGridToolbar = value;
				OnPropertyChanged(ShowInGridToolbarPropertyName);
			}
		}

		internal static string ShowInGridToolbarPropertyName
		{
			get => "ShowInGridToolbar";
		}

		public CheckState CommandState
		{
			// Only a check or pushed toolbar button has a real state; otherwise Indeterminate is
			// reported. A stored Indeterminate is turned into Unchecked, and the getter writes
			// that back to the field without raising CommandStateChanged.
			get => ShowInGridToolbar && this.ToolBarButtonsStyle != ToolBarButtonsStyles.Button ? commandState == CheckState.Indeterminate ? commandState = CheckState.Unchecked : commandState : CheckState.Indeterminate;
			set
			{
				// CommandStateChanged is raised on every assignment, even when the state is
				// unchanged, and never through PropertyChanged.
				commandState = value;
				if (CommandStateChanged != null)
					CommandStateChanged(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Null when the receiver is not a BramelorGrid.
		/// </summary>
		public virtual BramelorGrid Context => _receiver as BramelorGrid;
		
		internal event EventHandler CommandStateChanged;
		
		public Shortcut Shortcut { get; set; }
		
		private CheckState commandState;
		#endregion

		#region Internal types
		public enum ToolBarButtonsStyles
		{
			Button = 0,
			CheckBox = 1,
			PushedButton = 2,

			// The check button with a small image.
			SmallCheck = CheckBox,
			// The check button with its image and caption.
			Both = CheckBox,
			// The check button with its caption, and the button that stays pushed.
			TextCheckBox = CheckBox,
			ToggleButton = PushedButton
		}
		#endregion
	}
}
