using System.Drawing;
using System.Windows.Forms;

namespace DataTransportKonfiguration
{
    /// <summary>Shown at start while another copy of the wizard runs: OK waits for it, Cancel stops this start.</summary>
    public class WizardWait : Form
    {
        public WizardWait()
        {
            Text = "DataTransport konfiguration";
            ClientSize = new Size(420, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;

            var label = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(396, 50),
                Text = "Opsætningen kører allerede i et andet vindue. Vælg OK for at vente til den er færdig, eller Annuller for at afbryde."
            };
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 75), Size = new Size(75, 25) };
            var buttonCancel = new Button { Text = "Annuller", DialogResult = DialogResult.Cancel, Location = new Point(333, 75), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { label, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }
    }
}
