/*
 * Welcome step of a setup wizard: the user enters a login and a data folder, and the dialog checks
 * the web service reached through HentDataLeveringServiceAgent, then asks it for the list of data
 * set groups. Login runs PingWebservice, then CheckProgramVersion, then HentDataSaetInformation,
 * each only after the one before succeeded, and always ends with CheckAndUpdateNextButtonStatus.
 * The Next button is turned on only when the list has been fetched and is non-empty. State is
 * shared with other steps through StateEntity and the inherited State table: credentials, folder,
 * connection flag, fetched list and the ErKildeDataListeHentet flag. Progress and errors go to the
 * console and to the host through OnStatusUpdated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Windows.Forms;
using SetupUtil;
using SetupUtil.DialogForm;
using SetupUtil.Util;
using static SetupUtil.Util.ConsoleUtil;
using System.Reflection;
using System.Diagnostics;
using static SetupUtil.Util.ExtDataUtil;
using SetupUtil.Data;
using SetupUtil.ServiceReferenceDataTransportService;

namespace DataTransportKonfiguration.DialogForm
{
    public class WelcomeDialog : BaseDialog
    {
        /// <summary>
        /// Container released in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;

        private Panel panelTestWebservice;
        private LinkLabel linkLabelWebserviceUrl;
        private Label label1;
        private Label labelWebserviceStatus;
        private Button buttonTestWebservcie;
        private Button buttonTestUrl;
        private Panel panel2;
        private Button buttonCredentials;
        private Label label2;
        private TextBox textBoxBrugernavn;
        private TextBox textBoxPassword;
        private Label labelPassword;
        private Label label3;
        private Label labelEksisterendeDatabseStatus;
        private CheckBox checkBoxEksisterendeDatabase;
        private Label label5;
        private Label label4;
        private Panel panelAngivNyDatabase;
        private GroupBox groupBoxInstall;
        private TextBox textBoxDataInstallationsfolder;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button buttonChooseInstallationFolder;
        private Label labelStatusDatasaet;
        private Label label6;
        private Label labelVersion;

        /// <summary>
        /// Hides the connection test panel, shows the configured version and leaves the
        /// existing-database choice off.
        /// </summary>
        public WelcomeDialog()
        {
            InitializeComponent();

            panelTestWebservice.Visible = false;

            // If the Version key is missing, Get returns null and string.Format turns it into an
            // empty label.
            var configVersion = System.Configuration.ConfigurationManager.AppSettings.Get("Version");
            labelVersion.Text = string.Format("{0}", configVersion);

            // Checked is already false after InitializeComponent, so this raises no CheckedChanged
            // and does not touch StateEntity.IsExistingInstallDatabase.
            checkBoxEksisterendeDatabase.Checked = false;
        }

        /// <summary>
        /// Absolute URI text of the endpoint from HentWebServiceEndpoint; in this class it only
        /// feeds the status line in Reload.
        /// </summary>
        private string GetEndpointAddress()
        {
            var endpointAddress = HentWebServiceEndpoint();
            return endpointAddress.Address.Uri.AbsoluteUri;
        }

        /// <summary>
        /// Re-evaluates Next first, then copies credentials and folder from StateEntity into the
        /// text boxes; setting the folder text raises TextChanged, which writes the same value back
        /// to StateEntity.
        /// </summary>
        public override void Reload(DialogDirection direction)
        {
            bool buttonAutoTrigger;
            CheckAndUpdateNextButtonStatus(out buttonAutoTrigger);

            var configVersion = System.Configuration.ConfigurationManager.AppSettings.Get("Version");
            labelVersion.Text = string.Format("{0}", configVersion);

            textBoxBrugernavn.Text = StateEntity.ServerBrugernavn;
            textBoxPassword.Text = StateEntity.ServerPassword;
            textBoxDataInstallationsfolder.Text = StateEntity.SelectedFolderBase;

            // The endpoint line is posted until a successful login ping has set
            // IsServerConnectionEstablished to true.
            if ((StateEntity.IsServerConnectionEstablished == null) || (StateEntity.IsServerConnectionEstablished.Value == false))
            {
                var status = "WebserviceUrl: '" + GetEndpointAddress() + "'";
                OnStatusUpdated(new EventArgs(), status);
            }

            // For a non-empty password and this exact user name, PerformClick runs
            // buttonCredentials_Click as if Login had been pressed.
            if (!string.IsNullOrEmpty(textBoxPassword.Text) && (textBoxBrugernavn.Text == "test_user9"))
            {
                this.buttonCredentials.PerformClick();
                return;
            }

        }

        /// <summary>
        /// Next is enabled only when all hold: the dialog has a Parent, State has the
        /// "SqlServerList" key, a folder is chosen, the list was fetched and it has at least one
        /// group. Example: folder set, list fetched with 2 groups gives OnNext true, hidden label
        /// and autoPressButton true; fetched with 0 groups gives OnNext false and a red message.
        /// </summary>
        public void CheckAndUpdateNextButtonStatus(out bool autoPressButton)
        {
            autoPressButton = false;
            PrintStateHashTable(MethodBase.GetCurrentMethod(), false);

            // If any of the three preconditions fails, Next is turned off and the data set label
            // hidden, whatever the fetch state.
            if ((this.Parent != null) &&
                this.State.ContainsKey("SqlServerList") &&
                !string.IsNullOrEmpty(StateEntity.SelectedFolderBase))
            {
                if (StateEntity.ErKildeDataListeHentet)
                {

                    if (StateEntity.DataSaetGruppeList.Any() == true)
                    {
                        OnNext(new EventArgs(), true);
                        labelStatusDatasaet.Visible = false;
                        autoPressButton = true;
                    }
                    else
                    {
                        OnNext(new EventArgs(), false);
                        labelStatusDatasaet.Text = "Det valgte login har ingen datasæt!";
                        labelStatusDatasaet.ForeColor = Color.Red;
                        labelStatusDatasaet.Visible = true;
                    }

                }
                else
                {
                    // Not fetched, or the fetch failed: a black note, unlike the red text used for
                    // an empty list.
                    Console.WriteLine("KildeData er ikke hentet...");
                    labelStatusDatasaet.Text = "Datasæt er ikke hentet.";
                    labelStatusDatasaet.ForeColor = Color.Black;
                    labelStatusDatasaet.Visible = true;
                    OnNext(new EventArgs(), false);
                }
            }
            else
            {
                OnNext(new EventArgs(), false);
                labelStatusDatasaet.Visible = false;
            }
        }

        private void WelcomeDialog_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void buttonPingWebservcie_Click(object sender, EventArgs e)
        {
            this.PingWebservice();
        }

        /// <summary>
        /// Shows "Ping..." in blue, calls the agent and returns its answer; any exception counts as
        /// failure, and the label ends green on success or red with the failure text.
        /// </summary>
        private bool PingWebservice()
        {
            var agent = HentDataLeveringServiceAgent();

            OnStatusUpdated(new EventArgs(), string.Format("Ping..."));
            labelWebserviceStatus.Text = "Ping...";
            labelWebserviceStatus.ForeColor = Color.Blue;

            bool ok;
            string statusString = string.Empty;

            try
            {
                ok = agent.PingWebservice();
            }
            catch (MessageSecurityException fault)
            {
                Console.WriteLine("Fejl ved ping af service (fejl i brugernavn/password?): {0}.", fault);
                statusString = "Status: Forbindelse fejlet. Det tyder på en fejl i brugernavn/password. Se detaljer i loggen.";
                OnStatusUpdated(new EventArgs(), string.Format("Ping fejlede! {0}.", fault.Message));
                ok = false;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Fejl ved ping af service: {0}.", ex);
                statusString = "Status: Forbindelse fejlet. Se detaljer i loggen.";
                OnStatusUpdated(new EventArgs(), string.Format("Ping fejlede! {0}.", ex.Message));
                ok = false;
            }

            if (ok == true)
            {
                labelWebserviceStatus.Text = "Status: Forbindelse ok!";
                labelWebserviceStatus.ForeColor = Color.Green;
                OnStatusUpdated(new EventArgs(), string.Format("Ping ok!"));
            }
            else
            {
                labelWebserviceStatus.Text = statusString;
                labelWebserviceStatus.ForeColor = Color.Red;
                OnStatusUpdated(new EventArgs(), string.Format("Ping fejlede!"));
            }

            return ok;

        }

        /// <summary>
        /// Process.Start hands the label text to the shell, which opens it with the default handler
        /// for that kind of address.
        /// </summary>
        private void linkLabelWebserviceUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Send the URL to the operating system.
            System.Diagnostics.Process.Start(linkLabelWebserviceUrl.Text);
        }

        /// <summary>
        /// Plain HTTP GET to a fixed local address, reporting the result only through the console
        /// and status updates.
        /// </summary>
        private void buttonTestUrl_Click(object sender, EventArgs e)
        {
            HttpWebResponse response = null;

            var url = "http://localhost/wcf/test/DataLeveringService/DataLeveringService.svc";

            try
            {
                OnStatusUpdated(new EventArgs(), string.Format("Test url {0}.", url));

                var request = (HttpWebRequest)WebRequest.Create(url);
                response = (HttpWebResponse)request.GetResponse();

                Console.WriteLine("StatusCode: {0}", response.StatusCode);

                // GetResponse throws WebException for error statuses such as 404 or 500, so those
                // end in the catch block, not here.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Console.WriteLine("{0} Available", url);
                    OnStatusUpdated(new EventArgs(), string.Format("url ok."));
                }
                else
                {
                    // Reached for other non-error codes, for example 204.
                    Console.WriteLine("{0} Returned, but with status: {1}", url, response.StatusDescription);
                    OnStatusUpdated(new EventArgs(), string.Format("{0} Returned, but with status: {1}", url, response.StatusDescription));
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} unavailable: {1}", url, ex.Message);
                OnStatusUpdated(new EventArgs(), string.Format("{0} unavailable: {1}", url, ex.Message));

                // Response is non-null here only when the exception came after GetResponse
                // returned.
                if (response != null)
                {
                    Console.WriteLine("StatusCode: {0}", response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Login: stores the trimmed user name and the password as typed, then pings, checks the
        /// version and fetches the data sets in that order.
        /// </summary>
        private void buttonCredentials_Click(object sender, EventArgs e)
        {
            StateEntity.ServerBrugernavn = textBoxBrugernavn.Text.Trim();
            textBoxBrugernavn.Text = StateEntity.ServerBrugernavn; 
            StateEntity.ServerPassword = textBoxPassword.Text;
            // Cleared first so that a failed ping or a rejected version leaves Next off instead of
            // keeping an earlier login's list.
            StateEntity.ErKildeDataListeHentet = false;

            DataSaetGruppe[] dataSource;

            var ping = this.PingWebservice();

            // Hidden before the steps that may show it again.
            labelStatusDatasaet.Visible = false;

            if (ping == true)
            {
                // Set after the ping alone, before the version check.
                StateEntity.IsServerConnectionEstablished = true;

                if (this.CheckProgramVersion())
                {
                    // After a service error HentDataSaetInformation returns an empty list and leaves
                    // ErKildeDataListeHentet false, which CheckAndUpdateNextButtonStatus below shows.
                    dataSource = this.HentDataSaetInformation();
                    // Stored even when empty, replacing any list from an earlier login.
                    StateEntity.DataSaetGruppeList = dataSource;

                    if (StateEntity.DataSaetGruppeList.Any() == false)
                    {
                        labelStatusDatasaet.Text = "Der er ingen tilgængelige datasæt.";
                        labelStatusDatasaet.ForeColor = Color.Red;
                        labelStatusDatasaet.Visible = true;
                    }

                    if (StateEntity.IsDebugMode == true)
                    {
                        StateEntity.PrintDataSaet();
                    }
                }
                else 
                {
                    var statusTekst = string.Format("Programversion '{0}' er ikke den seneste. Hent ny!", StateEntity.ProgramVersion);

                    labelStatusDatasaet.Text = statusTekst;
                    labelStatusDatasaet.ForeColor = Color.Red;
                    labelStatusDatasaet.Visible = true;
                }
                
            }
            // Runs on every path, including a failed ping, so Next reflects the state just set.
            bool buttonAutoTrigger;
            CheckAndUpdateNextButtonStatus(out buttonAutoTrigger);

        }

        /// <summary>
        /// Sends ProgramVersion and DatabaseGUID to the service, which returns a verdict and a
        /// message through the out parameter; an exception counts as a rejected version.
        /// </summary>
        private bool CheckProgramVersion()
        {
            var agent = HentDataLeveringServiceAgent();

            OnStatusUpdated(new EventArgs(), string.Format("Tjekker programversion..."));

            bool ok;
            string statusString = string.Empty;

            try
            {
                // If the call throws, statusString keeps its empty start value, so the later
                // message line shows empty quotes.
                ok = agent.CheckProgramVersion(StateEntity.ProgramVersion, StateEntity.DatabaseGUID, out statusString);
            }
            catch (Exception ex)
            {
                OnStatusUpdated(new EventArgs(), string.Format("Tjek af programversion fejlede! {0}.", ex.Message));
                ok = false;
            }

            if (ok == true)
            {
                OnStatusUpdated(new EventArgs(), string.Format("Programversion '{0}' er ok!", StateEntity.ProgramVersion));
            }
            else
            {
                var tilføjTekst = string.Format("Programversion '{0}' er ikke den seneste. Hent ny version!.", StateEntity.ProgramVersion);
                var statusTekst = string.Format("Programversion besked: '{0}'.", statusString);

                Console.WriteLine(tilføjTekst);
                Console.WriteLine(statusTekst);

                OnStatusUpdated(new EventArgs(), tilføjTekst);
                OnStatusUpdated(new EventArgs(), statusTekst);
                // Replaces the green result that PingWebservice has just shown, since login calls
                // this right after a successful ping.
                labelWebserviceStatus.ForeColor = Color.Red;
                labelWebserviceStatus.Text = tilføjTekst;
            }

            return ok;

        }

        /// <summary>
        /// Maps the check box straight onto StateEntity.IsExistingInstallDatabase: checked means
        /// existing database, unchecked means new.
        /// </summary>
        private void checkBoxEksisterendeDatabase_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEksisterendeDatabase.Checked == true)
            {

                labelEksisterendeDatabseStatus.Text = "Du har valgt: Konfigurer eksisterende database";
                StateEntity.IsExistingInstallDatabase = true;

            }
            else
            {

                labelEksisterendeDatabseStatus.Text = "Du har valgt: Konfigurer ny database";
                StateEntity.IsExistingInstallDatabase = false;

            }

        }

        private void textBox1_OnEnter(object sender, EventArgs e)
        {
        }

        private void textBoxInstallationsfolder_TextChanged(object sender, EventArgs e)
        {
            // Only the state is updated on each keystroke; Next is re-evaluated by the folder
            // button, login or Reload.
            StateEntity.SelectedFolderBase = textBoxDataInstallationsfolder.Text;
        }

        /// <summary>
        /// The dialog result is not checked: on Cancel SelectedPath keeps the preset text, so the
        /// folder stays as it was and Next is re-evaluated anyway.
        /// </summary>
        private void buttonChooseInstallationFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = textBoxDataInstallationsfolder.Text;

            if (!string.IsNullOrEmpty(textBoxDataInstallationsfolder.Text))
            {
                folderBrowserDialog1.SelectedPath = textBoxDataInstallationsfolder.Text;
            }

            folderBrowserDialog1.ShowDialog();

            textBoxDataInstallationsfolder.Text = folderBrowserDialog1.SelectedPath;
            StateEntity.SelectedFolderBase = folderBrowserDialog1.SelectedPath;

            bool ok;
            CheckAndUpdateNextButtonStatus(out ok);

        }

        /// <summary>
        /// Sets ErKildeDataListeHentet to true only after the service call returns. Errors are
        /// reported and give an empty list, and the finally block always posts the "done"
        /// status, even on failure.
        /// </summary>
        private DataSaetGruppe[] HentDataSaetInformation()
        {
            // Reset before the try so that a throw from HentDataLeveringServiceAgent, before the
            // service call, also leaves it false.
            StateEntity.ErKildeDataListeHentet = false;

            try
            {
                OnStatusUpdated(new EventArgs(), string.Format("Henter HentKildeDataList"));

                var agent = HentDataLeveringServiceAgent();

                // Queries by the trimmed user name saved by buttonCredentials_Click.
                var returnValue = agent.HentKildeDataList(StateEntity.ServerBrugernavn);

                StateEntity.ErKildeDataListeHentet = true;

                return returnValue;

            }
            catch (Exception ex)
            {
                StateEntity.ErKildeDataListeHentet = false;
                var tekst = string.Format("HentKildeDataList der opstod en fejl ved kald af service: '{0}'.", ex.Message);
                OnStatusUpdated(new EventArgs(), tekst);
                Console.WriteLine(tekst);
                // An empty array, not null, so callers can call Any() on the result.
                return new DataSaetGruppe[0];
            }
            finally
            {
                OnStatusUpdated(new EventArgs(), string.Format("HentKildeDataList done!"));
            }
        }

        /// <summary>
        /// Releases components only when called from Dispose, not from a finalizer, and always
        /// passes on to the base class.
        /// </summary>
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
        /// Builds and places the controls and wires their events; layout is suspended during setup
        /// and resumed at the end so the controls are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTestWebservice = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonTestUrl = new System.Windows.Forms.Button();
            this.linkLabelWebserviceUrl = new System.Windows.Forms.LinkLabel();
            this.buttonTestWebservcie = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelWebserviceStatus = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelStatusDatasaet = new System.Windows.Forms.Label();
            this.groupBoxInstall = new System.Windows.Forms.GroupBox();
            this.buttonChooseInstallationFolder = new System.Windows.Forms.Button();
            this.textBoxDataInstallationsfolder = new System.Windows.Forms.TextBox();
            this.panelAngivNyDatabase = new System.Windows.Forms.Panel();
            this.checkBoxEksisterendeDatabase = new System.Windows.Forms.CheckBox();
            this.labelEksisterendeDatabseStatus = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxBrugernavn = new System.Windows.Forms.TextBox();
            this.buttonCredentials = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label6 = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.errProvider).BeginInit();
            this.panelTestWebservice.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBoxInstall.SuspendLayout();
            this.panelAngivNyDatabase.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTestWebservice
            // 
            this.panelTestWebservice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelTestWebservice.Controls.Add(this.label3);
            this.panelTestWebservice.Controls.Add(this.buttonTestUrl);
            this.panelTestWebservice.Controls.Add(this.linkLabelWebserviceUrl);
            this.panelTestWebservice.Controls.Add(this.buttonTestWebservcie);
            this.panelTestWebservice.Controls.Add(this.label1);
            this.panelTestWebservice.Location = new System.Drawing.Point(46, 464);
            this.panelTestWebservice.Name = "panelTestWebservice";
            this.panelTestWebservice.Size = new System.Drawing.Size(741, 119);
            this.panelTestWebservice.TabIndex = 19;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Test af forbindelser";
            // 
            // buttonTestUrl
            // 
            this.buttonTestUrl.Location = new System.Drawing.Point(28, 88);
            this.buttonTestUrl.Name = "buttonTestUrl";
            this.buttonTestUrl.Size = new System.Drawing.Size(75, 23);
            this.buttonTestUrl.TabIndex = 4;
            this.buttonTestUrl.Text = "Test &url";
            this.buttonTestUrl.UseVisualStyleBackColor = true;
            this.buttonTestUrl.Click += new System.EventHandler(this.buttonTestUrl_Click);
            // 
            // linkLabelWebserviceUrl
            // 
            this.linkLabelWebserviceUrl.AutoSize = true;
            this.linkLabelWebserviceUrl.LinkArea = new System.Windows.Forms.LinkArea(0, 100);
            this.linkLabelWebserviceUrl.Location = new System.Drawing.Point(28, 40);
            this.linkLabelWebserviceUrl.Name = "linkLabelWebserviceUrl";
            this.linkLabelWebserviceUrl.Size = new System.Drawing.Size(123, 17);
            this.linkLabelWebserviceUrl.TabIndex = 1;
            this.linkLabelWebserviceUrl.TabStop = true;
            this.linkLabelWebserviceUrl.Text = "linkLabelWebserviceUrl";
            this.linkLabelWebserviceUrl.UseCompatibleTextRendering = true;
            this.linkLabelWebserviceUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebserviceUrl_LinkClicked);
            // 
            // buttonTestWebservcie
            // 
            this.buttonTestWebservcie.Location = new System.Drawing.Point(28, 58);
            this.buttonTestWebservcie.Name = "buttonTestWebservcie";
            this.buttonTestWebservcie.Size = new System.Drawing.Size(122, 23);
            this.buttonTestWebservcie.TabIndex = 2;
            this.buttonTestWebservcie.Text = "&Ping webservice";
            this.buttonTestWebservcie.UseVisualStyleBackColor = true;
            this.buttonTestWebservcie.Click += new System.EventHandler(this.buttonPingWebservcie_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Webservice url:";
            // 
            // labelWebserviceStatus
            // 
            this.labelWebserviceStatus.AutoSize = true;
            this.labelWebserviceStatus.Location = new System.Drawing.Point(278, 81);
            this.labelWebserviceStatus.Name = "labelWebserviceStatus";
            this.labelWebserviceStatus.Size = new System.Drawing.Size(131, 13);
            this.labelWebserviceStatus.TabIndex = 3;
            this.labelWebserviceStatus.Text = "Status: Service ikke testet";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.labelStatusDatasaet);
            this.panel2.Controls.Add(this.groupBoxInstall);
            this.panel2.Controls.Add(this.panelAngivNyDatabase);
            this.panel2.Controls.Add(this.labelWebserviceStatus);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.textBoxPassword);
            this.panel2.Controls.Add(this.labelPassword);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.textBoxBrugernavn);
            this.panel2.Controls.Add(this.buttonCredentials);
            this.panel2.Location = new System.Drawing.Point(46, 166);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(741, 230);
            this.panel2.TabIndex = 20;
            // 
            // labelStatusDatasaet
            // 
            this.labelStatusDatasaet.AutoSize = true;
            this.labelStatusDatasaet.Location = new System.Drawing.Point(278, 98);
            this.labelStatusDatasaet.Name = "labelStatusDatasaet";
            this.labelStatusDatasaet.Size = new System.Drawing.Size(58, 13);
            this.labelStatusDatasaet.TabIndex = 14;
            this.labelStatusDatasaet.Text = "<datasæt>";
            this.labelStatusDatasaet.Visible = false;
            // 
            // groupBoxInstall
            // 
            this.groupBoxInstall.Controls.Add(this.buttonChooseInstallationFolder);
            this.groupBoxInstall.Controls.Add(this.textBoxDataInstallationsfolder);
            this.groupBoxInstall.Location = new System.Drawing.Point(15, 129);
            this.groupBoxInstall.Name = "groupBoxInstall";
            this.groupBoxInstall.Size = new System.Drawing.Size(496, 49);
            this.groupBoxInstall.TabIndex = 13;
            this.groupBoxInstall.TabStop = false;
            this.groupBoxInstall.Text = "Angiv data bibliotek";
            // 
            // buttonChooseInstallationFolder
            // 
            this.buttonChooseInstallationFolder.Location = new System.Drawing.Point(439, 17);
            this.buttonChooseInstallationFolder.Name = "buttonChooseInstallationFolder";
            this.buttonChooseInstallationFolder.Size = new System.Drawing.Size(51, 23);
            this.buttonChooseInstallationFolder.TabIndex = 1;
            this.buttonChooseInstallationFolder.Text = "&Vælg";
            this.buttonChooseInstallationFolder.UseVisualStyleBackColor = true;
            this.buttonChooseInstallationFolder.Click += new System.EventHandler(this.buttonChooseInstallationFolder_Click);
            // 
            // textBoxDataInstallationsfolder
            // 
            this.textBoxDataInstallationsfolder.Location = new System.Drawing.Point(6, 20);
            this.textBoxDataInstallationsfolder.Name = "textBoxDataInstallationsfolder";
            this.textBoxDataInstallationsfolder.Size = new System.Drawing.Size(427, 20);
            this.textBoxDataInstallationsfolder.TabIndex = 0;
            this.textBoxDataInstallationsfolder.TextChanged += new System.EventHandler(this.textBoxInstallationsfolder_TextChanged);
            this.textBoxDataInstallationsfolder.Enter += new System.EventHandler(this.textBox1_OnEnter);
            // 
            // panelAngivNyDatabase
            // 
            this.panelAngivNyDatabase.Controls.Add(this.checkBoxEksisterendeDatabase);
            this.panelAngivNyDatabase.Controls.Add(this.labelEksisterendeDatabseStatus);
            this.panelAngivNyDatabase.Controls.Add(this.label5);
            this.panelAngivNyDatabase.Location = new System.Drawing.Point(335, 179);
            this.panelAngivNyDatabase.Name = "panelAngivNyDatabase";
            this.panelAngivNyDatabase.Size = new System.Drawing.Size(399, 44);
            this.panelAngivNyDatabase.TabIndex = 13;
            this.panelAngivNyDatabase.Visible = false;
            // 
            // checkBoxEksisterendeDatabase
            // 
            this.checkBoxEksisterendeDatabase.AutoSize = true;
            this.checkBoxEksisterendeDatabase.Location = new System.Drawing.Point(194, 2);
            this.checkBoxEksisterendeDatabase.Name = "checkBoxEksisterendeDatabase";
            this.checkBoxEksisterendeDatabase.Size = new System.Drawing.Size(134, 17);
            this.checkBoxEksisterendeDatabase.TabIndex = 11;
            this.checkBoxEksisterendeDatabase.Text = "&Eksisterende database";
            this.checkBoxEksisterendeDatabase.UseVisualStyleBackColor = true;
            this.checkBoxEksisterendeDatabase.CheckedChanged += new System.EventHandler(this.checkBoxEksisterendeDatabase_CheckedChanged);
            // 
            // labelEksisterendeDatabseStatus
            // 
            this.labelEksisterendeDatabseStatus.AutoSize = true;
            this.labelEksisterendeDatabseStatus.Location = new System.Drawing.Point(191, 22);
            this.labelEksisterendeDatabseStatus.Name = "labelEksisterendeDatabseStatus";
            this.labelEksisterendeDatabseStatus.Size = new System.Drawing.Size(180, 13);
            this.labelEksisterendeDatabseStatus.TabIndex = 12;
            this.labelEksisterendeDatabseStatus.Text = "Du har valgt: Konfigurer ny database";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(183, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Angiv ny eller eksisterende database:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Login";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(80, 78);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(136, 20);
            this.textBoxPassword.TabIndex = 7;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 81);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(53, 13);
            this.labelPassword.TabIndex = 6;
            this.labelPassword.Text = "&Password";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "&Brugernavn";
            // 
            // textBoxBrugernavn
            // 
            this.textBoxBrugernavn.Location = new System.Drawing.Point(80, 53);
            this.textBoxBrugernavn.Name = "textBoxBrugernavn";
            this.textBoxBrugernavn.Size = new System.Drawing.Size(136, 20);
            this.textBoxBrugernavn.TabIndex = 5;
            // 
            // buttonCredentials
            // 
            this.buttonCredentials.Location = new System.Drawing.Point(222, 75);
            this.buttonCredentials.Name = "buttonCredentials";
            this.buttonCredentials.Size = new System.Drawing.Size(50, 23);
            this.buttonCredentials.TabIndex = 0;
            this.buttonCredentials.Text = "&Login";
            this.buttonCredentials.UseVisualStyleBackColor = true;
            this.buttonCredentials.Click += new System.EventHandler(this.buttonCredentials_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(867, 114);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Version:";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(908, 114);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(64, 13);
            this.labelVersion.TabIndex = 22;
            this.labelVersion.Text = "0001 (1.0.0)";
            // 
            // WelcomeDialog
            // 
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelTestWebservice);
            this.Name = "WelcomeDialog";
            this.VisibleChanged += new System.EventHandler(this.WelcomeDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelTestWebservice, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.labelVersion, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.panelTestWebservice.ResumeLayout(false);
            this.panelTestWebservice.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBoxInstall.ResumeLayout(false);
            this.groupBoxInstall.PerformLayout();
            this.panelAngivNyDatabase.ResumeLayout(false);
            this.panelAngivNyDatabase.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



    }
}
