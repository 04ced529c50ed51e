/*
 * Starts a Windows Forms message loop on its own STA thread and answers service lookups from a
 * shared typed service container. Run creates the container and starts the thread. ThreadRun then
 * installs an error dialog, registers the settings and the Excel manager, and runs the loop until
 * the application exits. The Excel manager receives this object at construction. When the loop's
 * thread exits, the Excel manager is disposed, and when the application exits, the settings
 * container is disposed.
 */
namespace Bramelor.Interconnect.Demo
{
  #region Usings

  using System.Reflection;
  using System.Threading;
  using System.Windows.Forms;

  using Bramelor.Application;
  using Bramelor.Application.Settings;
  using Bramelor.Starter;

  #endregion

  [Obfuscation(ApplyToMembers = true, Exclude = true)]
  internal class ImportRatesApplication : ITypedServiceProvider, System.IServiceProvider
  {
    #region Private fields

    private ITypedServiceContainer _serviceContainer;

    #endregion

    [Obfuscation(Exclude = true)]
    public Thread Run()
    {
      // The container exists before the thread starts, so InstallSubsystems can register into it;
      // calls to GetService before Run find no container.
      _serviceContainer = new TypedServiceContainer();
      var thread = new Thread(ThreadRun)
      {
        Name = "Bramelor Rate Processing Kit Launcher main thread",
      };

      // The apartment state must be set before Start, because OleRequired and the Forms message
      // loop need an STA thread.
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      return thread;
    }

    #region Instantiate application here

    [Obfuscation(Exclude = false)]
    private void ThreadRun()
    {
      //
      // Prepare dialog.
      //
      System.Windows.Forms.Application.ThreadException += (sender, e) =>
      {
        // Shown for exceptions that go unhandled on this UI thread; only the Exit button ends the
        // application, and any other result lets the loop continue.
        var dialogArgs = new MessageBoxEventArgs(ModalLevel.Modal,
                                                 MessageBoxIcon.Hand,
                                                 DialogButtons.Exit,
                                                 "Error - Bramelor Rate Processing Kit",
                                                 "Service failed or MS Excel document doesn’t respond",
                                                 "Please copy error details and contact your system administrator. Press Exit to exit service",
                                                 null,
                                                 e.Exception.GetTechnicalInfo());

        DialogPushedButton result = MessageBoxDialog.ShowModal(dialogArgs);
        if (result == DialogPushedButton.Exit)
          System.Windows.Forms.Application.Exit();
      };
      System.Windows.Forms.Application.EnableVisualStyles();
      System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

      // Runs before the loop starts, so the ThreadExit handler can later find IExcelManager in the
      // container.
      InstallSubsystems();
      System.Windows.Forms.Application.OleRequired();

      var applicationContext = new ApplicationContext();
      applicationContext.ThreadExit += (sender, e) => GetService<IExcelManager>().Dispose();

      System.Windows.Forms.Application.Run(applicationContext);
    }

    #endregion

    #region Subsystems Installation

    [Obfuscation(Exclude = false)]
    private void InstallSubsystems()
    {
      ISettingsEntries settings;
      var container = new SettingsContainer("Bramelor Ltd",
                                            "Bramelor Rate Processing Kit",
                                            string.Empty,
                                            GetType().FullName,
                                            System.Environment.UserName);
      // Disposes the settings store once the application exits, after its entries have been used.
      System.Windows.Forms.Application.ApplicationExit += (x, y) => container.Dispose();
      settings = container;
      _serviceContainer.AddService<ISettingsEntries>(settings);

      //
      // Initialize default login info
      //
      ((ISettingsEntries)settings["LoginInfo"]).InitSubsettings("ApplicationId", "Bramelor Rate Processing Kit");
      ((ISettingsEntries)settings["LoginInfo"]).InitSubsettings("User", System.Environment.UserName);

      _serviceContainer.AddService<IExcelManager>(new ExcelManager(this));
    }

    #endregion
    #region ITypedServiceProvider Members

    public TService GetService<TService>() where TService : class
    {
      // Yields null when no service is registered for that type or the object is not a TService.
      return GetService(typeof(TService)) as TService;
    }

    public object GetService(System.Type serviceType)
    {
      // Delegates through the container's IServiceProvider implementation.
      return ((System.IServiceProvider)_serviceContainer).GetService(serviceType);
    }

    #endregion
  }
}
