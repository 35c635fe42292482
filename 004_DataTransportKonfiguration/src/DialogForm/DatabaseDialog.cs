/*
 * Lets the user pick a SQL Server and then either name a new database or choose an existing one,
 * saving the choice in StateEntity and State and deciding through OnNext whether the wizard may go
 * on. Reload going forward fills the server combo from State["SqlServerList"] and local instances,
 * then clicks "Anvend" and "Ny", so everything else runs from event handlers. A server change
 * stores the server name, lists that server's databases through a connection to master and
 * rechecks the new-database name. Choosing an existing database loads its LocalPath flag,
 * compatibility level and data set list, and if the flag lookup fails it drops and recreates a
 * stored procedure and reads the flag again. All SQL text comes from SQLLoopupTable, with #...#
 * placeholders replaced before it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SetupUtil.DialogForm;
using SetupUtil.Settings;
using SetupUtil.Utilities;

namespace DataTransportKonfiguration.DialogForm
{
    public partial class DatabaseDialog : BaseDialog
    {
        /// <summary>
        /// Only read by Dispose, which skips it while it is null.
        /// </summary>
        private IContainer components;
        private GroupBox groupBoxDatabaseOpsaetning;
        private GroupBox groupBox2;
        private RadioButton radioButtonEksisterende;
        private RadioButton radioButtonNy;
        private Label lblDatabase;
        private ComboBox comboBoxEksisterendeDatabase;
        private Button btnUseServer;
        private ComboBox cbxDatabaseServer;
        private DataGridView dataGridViewDatasaetEksisterende;
        private TextBox textBoxMessage;
        /// <summary>
        /// This box and groupBoxVaelgEksisterendeDatabase have the same location and size, so
        /// ShowHideDatabaseValg keeps just one of them visible.
        /// </summary>
        private GroupBox groupBoxNyDatabase;
        private TextBox textBoxDatabaseNavnNy;
        private GroupBox groupBoxVaelgEksisterendeDatabase;
        private Label label1;
        private Label labelDatabaseNavnStatus;
        private Label labelEksisterendeDbStatus;
        private Label labelCompatibilityLevel;
        private Label labelCompatibilityText;
        private TextBox textBoxFolder;

        /// <summary>
        /// InitializeDialog must come after InitializeComponent, because it sets properties on
        /// controls that InitializeComponent creates.
        /// </summary>
        public DatabaseDialog()
        {
            SourceMode = true;
            InitializeComponent();
            InitializeDialog();
        }

        /// <summary>
        /// Every database panel and the message box stay hidden until Reload picks a radio button;
        /// error text is still added to textBoxMessage while it is hidden.
        /// </summary>
        private void InitializeDialog()
        {
            ShowHideDatabaseChoices(false);
            textBoxMessage.Visible = false;
        }

        /// <summary>
        /// The button is how a server name typed into the editable combo gets applied, because
        /// typing does not raise SelectedIndexChanged.
        /// </summary>
        private void btnUseServer_Click(object sender, EventArgs e)
        {
            HandleServerChange();
        }

        /// <summary>
        /// The server name goes into StateEntity first, because GetDatabases can change the
        /// existing-database selection, and that handler reads
        /// StateEntity.InstallDatabaseServerName to load folder and data set information. The
        /// new-database name is then checked again, because a name that was free on the old server
        /// may already be in use on this one.
        /// </summary>
        private void HandleServerChange()
        {
            StateEntity.InstallDatabaseServerName = cbxDatabaseServer.Text;
            StateEntity.Print(MethodBase.GetCurrentMethod());
            GetDatabases();
            var databaseNameNew = textBoxDatabaseNavnNy.Text;
            CheckDatabaseName(databaseNameNew);
            labelCompatibilityLevel.Text = "...";
            CheckAndUpdateNextButtonStatus();
        }

        /// <summary>
        /// OnNext(false) runs first so the Next step starts off blocked; only the checks that
        /// follow can allow it.
        /// </summary>
        public override void Reload(DialogDirection direction)
        {
            StateEntity.Print(MethodBase.GetCurrentMethod());
            OnLast(EventArgs.Empty, true); // tillad at den forrige kan aktiveres, selv om komponenter på siden er invalid.
            OnNext(EventArgs.Empty, false);
            // Going forward reloads the lists and fires the server and "Ny" handlers through
            // PerformClick, so the page starts in new-database mode with a checked name.
            if (direction == DialogDirection.Forward)
            {
                LoadAndShowSqlServers();
                LoadAndAddSqlServerInstances();
                LoadAndShowDatabase();
                btnUseServer.PerformClick();
                radioButtonNy.PerformClick();
            }
            else if (direction == DialogDirection.Backward)
            {
                OnNext(EventArgs.Empty, true);
            }
        }

        /// <summary>
        /// An empty string means the lookup key is missing. ExecuteReader then throws because the
        /// command has no text, and the catch in GetExistingDataTransportDatabasesToComboBox
        /// reports it on the server combo.
        /// </summary>
        private string GetSqlForInstalledDatabases()
        {
            if (SQLLoopupTable.ContainsKey("ListDBInstalled"))
                return (string)SQLLoopupTable["ListDBInstalled"];

            return "";
        }

        /// <summary>
        /// Runs the "AllUsedDatabaseNames" query against master on the server in the combo.
        /// CheckDatabaseName calls it, so the server is queried again on every keystroke in the
        /// name box.
        /// </summary>
        private IEnumerable<string> GetAllInstalledDatabses()
        {
            SqlConnection sqlConnection = new SqlConnection(GetOleDbConnection());
            var sqlQuery = (string)SQLLoopupTable["AllUsedDatabaseNames"];
            IEnumerable<string> allDatabases = GetAllDatabases(sqlConnection, sqlQuery);
            return allDatabases;
        }

        /// <summary>
        /// Returns column 0 of each row as a string. If anything fails, it returns the rows read so
        /// far, possibly none, so CheckDatabaseName finds no name clash.
        /// </summary>
        private IEnumerable<string> GetAllDatabases(SqlConnection sqlConnection, string sqlQuery)
        {
            var databaseList = new List<string>();
            try
            {
                sqlConnection.Open();
                var sqlCommand = new SqlCommand()
                {
                    Connection = sqlConnection,
                    CommandType = CommandType.Text,
                    CommandText = sqlQuery,
                    CommandTimeout = 0
                };
                var sqlDataReader = sqlCommand.ExecuteReader();
                while (sqlDataReader.Read())
                {
                    // GetString throws on a NULL or non-string value, which ends the loop through
                    // the catch with a partly filled list.
                    databaseList.Add(sqlDataReader.GetString(0));
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.Out.Flush();
                errProvider.SetError(cbxDatabaseServer, ex.Message);
                textBoxMessage.Text += ex.Message;
            }
            finally
            {
                // Close runs only if Open succeeded. Closing the connection also closes the
                // reader, which is never disposed on its own.
                if (sqlConnection.State != ConnectionState.Closed)
                    sqlConnection.Close();
            }
            return databaseList;
        }

        /// <summary>
        /// The default instance "MSSQLSERVER" is listed under the machine name alone, and a named
        /// one as machine\instance. For example, machine PC1 with instance SQLEXPRESS gives
        /// "PC1\SQLEXPRESS". An instance is added only if IsAboveSqlServerVersion(11, name) holds
        /// and the name is not already in the list.
        /// </summary>
        private void LoadAndAddSqlServerInstances()
        {
            IEnumerable<string> instanceNames = SqlServerUtils.GetLocalSqlServerInstanceNames();
            foreach (var instanceName in instanceNames)
            {
                string localSqlServerInstanceName = Environment.MachineName +
                                                     (instanceName != "MSSQLSERVER" ? "\\" + instanceName : "");
                if (SqlServerUtils.IsAboveSqlServerVersion(11, localSqlServerInstanceName) &&
                    !cbxDatabaseServer.Items.Contains(localSqlServerInstanceName))
                {
                    cbxDatabaseServer.Items.Add(localSqlServerInstanceName);
                }
            }
        }

        /// <summary>
        /// A server saved in StateEntity wins and is set as text, so it may be a name that is not
        /// in the list. Otherwise, when nothing is selected, the entry equal to the machine name is
        /// chosen, or else index 0. Index 0 always exists, because GetSqlServers adds at least one
        /// item: Split always returns at least one element.
        /// </summary>
        private void LoadAndShowSqlServers()
        {
            GetSqlServers();

            // hvis StateEntity har en her default database, så skal denne have forrang.
            if (!string.IsNullOrEmpty(StateEntity.InstallDatabaseServerName))
            {
                cbxDatabaseServer.Text = StateEntity.InstallDatabaseServerName;
            }
            else
            {
                if (cbxDatabaseServer.SelectedIndex == -1)
                {
                    if (cbxDatabaseServer.Items.IndexOf(Environment.MachineName) > -1)
                    {
                        cbxDatabaseServer.SelectedIndex = cbxDatabaseServer.Items.IndexOf(Environment.MachineName);
                    }
                    else
                    {
                        cbxDatabaseServer.SelectedIndex = 0;
                    }
                }
            }
        }
        /// <summary>
        /// IndexOf returns -1 when the saved name is not in the list, which leaves nothing
        /// selected.
        /// </summary>
        private void LoadAndShowDatabase()
        {
            // hvis StateEntity har en her default database, så skal denne have forrang.
            if (!string.IsNullOrEmpty(StateEntity.InstallDatabaseName))
            {
                comboBoxEksisterendeDatabase.Text = StateEntity.InstallDatabaseName;
                comboBoxEksisterendeDatabase.SelectedIndex =
                        comboBoxEksisterendeDatabase.Items.IndexOf(StateEntity.InstallDatabaseName);
            }
        }
        /// <summary>
        /// State["SqlServerList"] holds '#'-separated names, and each is added once. For example,
        /// "A#B#A" adds A and B, and an empty string adds one empty entry.
        /// </summary>
        private void GetSqlServers()
        {
            string[] strArray = State["SqlServerList"].ToString().Split('#');
            foreach (var item in strArray)
            {
                if (!cbxDatabaseServer.Items.Contains(item))
                {
                    cbxDatabaseServer.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Set only in the constructor. GetDatabases reads it to decide how to preset the
        /// existing-database combo.
        /// </summary>
        private bool SourceMode { get; set; }


        /// <summary>
        /// The error on the server combo is cleared first, so only a failure from this server stays
        /// shown.
        /// </summary>
        private void GetDatabases()
        {
            errProvider.SetError(cbxDatabaseServer, "");
            SqlConnection sqlConnection = new SqlConnection(GetOleDbConnection());
            GetExistingDataTransportDatabasesToComboBox(sqlConnection);
            // Setting SelectedIndex raises SelectedIndexChanged, which loads the chosen database's
            // details. If the saved name is not on this server, IndexOf gives -1, the selection is
            // cleared and the handler returns early.
            if (comboBoxEksisterendeDatabase.Items.Count > 0)
            {
                if (SourceMode)
                {
                    if (!string.IsNullOrEmpty(StateEntity.InstallDatabaseName))
                    {
                        comboBoxEksisterendeDatabase.Text = StateEntity.InstallDatabaseName;
                        comboBoxEksisterendeDatabase.SelectedIndex = comboBoxEksisterendeDatabase.Items.IndexOf(StateEntity.InstallDatabaseName);
                    }
                    else
                        comboBoxEksisterendeDatabase.SelectedIndex = -1;
                }
                else
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(StateEntity.InstallDatabaseName))
                        {
                            comboBoxEksisterendeDatabase.Text = StateEntity.InstallDatabaseName;
                            comboBoxEksisterendeDatabase.SelectedIndex = comboBoxEksisterendeDatabase.Items.IndexOf(StateEntity.InstallDatabaseName);
                        }
                        else
                            comboBoxEksisterendeDatabase.SelectedIndex = -1;
                    }
                    catch (Exception ex)
                    {
                        comboBoxEksisterendeDatabase.SelectedIndex = -1;
                        Console.WriteLine(ex.Message);
                        Console.WriteLine(ex.StackTrace);
                    }
                }
            }
            else
            {
                if (SourceMode)
                {
                    if (!string.IsNullOrEmpty(StateEntity.InstallDatabaseName))
                    {
                        comboBoxEksisterendeDatabase.Text = StateEntity.InstallDatabaseName;
                        comboBoxEksisterendeDatabase.SelectedIndex =
                            comboBoxEksisterendeDatabase.Items.IndexOf(StateEntity.InstallDatabaseName);
                    }
                    else
                        comboBoxEksisterendeDatabase.Text = "DSOhardcoded";
                }
            }
        }

        /// <summary>
        /// Fills the existing-database combo with column 0 of each row from the "ListDBInstalled"
        /// query, run against master on the selected server. A failure is shown on the server combo
        /// and added to the message box.
        /// </summary>
        private void GetExistingDataTransportDatabasesToComboBox(SqlConnection sqlConnection)
        {
            try
            {
                // The list is cleared before the query runs, so a server that can't be read lists
                // none of the previous server's databases.
                comboBoxEksisterendeDatabase.Items.Clear();
                sqlConnection.Open();
                SqlDataReader sqlDataReader = new SqlCommand()
                {
                    Connection = sqlConnection,
                    CommandType = CommandType.Text,
                    CommandText = GetSqlForInstalledDatabases(),
                    CommandTimeout = 0
                }.ExecuteReader();
                while (sqlDataReader.Read())
                {
                    comboBoxEksisterendeDatabase.Items.Add(sqlDataReader.GetString(0));
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.Out.Flush();
                errProvider.SetError(cbxDatabaseServer, ex.Message);
                textBoxMessage.Text += ex.Message;
            }
            finally
            {
                if (sqlConnection.State != ConnectionState.Closed)
                    sqlConnection.Close();
            }
        }

        /// <summary>
        /// Writes each entry with its index to the console. IndexOf returns the first match, so two
        /// equal names are both printed with the first one's index.
        /// </summary>
        private void PrintcomboBoxEksisterendeDatabaseItems()
        {
            Console.WriteLine("comboBoxEksisterendeDatabase.Items");
            foreach (string item in comboBoxEksisterendeDatabase.Items)
            {
                Console.WriteLine(" {0} {1} ",
                    comboBoxEksisterendeDatabase.Items.IndexOf(item),
                    item);
            }
        }

        /// <summary>
        /// Always connects to master on whatever server the combo holds right now, typed or
        /// selected. The returned string is passed to SqlConnection.
        /// </summary>
        private string GetOleDbConnection()
        {
            var serverName = cbxDatabaseServer.Text;
            return DbUseIntegrated(serverName);
        }
        private string DbUseIntegrated(string server)
        {
            // string.Replace fills every #Server# and #Database# in the "OLEDBTrustedConnection"
            // template, and #Database# is always master.
            return SQLLoopupTable["OLEDBTrustedConnection"].ToString().Replace("#Server#", server).Replace("#Database#", "master");
        }

        /// <summary>
        /// Both radio handlers fire on a switch, the one being unchecked included, and each writes
        /// IsExistingInstallDatabase the same way. Only the handler whose button is now checked
        /// updates the panels. Setting the flag also gives it a value, which
        /// CheckAndUpdateNextButtonStatus needs before it will allow Next.
        /// </summary>
        private void radioButtonNy_CheckedChanged(object sender, EventArgs e)
        {
            StateEntity.IsExistingInstallDatabase = !radioButtonNy.Checked;
            if (radioButtonNy.Checked)
            {
                ShowHideDatabaseValg(false);
                CheckDatabaseNameSaveValuesAndUpdateNextButton();
            }
        }

        private void radioButtonEksisterende_CheckedChanged(object sender, EventArgs e)
        {
            StateEntity.IsExistingInstallDatabase = radioButtonEksisterende.Checked;
            if (radioButtonEksisterende.Checked)
            {
                ShowHideDatabaseValg(true);
                // Next stays blocked until a database in the combo is selected.
                CheckAndUpdateNextButtonStatus(false);
            }
        }

        /// <summary>
        /// The new-database and existing-database boxes always swap. The grid and its status label
        /// follow the existing-database box.
        /// </summary>
        private void ShowHideDatabaseValg(bool showEksisterendeDB)
        {
            dataGridViewDatasaetEksisterende.Visible = showEksisterendeDB;
            groupBoxVaelgEksisterendeDatabase.Visible = showEksisterendeDB;
            groupBoxNyDatabase.Visible = !showEksisterendeDB;
            labelEksisterendeDbStatus.Visible = showEksisterendeDB;
        }
        private void ShowHideDatabaseChoices(bool show)
        {
            dataGridViewDatasaetEksisterende.Visible = show;
            groupBoxVaelgEksisterendeDatabase.Visible = show;
            groupBoxNyDatabase.Visible = show;
        }

        /// <summary>
        /// The status label shows server\database and the row count. For example, server PC1,
        /// database Db1 and 3 rows give "PC1\Db1. Antal poster: 3.". The mapped rows feed the grid
        /// and are kept in StateEntity.ExistingDatabaseDatasaetList.
        /// </summary>
        private void LoadDatabaseInfoForExsistingDatabase()
        {
            var installDatabaseInfo = new SetupUtil.Data.DataAccess.DataAgentDatabaseInfo(StateEntity.InstallDatabaseServerName, StateEntity.InstallDatabaseName);
            if (!string.IsNullOrEmpty(StateEntity.InstallDatabaseName))
            {
                var result = installDatabaseInfo.HentDatasaetListAsDataSaet();
                labelEksisterendeDbStatus.Text = $@"{StateEntity.InstallDatabaseServerName}\{StateEntity.InstallDatabaseName}. Antal poster: {result.Count}.";
                var datasaetUtil = new DatasaetUtil();
                var datasaetVis = datasaetUtil.MapDataSaetToDatasaetVis(result, StateEntity.DataSaetGruppeList);
                dataGridViewDatasaetEksisterende.DataSource = datasaetVis;
                UIHelper.DataGridColumsToDisplay(dataGridViewDatasaetEksisterende);
                StateEntity.ExistingDatabaseDatasaetList = datasaetVis;
            }
        }

        /// <summary>
        /// Tjekker for illegale tegn og for eksisterende databasenavne.
        /// Opdatere knappen 'Næste'
        /// </summary>
        /// <param name="installDatabaseName"></param>
        /// <returns>returnere true if OK</returns>
        private bool CheckDatabaseName(string installDatabaseName)
        {
            // The checks run cheapest first, so the server is queried only for a non-empty name
            // with accepted characters. Each failure blocks Next.
            if (string.IsNullOrEmpty(installDatabaseName))
            {
                Console.WriteLine(@"Databasenavnet må ikke være tomt! " + installDatabaseName);
                labelDatabaseNavnStatus.Text = @"Databasenavnet må ikke være tomt!";
                labelDatabaseNavnStatus.ForeColor = Color.Red;
                OnNext(new EventArgs(), false);
                return false;
            }
            if (!GenerelUtilities.IsDatabaseNameAccepted(installDatabaseName))
            {
                labelDatabaseNavnStatus.Text = @"Databasenavnet indeholder ulovlige tegn!";
                labelDatabaseNavnStatus.ForeColor = Color.Red;
                OnNext(new EventArgs(), false);
                return false;
            }
            // The comparison ignores case, so "Sales" is rejected when "SALES" already exists.
            if (GetAllInstalledDatabses().Any(x => x.Equals(installDatabaseName, StringComparison.OrdinalIgnoreCase)))
            {
                Console.WriteLine(@"Databasenavnet er allerede i brug! " + installDatabaseName);
                labelDatabaseNavnStatus.Text = @"Databasenavnet er allerede i brug!";
                labelDatabaseNavnStatus.ForeColor = Color.Red;
                OnNext(new EventArgs(), false);
                return false;
            }

            // Success does not allow Next by itself; callers pass the result on to
            // CheckAndUpdateNextButtonStatus.
            labelDatabaseNavnStatus.Text = @"Ok";
            labelDatabaseNavnStatus.ForeColor = Color.Green;
            return true;
        }

        /// <summary>Check databasenavn og gem servernavn og database. Og opdateres gemnæst-knappen.</summary>
        private void CheckDatabaseNameSaveValuesAndUpdateNextButton()
        {
            // If neither radio is checked, the method returns before the server name and
            // DatabaseUpdateOnly are saved.
            if (radioButtonEksisterende.Checked) // eksisterende database    
            {
                labelDatabaseNavnStatus.Visible = false;
                StateEntity.InstallDatabaseServerName = cbxDatabaseServer.SelectedText;
                StateEntity.InstallDatabaseName = (string)comboBoxEksisterendeDatabase.SelectedItem;
                CheckAndUpdateNextButtonStatus(false);
            }
            else if (radioButtonNy.Checked) // ny database
            {
                labelDatabaseNavnStatus.Visible = true;
                var databaseName = textBoxDatabaseNavnNy.Text;
                var isDatabaseNameOk = CheckDatabaseName(databaseName);
                // A non-empty name is saved even when it failed the check, so whether Next is
                // allowed depends on isDatabaseNameOk being passed on.
                if (!string.IsNullOrEmpty(databaseName))
                {
                    StateEntity.InstallDatabaseName = databaseName;
                }
                CheckAndUpdateNextButtonStatus(true, isDatabaseNameOk);
            }
            else
            {
                return;
            }
            StateEntity.InstallDatabaseServerName = cbxDatabaseServer.Text;
            // Saved as text: bool.ToString gives "True" or "False".
            State["DatabaseUpdateOnly"] = radioButtonEksisterende.Checked.ToString();
        }

        private void CheckAndUpdateNextButtonStatus()
        {
            if (radioButtonNy.Checked)
                CheckAndUpdateNextButtonStatus(true);
            else
                CheckAndUpdateNextButtonStatus(false);
        }
        /// <summary>
        /// For a new database, Next is allowed only when a name is saved, a radio has been chosen
        /// and the name was accepted. If any check fails, the method returns without touching Next,
        /// so blocking it is left to CheckDatabaseName. For an existing database, Next is blocked
        /// first and allowed again only once an item is selected. For example, 3 items with
        /// SelectedIndex -1 leave it blocked.
        /// </summary>
        private void CheckAndUpdateNextButtonStatus(bool newDatabase, bool isDatabaseNameAccepted = true)
        {
            PrintStateHashTable(MethodBase.GetCurrentMethod(), false);
            if (newDatabase)
            {
                if (string.IsNullOrEmpty(StateEntity.InstallDatabaseName)) return;
                if (!StateEntity.IsExistingInstallDatabase.HasValue) return;
                if (!isDatabaseNameAccepted) return;
                OnNext(new EventArgs(), true);
            }
            else
            {
                OnNext(new EventArgs(), false);
                if (comboBoxEksisterendeDatabase.Items.Count <= 0) return;
                if (comboBoxEksisterendeDatabase.SelectedIndex < 0) return;
                if (!StateEntity.IsExistingInstallDatabase.HasValue) return;
                OnNext(new EventArgs(), true);
            }
        }

        /// <summary>
        /// The string indexer returns null for a missing column, so a grid without "IsSelected"
        /// throws NullReferenceException here, and that is only logged.
        /// </summary>
        private void ShowHideColumnsInDatagridview(bool visible)
        {
            try
            {
                dataGridViewDatasaetEksisterende.Columns["IsSelected"].Visible = visible;
            }
            catch (NullReferenceException ex)
            {
                Console.WriteLine(@"Debug: Der opstod en (ikke kritisk) fejl i tilpasningen af kolonner, ({0}): {1}.", MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Every keystroke runs the full check, including a server query.
        /// </summary>
        private void textBoxDatabaseNavnNy_TextChanged(object sender, EventArgs e)
        {
            CheckDatabaseNameSaveValuesAndUpdateNextButton();
        }

        private void comboboxDatabaseExisting_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedDatabaseItem = (string)comboBoxEksisterendeDatabase.SelectedItem;
            // A cleared selection (a server without the saved database) has nothing to look up.
            if (selectedDatabaseItem == null) return;
            // This text is replaced by the row-count status once
            // LoadDatabaseInfoForExsistingDatabase finds a non-empty name.
            labelEksisterendeDbStatus.Text = "Test databaseNavnEksisterende=" + selectedDatabaseItem;
            // InstallDatabaseName must be set before the calls below, because
            // FixSP_SystemHentFlag, GetOleDbConnectionFromState and
            // LoadDatabaseInfoForExsistingDatabase read it from StateEntity.
            StateEntity.InstallDatabaseName = selectedDatabaseItem;

            var folderStr = GetSystemFolder(selectedDatabaseItem, StateEntity.InstallDatabaseServerName);
            textBoxFolder.Text = $@"System folder der anvendes:{Environment.NewLine}{folderStr}";

            var compatibilityLevelStr = GetCompatibilityLevel(selectedDatabaseItem);
            labelCompatibilityLevel.Text = compatibilityLevelStr;

            LoadDatabaseInfoForExsistingDatabase();
            dataGridViewDatasaetEksisterende.StandardTab = true; // gør så man kun kan rulle rundt mellem cellerne i tabellen.
            // This must follow the DataSource binding, because binding creates the grid's columns.
            ShowHideColumnsInDatagridview(false);

            CheckAndUpdateNextButtonStatus(false);
        }

        /// <summary>
        /// Reads the LocalPath flag. If the lookup returns a negative error number or an empty
        /// path, the procedure is dropped and recreated and the flag is read once more. That second
        /// path is returned even if it is still empty.
        /// </summary>
        private string GetSystemFolder(string database, string server)
        {
            var databaseInfo = new SetupUtil.Data.DataAccess.DataAgentDatabaseInfo(server, database);
            var sqlResult = HentLocalPathFlag(databaseInfo, out var sqlMessage, out var localPath);
            Console.WriteLine(@"Hentet system folder - (LocalPath={1}). {0} ", sqlMessage, localPath);

            // Rette op hvis der ikke er en local path. Dvs. HentSystemFlag eksisterer ikke
            if (IsSystemHentFlagMissing(sqlResult, localPath))
            {
                Console.WriteLine(@" ### System folderen blev ikke findet!!! system folder (LocalPath).");
                FixSP_SystemHentFlag(StateEntity.InstallDatabaseName);
                HentLocalPathFlag(databaseInfo, out sqlMessage, out localPath);
                Console.WriteLine(@"Hentet system folder - for anden gang! (LocalPath={1}). {0} ", sqlMessage, localPath);
            }
            return localPath;
        }

        /// <summary>
        /// Returns true when the flag lookup failed, meaning a negative error number or an empty
        /// path, which is the case that triggers the repair.
        /// </summary>
        private static bool IsSystemHentFlagMissing(int sqlResult, string localPath) => sqlResult < 0 || string.IsNullOrEmpty(localPath);

        /// <summary>
        /// Returns the error number from HentSystemFlag("LocalPath"), and hands back the path and
        /// the SQL message through out parameters.
        /// </summary>
        private static int HentLocalPathFlag(SetupUtil.Data.DataAccess.DataAgentDatabaseInfo databaseInfo, out string sqlMessage, out string localPath)
        {
            int errno;
            sqlMessage = string.Empty;
            localPath = databaseInfo.HentSystemFlag("LocalPath", out errno, out sqlMessage);
            return errno;
        }

        /// <summary>
        /// Drop runs before create, and each runs on its own connection built from State. A failed
        /// drop is only logged, so the create still runs. #DatabaseName# is filled with the given
        /// name.
        /// </summary>
        private void FixSP_SystemHentFlag(string databaseName)
        {
            string dropSystemHentFlagSQL = SQLLoopupTable["DropSystem_HentFlag"].ToString();
            dropSystemHentFlagSQL = dropSystemHentFlagSQL.Replace("#DatabaseName#", databaseName);
            Console.WriteLine(@"Udfører Drop SP: {0}. ", dropSystemHentFlagSQL);
            ExecuteSQL(dropSystemHentFlagSQL, " * * SP [System].[HentFlag] er droppet! * * ");

            string createSystemHentFlagSQL = SQLLoopupTable["CreateSystem_HentFlag"].ToString();
            createSystemHentFlagSQL = createSystemHentFlagSQL.Replace("#DatabaseName#", databaseName);
            Console.WriteLine(@"Udfører Create SP: {0}. ", createSystemHentFlagSQL);
            ExecuteSQL(createSystemHentFlagSQL, " * * SP [System].[HentFlag] er blevet opdateret! * * ");

        }

        /// <summary>
        /// Fills #DatabaseName# in the "ReadCompatibilityLevel" template and runs it against master
        /// on the combo's server.
        /// </summary>
        private string GetCompatibilityLevel(string databaseName)
        {
            string sqlTemplateReadCompatibilityLevel = SQLLoopupTable["ReadCompatibilityLevel"].ToString();
            sqlTemplateReadCompatibilityLevel = sqlTemplateReadCompatibilityLevel.Replace("#DatabaseName#", databaseName);
            return GetCompatibilityLevelSql(sqlTemplateReadCompatibilityLevel);
        }

        /// <summary>
        /// Returns the "compatibility_level" value of the last row read as text, or "" when there
        /// are no rows or an error occurs. No CommandTimeout is set, so the command uses the
        /// ADO.NET default of 30 seconds.
        /// </summary>
        private string GetCompatibilityLevelSql(string sql)
        {
            SqlConnection sqlConnection = new SqlConnection(GetOleDbConnection());
            var result = "";
            try
            {
                sqlConnection.Open();
                SqlCommand sqlCommand = new SqlCommand()
                {
                    Connection = sqlConnection,
                    CommandType = CommandType.Text,
                    CommandText = sql
                };
                SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                while (sqlDataReader.Read())
                {
                     result = sqlDataReader["compatibility_level"].ToString();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.Out.Flush();
            }
            finally
            {
                // Close does not throw on a connection that never opened.
                sqlConnection.Close();
            }
            return result;
        }

        /// <summary>
        /// Unlike GetOleDbConnection, this one targets the server and database saved in
        /// StateEntity. The trusted template is used only when State["InstallUseIntegrated"] equals
        /// "True" exactly, so "true" in lower case picks the non-trusted template with #UserID# and
        /// #Password#.
        /// </summary>
        private string GetOleDbConnectionFromState()
        {
            string connectionString;
            string sqlInstance = StateEntity.InstallDatabaseServerName;
            var userID = State["InstallUserID"].ToString();
            var password = State["InstallPassword"].ToString();
            if (State["InstallUseIntegrated"].ToString() == true.ToString())
            {
                connectionString = SQLLoopupTable["OLEDBTrustedConnection"].ToString();
                connectionString = connectionString.Replace("#Server#", sqlInstance);
                connectionString = connectionString.Replace("#Database#", StateEntity.InstallDatabaseName);
            }
            else
            {
                connectionString = SQLLoopupTable["OLEDBNonTrustedConnection"].ToString();
                connectionString = connectionString.Replace("#Server#", sqlInstance);
                connectionString = connectionString.Replace("#Database#", StateEntity.InstallDatabaseName);
                connectionString = connectionString.Replace("#UserID#", userID);
                connectionString = connectionString.Replace("#Password#", password);
            }
            return connectionString;
        }

        /// <summary>
        /// Choosing a server from the list applies it at once, as the "Anvend" button does.
        /// </summary>
        private void cbxDatabaseServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleServerChange();
        }

        /// <summary>
        /// Runs a non-query with no time limit. On success, the log message goes to the console and
        /// is added to textBoxFolder between line breaks. A failure is logged and not rethrown, so
        /// the caller carries on.
        /// </summary>
        private void ExecuteSQL(string executeSQL, string beskedTilLog)
        {
            string connectionString = GetOleDbConnectionFromState();
            SqlConnection sqlConnection = new SqlConnection(connectionString);
            try
            {
                sqlConnection.Open();
                SqlCommand sqlCommand = new SqlCommand()
                {
                    Connection = sqlConnection,
                    CommandType = CommandType.Text,
                    CommandText = executeSQL,
                    CommandTimeout = 0
                };
                sqlCommand.ExecuteNonQuery();
                var message = beskedTilLog;
                Console.WriteLine(message);
                textBoxFolder.AppendText(Environment.NewLine);
                textBoxFolder.AppendText(message);
                textBoxFolder.AppendText(Environment.NewLine);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // The connection string is parsed so that any password can be replaced with
                // asterisks before the string is printed.
                var loggedConnection = new SqlConnectionStringBuilder(connectionString);
                if (!string.IsNullOrEmpty(loggedConnection.Password))
                    loggedConnection.Password = "*****";
                Console.WriteLine("connectionString=" + loggedConnection);
                Console.WriteLine(executeSQL);
            }
            finally
            {
                if (sqlConnection.State != ConnectionState.Closed)
                    sqlConnection.Close();
            }
        }
    }
}
