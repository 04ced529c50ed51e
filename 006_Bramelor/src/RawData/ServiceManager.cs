/*
 * Holds one lazily created instance that captures ten application commands from the current
 * command collection. The private constructor looks each command up once, by a name constant.
 * Callers read the commands through Instance. Each property has a private setter that only the
 * constructor uses, so the references stay the ones found at first access. Later changes to the
 * command collection are not reflected here, and a command that was absent at that moment stays as
 * the lookup returned it.
 */
using RawData.Commands;
using Bramelor.Application;

namespace RawData
{
    // ласс сделан чуточку кривым только потому,
    // что нет возможности поместить в этот проект часть кода из платформы.
    class ServiceManager
    {
        /// <summary>
        /// Null until Instance is first read, and never reset afterwards.
        /// </summary>
        private static ServiceManager _instance;

        /// <summary>
        /// Creates the instance on the first read, which is when all the command lookups run. The
        /// commands present at that moment are the ones captured for the rest of the run.
        /// </summary>
        internal static ServiceManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ServiceManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Each of these ten properties is written once, in the constructor, and only read
        /// afterwards.
        /// </summary>
        internal IApplicationCommand CurrentLoadFilledJobCommand
        {
            get;
            private set;
        }

        internal IApplicationCommand CurrentLoadEmptyJobCommand
        {
            get;
            private set;
        }
        internal IApplicationCommand CurrentSetSelectedMetersModeCommand
        {
            get;
            private set;
        }

        internal IApplicationCommand CurrentLoadAnalysisCommand
        {
            get;
            private set;
        }

        internal IApplicationCommand CurrentHaveNewTempRunCommand
        {
            get;
            private set;
        }

        internal IApplicationCommand CurrentUpdateViewModelCommand
        {
            get;
            private set;
        }
        internal IApplicationCommand CurrentShowTempRunListCommand
        {
            get;
            private set;
        }

        internal IApplicationCommand CurrentChangeMeterCommentCommand
        {
            get;
            private set;
        }

        internal IApplicationCommand CurrentCheckStatusMetersListCommand
        {
            get;
            private set;
        }
        
        internal IApplicationCommand CurrentRunsTreeContextMenuCommand
        {
            get;
            private set;
        }
        #region ctor
        /// <summary>
        /// ћногие платформенные методы устроены так, что они выдают ссылку на коллекцию,
        /// и отменить доступ к этой коллекции не так уж просто.
        /// ѕоэтому, получим ‘»ксированный CurrentLoaded комманд сразу, на старте создани€
        /// экземпл€ра ServiceManager.
        /// </summary>
        private ServiceManager()
        {
            // Every lookup goes through the static Commands of
            // ApplicationCommandsContainerExtensions with a name from CommandsConstants. The order
            // of these calls does not matter, because none of them reads another's result.
            CurrentLoadFilledJobCommand = ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.LoadFilledJob);

            CurrentLoadEmptyJobCommand = ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.LoadEmptyJob);

            CurrentSetSelectedMetersModeCommand = ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.SetSelectedMeterMode);

            CurrentLoadAnalysisCommand = ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.LoadAnalysisCommand);

            CurrentHaveNewTempRunCommand =ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.HaveNewTempRunCommand);

            CurrentUpdateViewModelCommand = ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.UpdateViewModelCommand);

            CurrentShowTempRunListCommand = ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.ShowTempRunList);

            CurrentChangeMeterCommentCommand = ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.ChangeMeterCommenCommand);

            CurrentCheckStatusMetersListCommand = ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.CheckStatusMetersListCommand);

            CurrentRunsTreeContextMenuCommand = ApplicationCommandsContainerExtensions
                .Commands.GetCurrentApplicationCommand(CommandsConstants.RunsTreeContextMenu);
        }
        #endregion
    }
}
