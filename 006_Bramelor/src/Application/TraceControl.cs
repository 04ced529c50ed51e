using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Bramelor.UI;

namespace Bramelor.Application
{
    /// <summary>
    /// The trace panel under the main window's tabs. While it is open it shows what is written to
    /// the trace listeners, the Logger's messages (e.g. every database call) among them.
    /// Developer Tools > Trace opens and closes it.
    /// </summary>
    [ToolboxItem(false)]
    public class TraceControl : UserControl
    {
        private readonly TextBox _textBox;
        private readonly TextBoxTraceListener _listener;
        private CSplitter _splitter;

        public TraceControl()
        {
            _textBox = new TextBox();
            _textBox.Multiline = true;
            _textBox.ReadOnly = true;
            _textBox.WordWrap = false;
            _textBox.ScrollBars = ScrollBars.Both;
            _textBox.Dock = DockStyle.Fill;
            Controls.Add(_textBox);

            _listener = new TextBoxTraceListener(_textBox);
        }

        public ITypedServiceProvider ServiceProvider { get; set; }

        /// <summary>
        /// The splitter between the tabs and the panel is shown and hidden with the panel.
        /// </summary>
        public void Initialize(CSplitter splitter)
        {
            _splitter = splitter;
        }

        private void Toggle()
        {
            bool show = !Parent.Visible;

            Parent.Visible = show;
            if (_splitter != null)
                _splitter.Visible = show;

            if (show)
                Trace.Listeners.Add(_listener);
            else
                Trace.Listeners.Remove(_listener);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Trace.Listeners.Remove(_listener);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Messages come from any thread; they are appended on the text box's own thread.
        /// </summary>
        private class TextBoxTraceListener : TraceListener
        {
            private readonly TextBox _textBox;

            public TextBoxTraceListener(TextBox textBox)
            {
                _textBox = textBox;
            }

            public override void Write(string message)
            {
                if (!_textBox.IsHandleCreated)
                    return;

                _textBox.BeginInvoke((Action)(() => _textBox.AppendText(message)));
            }

            public override void WriteLine(string message)
            {
                Write(message + Environment.NewLine);
            }
        }

        /// <summary>
        /// Opens the trace panel of the main window, or closes it when open.
        /// </summary>
        public class ActivateTrace : ApplicationCommand<ITypedServiceProvider>
        {
            public ActivateTrace(ITypedServiceProvider receiver)
                : base(receiver)
            {
                Caption = "Trace";
            }

            protected override void PerformExecute()
            {
                ((ApplicationMainForm)_receiver.GetService<IUIControl>().MainWindow).TraceControl.Toggle();
            }
        }
    }
}
