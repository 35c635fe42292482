using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DataTransportKonfiguration.Tools;
using SetupUtil.Util;

namespace SetupUtil.DialogForm
{
    /// <summary>
    /// A step of the setup wizard. The host shares State, StateEntity and SQLLoopupTable with every
    /// step, and listens to the events a step raises through OnNext, OnLast, OnStatusUpdated and
    /// OnCloseProgram.
    /// </summary>
    public class BaseDialog : UserControl
    {
        protected ErrorProvider errProvider;
        private readonly Label labelOverskrift;

        public Hashtable State { get; set; }
        public StateEntity StateEntity { get; set; }
        public Hashtable SQLLoopupTable { get; set; }

        public event Action<bool> NextChanged;
        public event Action<bool> LastChanged;
        public event Action<string> StatusUpdated;
        public event Action<bool> CloseProgramChanged;

        public BaseDialog()
        {
            errProvider = new ErrorProvider(this);
            labelOverskrift = new Label
            {
                Location = new Point(9, 9),
                Size = new Size(900, 80),
                Font = new Font(FontFamily.GenericSansSerif, 16F, FontStyle.Bold),
                Text = "Opsætning af DataTransport klient"
            };
            Controls.Add(labelOverskrift);
            Size = new Size(1000, 600);
        }

        /// <summary>Called each time the step is shown, with the way the wizard moved.</summary>
        public virtual void Reload(DialogDirection direction)
        {
        }

        protected void OnNext(EventArgs e, bool enabled)
        {
            NextChanged?.Invoke(enabled);
        }

        protected void OnLast(EventArgs e, bool enabled)
        {
            LastChanged?.Invoke(enabled);
        }

        protected void OnStatusUpdated(EventArgs e, string status)
        {
            StatusUpdated?.Invoke(status);
        }

        protected void OnCloseProgram(EventArgs e, bool canClose)
        {
            CloseProgramChanged?.Invoke(canClose);
        }

        /// <summary>Writes State to the console in debug mode, or always when printAlways is set.</summary>
        protected void PrintStateHashTable(MethodBase method, bool printAlways)
        {
            if (!printAlways && !SystemHelper.IsDebugMode())
            {
                return;
            }
            ConsoleUtil.PrintOverskrift("State i " + method.DeclaringType.Name + "." + method.Name);
            foreach (DictionaryEntry entry in State)
            {
                ConsoleUtil.PrintVaerdi((string)entry.Key, (string)entry.Key == "InstallPassword" ? "*****" : entry.Value);
            }
        }
    }
}
