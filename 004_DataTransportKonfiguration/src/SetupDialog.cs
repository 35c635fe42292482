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
        private Panel panelSteps;
        private TextBox textBoxInfo;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonClose;
        private int current;

        public SetupDialog()
        {
            var state = new Hashtable();
            var stateEntity = new StateEntity();
            var sqlLoopupTable = new Hashtable();
            SetupSettings.Load(state, stateEntity, sqlLoopupTable);

            this.InitializeComponent();

            this.steps = new BaseDialog[] { new WelcomeDialog(), new DatabaseDialog(), new VaelgDatasaet(), new VerifyDialog(), new InstallDialog() };
            foreach (var step in this.steps)
            {
                // Each step's events reach the buttons only while that step is the one shown.
                var owner = step;
                step.State = state;
                step.StateEntity = stateEntity;
                step.SQLLoopupTable = sqlLoopupTable;
                step.Visible = false;
                step.NextChanged += enabled => { if (owner == this.steps[this.current]) this.buttonNext.Enabled = enabled && this.current < this.steps.Length - 1; };
                step.LastChanged += enabled => { if (owner == this.steps[this.current]) this.buttonBack.Enabled = enabled && this.current > 0; };
                step.StatusUpdated += text => this.textBoxInfo.AppendText(text + Environment.NewLine);
                step.CloseProgramChanged += enabled => this.buttonClose.Enabled = enabled;
                this.panelSteps.Controls.Add(step);
            }

            this.current = 0;
            this.steps[0].Visible = true;
        }

        private void SetupDialog_Load(object sender, EventArgs e)
        {
            this.steps[0].Reload(DialogDirection.Forward);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            this.ShowStep(this.current - 1, DialogDirection.Backward);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            this.ShowStep(this.current + 1, DialogDirection.Forward);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>Shows the step at index and reloads it; Next starts off until the step enables it.</summary>
        private void ShowStep(int index, DialogDirection direction)
        {
            this.steps[this.current].Visible = false;
            this.current = index;
            this.buttonNext.Enabled = false;
            this.buttonBack.Enabled = this.current > 0;
            this.steps[this.current].Visible = true;
            this.steps[this.current].Reload(direction);
        }

        private void InitializeComponent()
        {
            this.panelSteps = new Panel();
            this.textBoxInfo = new TextBox();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // panelSteps
            // 
            this.panelSteps.Location = new Point(5, 5);
            this.panelSteps.Size = new Size(1000, 600);
            // 
            // textBoxInfo
            // 
            this.textBoxInfo.Location = new Point(5, 610);
            this.textBoxInfo.Multiline = true;
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.ScrollBars = ScrollBars.Vertical;
            this.textBoxInfo.Size = new Size(1000, 110);
            // 
            // buttonBack
            // 
            this.buttonBack.Enabled = false;
            this.buttonBack.Location = new Point(750, 728);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(80, 25);
            this.buttonBack.Text = "< &Tilbage";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Enabled = false;
            this.buttonNext.Location = new Point(835, 728);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(80, 25);
            this.buttonNext.Text = "&Næste >";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Enabled = false;
            this.buttonClose.Location = new Point(925, 728);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(80, 25);
            this.buttonClose.Text = "&Luk";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // SetupDialog
            // 
            this.ClientSize = new Size(1010, 760);
            this.Controls.Add(this.panelSteps);
            this.Controls.Add(this.textBoxInfo);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonClose);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DataTransport konfiguration";
            this.Load += new System.EventHandler(this.SetupDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
