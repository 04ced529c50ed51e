/*
 * Builds the add-in's service container for an Excel adapter and serves as its service provider.
 * Initialize registers the adapter, hooks a global error dialog, and then installs settings and
 * the workbook manager. It must therefore run before any GetService call. Commands arrive by type
 * name through InvokeCommand, are constructed with this instance as their provider, and fetch
 * their services from the same container.
 */
using System;
using Bramelor.Excel;
using Bramelor.Starter;

namespace Bramelor.Interconnect.Demo
{
	internal class ExcelAdapterApplication : Bramelor.Application.ITypedServiceProvider, IServiceProvider, IExcelAdapterHelper
	{
		Bramelor.Application.ITypedServiceContainer _serviceContainer;

		internal void Initialize(Bramelor.Excel.IExcelAdapter excelAdapter)
		{
			_serviceContainer = new Bramelor.Application.TypedServiceContainer();

			// The same adapter object is registered under both interfaces; if it does not
			// implement IAllowQuit, both registrations hold null.
			var allowQuit = excelAdapter as Bramelor.Excel.IAllowQuit;
			_serviceContainer.AddService<IAllowQuit>(allowQuit);
			_serviceContainer.AddService<IExcelAdapter>(allowQuit);

			// Unhandled exceptions on the Windows Forms UI thread show a modal error box instead
			// of ending the process; only the Exit choice quits the application.
			System.Windows.Forms.Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
			{
				var mbd = new Bramelor.Application.MessageBoxEventArgs(Application.ModalLevel.ApplicationModal,
				   System.Windows.Forms.MessageBoxIcon.Error, Bramelor.Application.DialogButtons.None,
				   "Error - Bramelor Rate Processing Kit", "Service failed or MS Excel document doesn’t respond",
				   "Please copy error details and contact your system administrator. Press Exit to exit service",
				   null,
				   e.Exception.GetTechnicalInfo()
				   );
				var result = Bramelor.Application.MessageBoxDialog.ShowModal(mbd);
				if (result == Application.DialogPushedButton.Custom5)//Exit button пытаемся выйти
				{
					System.Windows.Forms.Application.Exit();
				}
			};

			// Runs after IAllowQuit is registered, because InstallSubsystems resolves it to hook
			// shutdown.
			InstallSubsystems ();
			System.Windows.Forms.Application.OleRequired ();

			Bramelor.UI.Editors.BehaviorBase.GetDefaultBehavior (Bramelor.UI.Editors.ComboEditBehaviorStyle.RepositoryDateTimeUpDownCaptionEditor).CurrentCulture = WeekDaysTimeTable.RecommendCulture;
		}

		private void InstallSubsystems()
		{
			var container = new Bramelor.Application.Settings.SettingsContainer(
				"Bramelor Ltd", "Excel Adapter", "", GetType().FullName, Environment.UserName);

			var allowQuit = GetService<Bramelor.Excel.IAllowQuit>();

			// The settings container is disposed when the adapter starts shutting down.
			allowQuit.BeginShutdown += delegate(object x, EventArgs y) 
			{ 
				container.Dispose(); 
			};

			var settingsEntries = container as Bramelor.Application.Settings.ISettingsEntries;

			_serviceContainer.AddService<Bramelor.Application.Settings.ISettingsEntries>(settingsEntries);
			
			// Seeds LoginInfo with the application id and the current Windows user.
			settingsEntries["LoginInfo"].InitSubsettings("ApplicationId", "Excel Adapter");
			settingsEntries["LoginInfo"].InitSubsettings("User",Environment.UserName);

			_serviceContainer.AddService<IWorkbookManager>(new WorkbookManager(this));
		}

		public TService GetService<TService>() where TService : class
		{
			return this.GetService(typeof(TService)) as TService;
		}

		public object GetService(Type serviceType)
		{
			return _serviceContainer.GetService(serviceType);
		}

		void IExcelAdapterHelper.InvokeCommand(string assemblyQualifiedName, object[] parameters)
		{
			// An unresolved name makes the call a no-op. The type needs a public constructor
			// taking ITypedServiceProvider and an InitializeParameters method whose parameters
			// match the array, such as the single Workbook the commands in this program take.
			var commandType = Type.GetType(assemblyQualifiedName);
			if (commandType != null)
			{ 
				var ci = commandType.GetConstructor(new Type[] {typeof(Application.ITypedServiceProvider)});
				var cmd= ci.Invoke(new object[] { this }) as Bramelor.Application.ICommand;
				var ip = commandType.GetMethod("InitializeParameters");
				ip.Invoke(cmd, parameters);
				cmd.Execute();
			}
		}
   }
}
