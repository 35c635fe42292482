/*
 * A fixed-size prompt whose buttons set its DialogResult; AcceptButton and CancelButton make Enter
 * press OK and Esc press Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DataTransportKonfiguration
{
    /// <summary>Shown at start while another copy of the wizard runs: OK waits for it, Cancel stops this start.</summary>
    public class WizardWait : Form
    {
        private Label label;
        private Button buttonOk;
        private Button buttonCancel;

        public WizardWait()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label = new Label();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Location = new Point(12, 12);
            this.label.Size = new Size(396, 50);
            this.label.Text = "Opsætningen kører allerede i et andet vindue. Vælg OK for at vente til den er færdig, eller Annuller for at afbryde.";
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(252, 75);
            this.buttonOk.Size = new Size(75, 25);
            this.buttonOk.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(333, 75);
            this.buttonCancel.Size = new Size(75, 25);
            this.buttonCancel.Text = "Annuller";
            // 
            // WizardWait
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(420, 110);
            this.Controls.Add(this.label);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DataTransport konfiguration";
            this.ResumeLayout(false);
        }
    }
}
