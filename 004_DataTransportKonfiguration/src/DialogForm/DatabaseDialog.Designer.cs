using System.ComponentModel;
using System.Windows.Forms;

namespace DataTransportKonfiguration.DialogForm
{
    partial class DatabaseDialog
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxDatabaseOpsaetning = new System.Windows.Forms.GroupBox();
            this.labelEksisterendeDbStatus = new System.Windows.Forms.Label();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.groupBoxNyDatabase = new System.Windows.Forms.GroupBox();
            this.labelDatabaseNavnStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDatabaseNavnNy = new System.Windows.Forms.TextBox();
            this.groupBoxVaelgEksisterendeDatabase = new System.Windows.Forms.GroupBox();
            this.labelCompatibilityLevel = new System.Windows.Forms.Label();
            this.labelCompatibilityText = new System.Windows.Forms.Label();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.comboBoxEksisterendeDatabase = new System.Windows.Forms.ComboBox();
            this.dataGridViewDatasaetEksisterende = new System.Windows.Forms.DataGridView();
            this.btnUseServer = new System.Windows.Forms.Button();
            this.cbxDatabaseServer = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonEksisterende = new System.Windows.Forms.RadioButton();
            this.radioButtonNy = new System.Windows.Forms.RadioButton();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.groupBoxDatabaseOpsaetning.SuspendLayout();
            this.groupBoxNyDatabase.SuspendLayout();
            this.groupBoxVaelgEksisterendeDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDatasaetEksisterende)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDatabaseOpsaetning
            // 
            this.groupBoxDatabaseOpsaetning.Controls.Add(this.labelEksisterendeDbStatus);
            this.groupBoxDatabaseOpsaetning.Controls.Add(this.textBoxMessage);
            this.groupBoxDatabaseOpsaetning.Controls.Add(this.groupBoxNyDatabase);
            this.groupBoxDatabaseOpsaetning.Controls.Add(this.groupBoxVaelgEksisterendeDatabase);
            this.groupBoxDatabaseOpsaetning.Controls.Add(this.dataGridViewDatasaetEksisterende);
            this.groupBoxDatabaseOpsaetning.Controls.Add(this.btnUseServer);
            this.groupBoxDatabaseOpsaetning.Controls.Add(this.cbxDatabaseServer);
            this.groupBoxDatabaseOpsaetning.Controls.Add(this.groupBox2);
            this.groupBoxDatabaseOpsaetning.Location = new System.Drawing.Point(11, 116);
            this.groupBoxDatabaseOpsaetning.Name = "groupBoxDatabaseOpsaetning";
            this.groupBoxDatabaseOpsaetning.Size = new System.Drawing.Size(970, 500);
            this.groupBoxDatabaseOpsaetning.TabIndex = 18;
            this.groupBoxDatabaseOpsaetning.TabStop = false;
            this.groupBoxDatabaseOpsaetning.Text = "Opsætning af database";
            // 
            // labelEksisterendeDbStatus
            // 
            this.labelEksisterendeDbStatus.AutoSize = true;
            this.labelEksisterendeDbStatus.Location = new System.Drawing.Point(531, 480);
            this.labelEksisterendeDbStatus.Name = "labelEksisterendeDbStatus";
            this.labelEksisterendeDbStatus.Size = new System.Drawing.Size(16, 13);
            this.labelEksisterendeDbStatus.TabIndex = 20;
            this.labelEksisterendeDbStatus.Text = "...";
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.Location = new System.Drawing.Point(6, 409);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(458, 85);
            this.textBoxMessage.TabIndex = 19;
            this.textBoxMessage.TabStop = false;
            // 
            // groupBoxNyDatabase
            // 
            this.groupBoxNyDatabase.Controls.Add(this.labelDatabaseNavnStatus);
            this.groupBoxNyDatabase.Controls.Add(this.label1);
            this.groupBoxNyDatabase.Controls.Add(this.textBoxDatabaseNavnNy);
            this.groupBoxNyDatabase.Location = new System.Drawing.Point(191, 48);
            this.groupBoxNyDatabase.Name = "groupBoxNyDatabase";
            this.groupBoxNyDatabase.Size = new System.Drawing.Size(304, 138);
            this.groupBoxNyDatabase.TabIndex = 18;
            this.groupBoxNyDatabase.TabStop = false;
            this.groupBoxNyDatabase.Text = "Navngiv database";
            this.groupBoxNyDatabase.Visible = false;
            // 
            // labelDatabaseNavnStatus
            // 
            this.labelDatabaseNavnStatus.AutoSize = true;
            this.labelDatabaseNavnStatus.Location = new System.Drawing.Point(91, 69);
            this.labelDatabaseNavnStatus.Name = "labelDatabaseNavnStatus";
            this.labelDatabaseNavnStatus.Size = new System.Drawing.Size(170, 13);
            this.labelDatabaseNavnStatus.TabIndex = 14;
            this.labelDatabaseNavnStatus.Text = "Database navnet er allerede i brug";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "&Databasenavn:";
            // 
            // textBoxDatabaseNavnNy
            // 
            this.textBoxDatabaseNavnNy.Location = new System.Drawing.Point(89, 46);
            this.textBoxDatabaseNavnNy.Name = "textBoxDatabaseNavnNy";
            this.textBoxDatabaseNavnNy.Size = new System.Drawing.Size(209, 20);
            this.textBoxDatabaseNavnNy.TabIndex = 3;
            this.textBoxDatabaseNavnNy.TextChanged += new System.EventHandler(this.textBoxDatabaseNavnNy_TextChanged);
            // 
            // groupBoxVaelgEksisterendeDatabase
            // 
            this.groupBoxVaelgEksisterendeDatabase.Controls.Add(this.textBoxFolder);
            this.groupBoxVaelgEksisterendeDatabase.Controls.Add(this.labelCompatibilityLevel);
            this.groupBoxVaelgEksisterendeDatabase.Controls.Add(this.labelCompatibilityText);
            this.groupBoxVaelgEksisterendeDatabase.Controls.Add(this.lblDatabase);
            this.groupBoxVaelgEksisterendeDatabase.Controls.Add(this.comboBoxEksisterendeDatabase);
            this.groupBoxVaelgEksisterendeDatabase.Location = new System.Drawing.Point(191, 48);
            this.groupBoxVaelgEksisterendeDatabase.Name = "groupBoxVaelgEksisterendeDatabase";
            this.groupBoxVaelgEksisterendeDatabase.Size = new System.Drawing.Size(304, 138);
            this.groupBoxVaelgEksisterendeDatabase.TabIndex = 19;
            this.groupBoxVaelgEksisterendeDatabase.TabStop = false;
            this.groupBoxVaelgEksisterendeDatabase.Text = "Vælg eksisterende database";
            // 
            // labelCompatibilityLevel
            // 
            this.labelCompatibilityLevel.AutoSize = true;
            this.labelCompatibilityLevel.Location = new System.Drawing.Point(164, 50);
            this.labelCompatibilityLevel.Name = "labelCompatibilityLevel";
            this.labelCompatibilityLevel.Size = new System.Drawing.Size(16, 13);
            this.labelCompatibilityLevel.TabIndex = 15;
            this.labelCompatibilityLevel.Text = "...";
            // 
            // labelCompatibilityText
            // 
            this.labelCompatibilityText.AutoSize = true;
            this.labelCompatibilityText.Location = new System.Drawing.Point(65, 50);
            this.labelCompatibilityText.Name = "labelCompatibilityText";
            this.labelCompatibilityText.Size = new System.Drawing.Size(93, 13);
            this.labelCompatibilityText.TabIndex = 14;
            this.labelCompatibilityText.Text = "Compatibility level:";
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(6, 25);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(53, 13);
            this.lblDatabase.TabIndex = 12;
            this.lblDatabase.Text = "&Database";
            // 
            // comboBoxEksisterendeDatabase
            // 
            this.comboBoxEksisterendeDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEksisterendeDatabase.FormattingEnabled = true;
            this.comboBoxEksisterendeDatabase.Location = new System.Drawing.Point(65, 22);
            this.comboBoxEksisterendeDatabase.Name = "comboBoxEksisterendeDatabase";
            this.comboBoxEksisterendeDatabase.Size = new System.Drawing.Size(233, 21);
            this.comboBoxEksisterendeDatabase.TabIndex = 13;
            this.comboBoxEksisterendeDatabase.SelectedIndexChanged += new System.EventHandler(this.comboboxDatabaseExisting_SelectedIndexChanged);
            // 
            // dataGridViewDatasaetEksisterende
            // 
            this.dataGridViewDatasaetEksisterende.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewDatasaetEksisterende.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDatasaetEksisterende.Location = new System.Drawing.Point(531, 19);
            this.dataGridViewDatasaetEksisterende.Name = "dataGridViewDatasaetEksisterende";
            this.dataGridViewDatasaetEksisterende.ReadOnly = true;
            this.dataGridViewDatasaetEksisterende.RowHeadersWidth = 33;
            this.dataGridViewDatasaetEksisterende.RowTemplate.Height = 18;
            this.dataGridViewDatasaetEksisterende.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDatasaetEksisterende.Size = new System.Drawing.Size(430, 451);
            this.dataGridViewDatasaetEksisterende.StandardTab = true;
            this.dataGridViewDatasaetEksisterende.TabIndex = 17;
            this.dataGridViewDatasaetEksisterende.Visible = false;
            // 
            // btnUseServer
            // 
            this.btnUseServer.Location = new System.Drawing.Point(285, 19);
            this.btnUseServer.Name = "btnUseServer";
            this.btnUseServer.Size = new System.Drawing.Size(75, 23);
            this.btnUseServer.TabIndex = 16;
            this.btnUseServer.Text = "&Anvend";
            this.btnUseServer.UseVisualStyleBackColor = true;
            this.btnUseServer.Click += new System.EventHandler(this.btnUseServer_Click);
            // 
            // cbxDatabaseServer
            // 
            this.cbxDatabaseServer.FormattingEnabled = true;
            this.cbxDatabaseServer.Location = new System.Drawing.Point(6, 21);
            this.cbxDatabaseServer.Name = "cbxDatabaseServer";
            this.cbxDatabaseServer.Size = new System.Drawing.Size(273, 21);
            this.cbxDatabaseServer.TabIndex = 15;
            this.cbxDatabaseServer.SelectedIndexChanged += new System.EventHandler(this.cbxDatabaseServer_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonEksisterende);
            this.groupBox2.Controls.Add(this.radioButtonNy);
            this.groupBox2.Location = new System.Drawing.Point(6, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(179, 138);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Vælg nyt eller eksisterende setup";
            // 
            // radioButtonEksisterende
            // 
            this.radioButtonEksisterende.AutoSize = true;
            this.radioButtonEksisterende.Location = new System.Drawing.Point(6, 42);
            this.radioButtonEksisterende.Name = "radioButtonEksisterende";
            this.radioButtonEksisterende.Size = new System.Drawing.Size(86, 17);
            this.radioButtonEksisterende.TabIndex = 10;
            this.radioButtonEksisterende.TabStop = true;
            this.radioButtonEksisterende.Text = "&Eksisterende";
            this.radioButtonEksisterende.UseVisualStyleBackColor = true;
            this.radioButtonEksisterende.CheckedChanged += new System.EventHandler(this.radioButtonEksisterende_CheckedChanged);
            // 
            // radioButtonNy
            // 
            this.radioButtonNy.AutoSize = true;
            this.radioButtonNy.Location = new System.Drawing.Point(6, 19);
            this.radioButtonNy.Name = "radioButtonNy";
            this.radioButtonNy.Size = new System.Drawing.Size(38, 17);
            this.radioButtonNy.TabIndex = 9;
            this.radioButtonNy.TabStop = true;
            this.radioButtonNy.Text = "N&y";
            this.radioButtonNy.UseVisualStyleBackColor = true;
            this.radioButtonNy.CheckedChanged += new System.EventHandler(this.radioButtonNy_CheckedChanged);
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.Location = new System.Drawing.Point(6, 66);
            this.textBoxFolder.Multiline = true;
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.ReadOnly = true;
            this.textBoxFolder.Size = new System.Drawing.Size(292, 66);
            this.textBoxFolder.TabIndex = 18;
            // 
            // DatabaseDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDatabaseOpsaetning);
            this.Name = "DatabaseDialog";
            this.Controls.SetChildIndex(this.groupBoxDatabaseOpsaetning, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.groupBoxDatabaseOpsaetning.ResumeLayout(false);
            this.groupBoxDatabaseOpsaetning.PerformLayout();
            this.groupBoxNyDatabase.ResumeLayout(false);
            this.groupBoxNyDatabase.PerformLayout();
            this.groupBoxVaelgEksisterendeDatabase.ResumeLayout(false);
            this.groupBoxVaelgEksisterendeDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDatasaetEksisterende)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
