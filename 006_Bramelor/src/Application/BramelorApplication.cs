/*
 * Boots the application from an untyped starter object. It checks the user, points storage
 * settings at the given connection string and opens one connection as a check. It then registers a
 * settings container plus command and UI services, and starts a separate STA thread that runs the
 * Windows Forms message loop on the main window. The class is also the service provider handed to
 * the factory, resolving requests through the one container filled during startup. On that UI
 * thread an unhandled-exception dialog and a COM message filter are installed before
 * Application.Run.
 */
using BLToolkit.Data;
using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Bramelor.Application.Settings;
using Bramelor.Data;
using Bramelor.Excel;
using Bramelor.Starter;

namespace Bramelor.Application
{
    internal class BramelorApplication : ITypedServiceProvider
    {
        /// <summary>
        /// Filled by InstallSubsystems on the calling thread and read later by GetService from the
        /// UI thread; it stays null until Run creates it.
        /// </summary>
        private ITypedServiceContainer _serviceContainer;
        /// <summary>
        /// Static, so all instances share one notice thread; a new COM retry notice starts only
        /// when no earlier one is running.
        /// </summary>
        private static Thread _threadWaitCom = null;

        public void Run(object notifier)
        {
            Run(new StarterUINotifierWrapper(notifier));
        }

        /// <summary>
        /// Order matters: the container must exist before InstallSubsystems adds to it, and the UI
        /// thread starts only after every service is registered, because ThreadRun asks for
        /// IUIControl at once.
        /// </summary>
        private void Run(StarterUINotifierWrapper notifier)
        {
            _serviceContainer = new TypedServiceContainer();

            notifier.SetProgressText("Initializing user interface");
            notifier.SetProgressText("Preparing main window");

            InstallSubsystems(notifier);
            
            notifier.SetProgressText("Starting...");

            Thread thread = new Thread(ThreadRun);
            thread.Name = "Bramelor application main thread";
            // Windows Forms and COM message filter registration both need a single-threaded
            // apartment on this thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void InstallSubsystems(StarterUINotifierWrapper notifier)
        {
            if (string.IsNullOrEmpty(notifier.User))
                throw new Exception("User not specified.");

            StorageSettings.Initialize(notifier.ConnectionString, "SELNETEC");

            DbManager dbManager = new DbManager();
            // Opening here makes a bad connection string fail during startup; the using block
            // closes the connection straight away.
            using (System.Data.IDbConnection conn = dbManager.Connection)
            {
                if (conn.State != System.Data.ConnectionState.Open)
                    conn.Open();
            }

            SettingsContainer container = new SettingsContainer("Bramelor Ltd", notifier.ApplicationName, "", GetType().FullName, notifier.User);
            // The settings container lives until the message loop exits, not until Run returns.
            System.Windows.Forms.Application.ApplicationExit += (x, y) => container.Dispose();

            ISettingsEntries entries = container;
            // Registered under the interface type, so lookups must ask for ISettingsEntries; the
            // LoginInfo entries below are then seeded with the starter's values.
            _serviceContainer.AddService<ISettingsEntries>(entries);

            ((ISettingsEntries)entries["LoginInfo"]).InitSubsettings("ApplicationId", notifier.ApplicationName);
            ((ISettingsEntries)entries["LoginInfo"]).InitSubsettings("User", notifier.User);
            ((ISettingsEntries)entries["LoginInfo"]).InitSubsettings("ConnectionString", notifier.ConnectionString);

            var factory = new BrameLorFactory();
            factory.InitializeBLT();
            // The factory gets this instance as its service provider for the command root and the
            // UI control.
            _serviceContainer.AddService<ICommandsNode>(factory.CreateRootCommandsNode(this));
            _serviceContainer.AddService<IUIControl>(factory.CreateUIControl(this));
        }

        private void ThreadRun()
        {
            // Unhandled UI-thread exceptions show the unwrapped message, the inner-message list
            // and the full technical dump; choosing Exit ends the message loop, Continue keeps it
            // running.
            System.Windows.Forms.Application.ThreadException += (sender, e) =>
            {
                var arg = new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Hand, DialogButtons.ContinueExit,
                    "Unhandled exception", e.Exception.GetExceptionMessage(), e.Exception.GetExceptionExtendedMessage(false),
                    null, e.Exception.GetTechnicalInfo());
                DialogPushedButton btn = MessageBoxDialog.ShowModal(arg);
                if (btn == DialogPushedButton.Exit)
                {
                    System.Windows.Forms.Application.Exit();
                }
            };

            RegisterComMessageFilter();

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(GetService<IUIControl>().MainWindow);
        }

        public TService GetService<TService>() where TService : class
        {
            // Null when the service is absent or its instance does not cast to TService.
            TService result = GetService(typeof(TService)) as TService;
            return result;
        }

        public object GetService(Type serviceType)
        {
            return ((IServiceProvider)_serviceContainer).GetService(serviceType);
        }

        private void RegisterComMessageFilter()
        {
            // A session-scope flag set to true that every retry callback reads, so switching it
            // off at run time makes the handler return early.
            GetService<ISettingsEntries>().InitSubsettings("ComMessageFilter", SettingsScope.Session, true);
            
            CComMessageFilter mf = new CComMessageFilter();
            mf.RetryRejectedCallEvent += (sender, args) =>
            {
                if (!GetService<ISettingsEntries>()["ComMessageFilter"].GetValue<bool>())
                    return;
                
                // Only RetryLater rejections are taken; TickCount 2000 asks COM to retry the call
                // after 2000 ms.
                if (!args.IsHandled && args.RejectType == enServerCall.RetryLater)
                {
                    args.IsHandled = true;
                    args.TickCount = 2000;
                    // The notice runs on its own thread so its modal box does not block the COM
                    // call being retried.
                    if (_threadWaitCom == null || _threadWaitCom.ThreadState != System.Threading.ThreadState.Running)
                    {
                        _threadWaitCom = new Thread( ()=>
                            {
                                var mea = new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Hand, DialogButtons.Close, "COM message filter.",
                                    "RetryRejectedCall. wait 2 seconds and try again.", null, null, null);
                                var result = MessageBoxDialog.ShowModal(mea);
                            });
                        _threadWaitCom.Start();
                        Debug.WriteLine("RetryRejectedCall. wait 2 seconds and try again.");
                    }
                }
            };
            if (mf.Register())
            {
                Debug.WriteLine("The MessageFilter instance registered successfully.");
            }
            else
            {
                // A failed registration ends ThreadRun before the message loop starts.
                throw new Exception("Error registering MessageFilter instance.");
            }
        }
    }
}
