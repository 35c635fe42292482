using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DataTransportKonfiguration.DialogForm;
using SetupUtil;
using SetupUtil.DialogForm;
using SetupUtil.Settings;

namespace DataTransportKonfiguration
{
    /// <summary>
    /// The wizard's window. It shows one step at a time, in order, with Back and Next buttons that
    /// the shown step enables, and collects the steps' status texts in textBoxInfo.
    /// </summary>
    public class SetupDialog : Form
    {
        private readonly BaseDialog[] steps;
        private readonly Panel panelSteps;
        private readonly TextBox textBoxInfo;
        private readonly Button buttonBack;
        private readonly Button buttonNext;
        private readonly Button buttonClose;
        private int current;

        public SetupDialog()
        {
            var state = new Hashtable();
            var stateEntity = new StateEntity();
            var sqlLoopupTable = new Hashtable();
            SetupSettings.Load(state, stateEntity, sqlLoopupTable);

            Text = "DataTransport konfiguration";
            ClientSize = new Size(1010, 760);
            StartPosition = FormStartPosition.CenterScreen;

            panelSteps = new Panel { Location = new Point(5, 5), Size = new Size(1000, 600) };
            textBoxInfo = new TextBox { Name = "textBoxInfo", Location = new Point(5, 610), Size = new Size(1000, 110), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            buttonBack = new Button { Name = "buttonBack", Text = "< &Tilbage", Location = new Point(750, 728), Size = new Size(80, 25), Enabled = false };
            buttonNext = new Button { Name = "buttonNext", Text = "&Næste >", Location = new Point(835, 728), Size = new Size(80, 25), Enabled = false };
            buttonClose = new Button { Name = "buttonClose", Text = "&Luk", Location = new Point(925, 728), Size = new Size(80, 25), Enabled = false };
            buttonBack.Click += (s, e) => Show(current - 1, DialogDirection.Backward);
            buttonNext.Click += (s, e) => Show(current + 1, DialogDirection.Forward);
            buttonClose.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { panelSteps, textBoxInfo, buttonBack, buttonNext, buttonClose });

            steps = new BaseDialog[] { new WelcomeDialog(), new DatabaseDialog(), new VaelgDatasaet(), new VerifyDialog(), new InstallDialog() };
            foreach (var step in steps)
            {
                var owner = step;
                step.State = state;
                step.StateEntity = stateEntity;
                step.SQLLoopupTable = sqlLoopupTable;
                step.Visible = false;
                step.NextChanged += enabled => { if (owner == steps[current]) buttonNext.Enabled = enabled && current < steps.Length - 1; };
                step.LastChanged += enabled => { if (owner == steps[current]) buttonBack.Enabled = enabled && current > 0; };
                step.StatusUpdated += text => textBoxInfo.AppendText(text + Environment.NewLine);
                step.CloseProgramChanged += enabled => buttonClose.Enabled = enabled;
                panelSteps.Controls.Add(step);
            }

            current = 0;
            steps[0].Visible = true;
            Load += (s, e) => steps[0].Reload(DialogDirection.Forward);
        }

        /// <summary>Shows the step at index and reloads it; Next starts off until the step enables it.</summary>
        private void Show(int index, DialogDirection direction)
        {
            steps[current].Visible = false;
            current = index;
            buttonNext.Enabled = false;
            buttonBack.Enabled = current > 0;
            steps[current].Visible = true;
            steps[current].Reload(direction);
        }
    }
}
