/*
 * Keeps an on/off switch for starting the profiler automatically, flipped each time the command
 * runs. The Image and Caption setters ignore the value passed in and pick an image and text from
 * the switch, so assigning any value refreshes them; PerformExecute relies on this after flipping
 * the switch.
 */
using System.ComponentModel;
using System.Drawing;
using Bramelor.Application;

namespace Bramelor.UI
{
    public class ActivateAutoStartProfilerCommand : ApplicationCommand<ITypedServiceProvider>
    {
        public ActivateAutoStartProfilerCommand(ITypedServiceProvider receiver)
            : base(receiver)
        {
            // The Caption setter discards this text, and with the flag still false it stores "Auto
            // start profiler off".
            this.Caption = "Auto start profiler";
            _enableAutoStartPtofiler = false;
        }
        protected override void PerformExecute()
        {
            _enableAutoStartPtofiler = !_enableAutoStartPtofiler;
            // Assigning null only triggers the overridden setters, which recompute image and
            // caption from the new flag state.
            Image = null;
            Caption = null;
            OnPropertyChanged(new PropertyChangedEventArgs("EnableAutoStartProfiler"));
        }
        private bool _enableAutoStartPtofiler;
        public bool EnableAutoStartProfiler
        {
            get { return _enableAutoStartPtofiler; }
        }
        public override Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = _enableAutoStartPtofiler ? Properties.Resources.Apply : Properties.Resources.Cancel;
            }
        }
        public override string Caption
        {
            get
            {
                return base.Caption;
            }
            set
            {
                base.Caption = _enableAutoStartPtofiler ? "Auto start profiler on" : "Auto start profiler off";
            }
        }
    }
}
