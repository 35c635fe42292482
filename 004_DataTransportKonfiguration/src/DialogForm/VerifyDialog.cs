/*
 * A wizard step that shows the install database name and server in a text box. Its Godkend button
 * calls OnNext with true and OnLast with false.
 */
namespace DataTransportKonfiguration.DialogForm
{
    using SetupUtil.DialogForm;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class VerifyDialog : BaseDialog
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Button button1;
        private TextBox tbxOverview;

        public VerifyDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills the placeholders in the template, e.g. database "DT" on server "SRV01" gives
        /// "Databasen navngives DT og den installeres på server:SRV01". It then calls OnLast with
        /// true.
        /// </summary>
        public override void Reload(DialogDirection direction)
        {
            var fstring = "Databasen navngives #InstallDatabase# og den installeres på server:#InstallServer#";
            fstring = fstring.Replace("#InstallServer#", this.StateEntity.InstallDatabaseServerName);
            fstring = fstring.Replace("#InstallDatabase#", this.StateEntity.InstallDatabaseName);

            this.tbxOverview.Text = fstring;

            // Overstyr status paa knapperne
            var ea = new EventArgs();

            this.OnLast(ea, true);
        }

        /// <summary>
        /// Does nothing unless the dialog is hosted in a parent control.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.OnNext(e, true);
                this.OnLast(e, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.tbxOverview = new TextBox();
            this.button1 = new Button();
            ((ISupportInitialize)this.errProvider).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            // groupBox1
            this.groupBox1.Controls.Add(this.tbxOverview);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new Point(9, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(778, 361);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Opsætning";

            // tbxOverview
            this.tbxOverview.Location = new Point(6, 19);
            this.tbxOverview.Multiline = true;
            this.tbxOverview.Name = "tbxOverview";
            this.tbxOverview.Size = new Size(766, 307);
            this.tbxOverview.TabIndex = 1;

            // button1
            this.button1.Location = new Point(697, 332);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "&Godkend";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);

            // VerifyDialog
            this.Controls.Add(this.groupBox1);
            this.Name = "VerifyDialog";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            ((ISupportInitialize)this.errProvider).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
