/*
 * Runs the final wizard step, which installs or updates the SQL Server database, writes the whole
 * on-screen log to the console and then asks the host to close the program. Reload picks one of
 * two paths. For a new database it copies system files, deploys a DacPac, writes system flags
 * through [System].[GemFlag] and registers the selected data sets. For an existing database it
 * runs maintenance SQL, refreshes files and flags when the stored wizard version differs, and adds
 * or removes data sets by comparing the stored list with the selected list. Every statement this
 * class runs itself goes through ExecuteSQL, which opens a fresh connection built from the
 * wizard's State entries and shares the _isSuccess latch with all callers.
 */
using SetupUtil.ConfigXml;
using SetupUtil.Data.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SetupUtil.DialogForm;
using SetupUtil.Utilities;
using InstallDacpac;
using DataTransportKonfiguration.Tools;
using SetupUtil.Data.DataAccess;
using DataLeveringsKlientMinimalCLR;

namespace DataTransportKonfiguration.DialogForm
{
    public class InstallDialog : BaseDialog
    {
        /// <summary>
        /// Failure latch shared by all SQL steps. ExecuteSQL sets it to false on the first failing
        /// statement and skips every later statement while it stays false. Only
        /// OpdaterEksisterendeDatabase sets it back to true, so within one Reload a single failure
        /// turns all following flag writes and scripts into no-ops.
        /// </summary>
        private bool _isSuccess = true;

        #region Constructor

        public InstallDialog()
        {
            InitializeComponent();
        }

       #endregion

        #region Methods

        /// <summary>
        /// Called when the wizard shows this step. Going backward only calls OnNext and OnLast with
        /// false and returns before the try block, so neither the console dump nor the close
        /// request in finally runs. Going forward takes the existing-database or new-database path.
        /// An exception from either path is caught and logged. Every forward case ends in finally.
        /// </summary>
        public override void Reload(DialogDirection direction)
        {
            OnNext(new EventArgs(), false);
            OnLast(new EventArgs(), false);

            Cursor.Current = Cursors.WaitCursor;

            if (direction == DialogDirection.Backward)
            {
                return;
            }                       

            try
            {               
                // A null IsExistingInstallDatabase counts as false, so an unset choice takes the
                // new-installation branch.
                if (StateEntity.IsExistingInstallDatabase.GetValueOrDefault())
                {                    
                    //Installation foregår mod eksisterende database 
                    //Der skal her slås databaseinfo op og udføre databaseopdatering i forhold til den valgte version.

                    DataAgentDatabaseInfo dataAgentDatabaseInfo = new DataAgentDatabaseInfo(StateEntity.InstallDatabaseServerName, StateEntity.InstallDatabaseName);

                    int logID;
                    string errorString = string.Empty;
                    // The stored DatabaseGuid flag becomes StateEntity.DatabaseGUID, which the
                    // later password writes pass to GemFlagKrypteret. If the flag text is not a
                    // GUID, Guid.Parse throws and the catch below ends the run with the failure
                    // message. The out values logID and errorString are not examined.
                    StateEntity.DatabaseGUID = Guid.Parse(dataAgentDatabaseInfo.HentSystemFlag("DatabaseGuid", out logID, out errorString));

                    OnStatusUpdated(new EventArgs(), "Eksisterende database...");                    
                    tbxStatus.AppendText(Environment.NewLine);
                    tbxStatus.AppendText($"Eksisterende database... (DatabaseGUID: '{StateEntity.DatabaseGUID}') ");

                    // Order matters here. UpdateExistingDatabase reads WizardProgramVersion before
                    // UpdateExistingDatabaseServerSkift overwrites it, so both compare the version
                    // last stored with the running program's version. GemBrugerNavnOgPassword then
                    // writes the login name and the encrypted password whether or not the versions
                    // matched.
                    UpdateExistingDatabase();
                    tbxStatus.AppendText(Environment.NewLine);
                    
                    tbxStatus.AppendText("Login oplysninger opdateret.");

                    UpdateExistingDatabaseServerSkift();
                    GemBrugerNavnOgPassword();

                    // ExecuteSQL records a failed step only in _isSuccess, so the failure is raised
                    // here for the catch below.
                    if (!_isSuccess)
                    {
                        throw new InvalidOperationException("Et SQL-trin fejlede under opdateringen af databasen. Se fejlen ovenfor.");
                    }

                }
                else
                {                    
                    //Ny installation
                    HandleInstallNewDatabase();
                }                
            }
            catch (Exception concreteEx)
            {
                // The full exception, with its stack trace, is written to the console and also to
                // the status box, so it appears twice in the console output once finally dumps
                // tbxStatus.
                Console.WriteLine("Der opstod en fejl ved installation af database. Exception detaljer: {0}.", concreteEx);
                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText("Installation af database fejlede. Send logfilen til administrator og luk programmet.");
                tbxStatus.AppendText($"Exception detaljer: {concreteEx}.");
            }
            finally
            {
                // Runs on success and on failure alike, so the console always receives the status
                // log, the summary and the host form's info box before OnCloseProgram is raised.
                // GetTextBoxInfoText catches its own errors, so this block cannot fail on a
                // missing control.
                OutputGuiTextTilLogfil(tbxStatus.Text, "Output fra GUI:");
                OutputGuiTextTilLogfil(textBoxSummery.Text, "GUI Output summery.");
                OutputGuiTextTilLogfil(GetTextBoxInfoText(), "GUI Output fra nederste tekstboks.");

                Cursor.Current = Cursors.Default;
                OnCloseProgram(new EventArgs(), true);                
            }
        }

        /// <summary>
        /// Writes the login name as plain text and the password through GemFlagKrypteret, both as
        /// updatable flags. On this path DatabaseGUID has just been read from the database's own
        /// DatabaseGuid flag.
        /// </summary>
        private void GemBrugerNavnOgPassword()
        {
            GemFlag("LoginNavn", StateEntity.ServerBrugernavn, true);
            GemFlagKrypteret("Password", StateEntity.ServerPassword, StateEntity.DatabaseGUID, true);
        }

        /// <summary>
        /// New installation: copy system files, deploy the minimal DacPac, write the system flags,
        /// run UpdateMetaData, then register the data sets. Returns false only when the DacPac step
        /// fails. Later SQL and registration failures show up through _isSuccess and the "Status"
        /// entry in State.
        /// </summary>
        private bool HandleInstallNewDatabase()
        {            

            // Assigning Text replaces any earlier content, so the log of a new installation starts
            // empty.
            tbxStatus.Text = "Installerer...";
            tbxStatus.Text += Environment.NewLine;

            DisplaySummery();
            
            // System files are copied before the DacPac is deployed, so a failing deployment still
            // leaves the copied files in place.
            CopySystemFiles();

            /////////////////////////////////////////////////////
            //Indlæs minimal database
            /////////////////////////////////////////////////////                
            tbxStatus.AppendText("Indlæser MinimalDatabase...");

            //Læser minimal udgave af databasen fra DacPac fil.
            
            string minimalDatabaseNavn = ConfigurationManager.AppSettings.Get("MinimalDatabase");

            var dacpacService = new DacpacService();
            var connectionString = GetOleDbConnectionFromState();

            // A false return and an exception both count as failure. The exception message is kept
            // so it can be shown next to the DacPac service's own message list.
            var isSuccess = false;
            var messages = string.Empty;
            try
            {
                // The DacPac path is the MinimalDatabase app setting joined to the current working
                // directory. For example, a setting of X.dacpac resolves to
                // <CurrentDirectory>\X.dacpac. ProcessDacPac receives the same State-based
                // connection string that ExecuteSQL uses.
                isSuccess = dacpacService.ProcessDacPac(connectionString, StateEntity.InstallDatabaseName, Path.Combine(Environment.CurrentDirectory, minimalDatabaseNavn));
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Console.WriteLine("Der opstod en fejl ifb. med ProcessDacPac: " + ex?.ToString());
                // The connection string passes through MaskPassword, which replaces the install
                // password text with asterisks before it reaches the console.
                Console.WriteLine("connectionString=" + MaskPassword(connectionString));
                messages = ex.Message;
            }

            // A DacPac failure stops the installation before any flag is written, and State gets
            // no Status entry on this path. The log is dumped to the console here and again by
            // Reload's finally block.
            if (!isSuccess)
            {
                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText("Installationen af minimal database er fejlet! Installation afbrydes");
                tbxStatus.AppendText("connectionString=" + MaskPassword(connectionString));
                tbxStatus.AppendText(messages);

                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText("Output fra processering af dacpac:");
                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText(dacpacService.GetMessageList());

                OutputGuiTextTilLogfil(tbxStatus.Text, "Output fra GUI:");
                OutputGuiTextTilLogfil(textBoxSummery.Text, "GUI Output fra nederste tekstboks.");
                return false;
            }

            tbxStatus.AppendText(" Done. ");
            tbxStatus.AppendText(Environment.NewLine);


            /////////////////////////////////////////////////////
            //Gem systemFlag
            /////////////////////////////////////////////////////                
            tbxStatus.AppendText("Gemmer Systemflag...");

            // Each GemFlag call is a separate ExecuteSQL. For example, if the ThumbPrint write
            // fails, ServiceKonfigurationURL and every later flag, UpdateMetaData and the
            // registration are skipped, and the branch below reports failure. Password is
            // encrypted with the same DatabaseGUID that is stored as the DatabaseGuid flag a few
            // lines later.
            GemFlag("ServiceURL", StateEntity.ServiceURL);
            GemFlag("ThumbPrint", StateEntity.ThumbPrint);
            GemFlag("ServiceKonfigurationURL", StateEntity.ServiceKonfigurationURL);
            GemFlag("LoginNavn", StateEntity.ServerBrugernavn);
            GemFlagKrypteret("Password", StateEntity.ServerPassword, StateEntity.DatabaseGUID);
            GemFlag("Domain", StateEntity.ServerDomain);
            GemFlag("DatabaseGuid", StateEntity.DatabaseGUID.ToString());
            GemFlag("LocalPath", SystemHelper.GetSystemFolder(StateEntity.SelectedFolderBase));
            GemFlag("DataPath", SystemHelper.GetDataFolder(StateEntity.SelectedFolderBase));
            GemFlag("7zArguments", StateEntity.SevenZipArguments);
            GemFlag("WizardProgramVersion", StateEntity.ProgramVersion);
            // Wizard_dato is the only flag here that carries a description. ToLongDateString and
            // ToShortTimeString follow the current culture, so the stored text depends on the
            // machine's locale.
            GemFlag("Wizard_dato", DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString(), true, "Angiver dato for seneste opsætning via wizarden");
            GemFlag("DatabaseVersion", StateEntity.DatabaseVersion);
            GemFlag("SystemNavn", "Data Transport Klient Database");

            tbxStatus.AppendText(" Done. ");

            //Sætter registrerings tilstanden på ny flag
            SetRegisteringPendingFlag();

            /////////////////////////////////////////////////////
            //Opdater RegisteringsLaget til den fulde database
            /////////////////////////////////////////////////////
            tbxStatus.AppendText(Environment.NewLine);            
            tbxStatus.AppendText("Opdaterer til fuld database...");

            // The template's #InstallServer# and #InstallDatabase# placeholders are filled by
            // plain text replacement, so server and database names are inserted verbatim into the
            // SQL.
            string executeSQL  = (string)SQLLoopupTable["UpdateMetaData"];
            executeSQL = executeSQL.Replace("#InstallServer#", StateEntity.InstallDatabaseServerName);
            executeSQL = executeSQL.Replace("#InstallDatabase#", StateEntity.InstallDatabaseName);
            
            ExecuteSQL(executeSQL);
            
            tbxStatus.AppendText(" Done. ");
            tbxStatus.AppendText(Environment.NewLine);


            // This is false if any ExecuteSQL call since the dialog was created has failed,
            // including the flag writes above. In that case the data sets are not registered, and
            // a registration that fails also fails the installation.
            //Registrerer valgte datasæt
            if (_isSuccess && GemValgteDatasaet())
            {
                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText($"Installation af database, {StateEntity.InstallDatabaseName}, er afviklet med succes.");
                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText(@"Programmet kan nu lukkes ned.");
                // Status and StatusMessage are left in the shared State. The message is the whole
                // status log at this point, including every earlier step.
                State.Add("Status", bool.TrueString);
                State.Add("StatusMessage", tbxStatus.Text);
            }
            else
            {
                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText(Environment.NewLine);
                tbxStatus.AppendText("Installation af database fejlede.");
                State.Add("Status", bool.FalseString);
                State.Add("StatusMessage", tbxStatus.Text);
            }  
            return true;
        }

        /// <summary>
        /// Searches the host form's entire control tree for a control named textBoxInfo. If
        /// ParentForm is null or no such control exists, the exception is caught and its text is
        /// returned instead of the box content.
        /// </summary>
        private string GetTextBoxInfoText()
        {
            try
            {
                return ParentForm.Controls.Find("textBoxInfo", true).First().Text;
            }
            catch (Exception ex)
            {
                return "Kan ikke vise test fra nederste tekstboks (textBoxInfo). Fejlede med: " + ex?.ToString();
            }
        }

        /// <summary>
        /// Prints a banner with the current time in general date/time format, then the caption,
        /// then the text unchanged. Output goes only to the console.
        /// </summary>
        private void OutputGuiTextTilLogfil(string text, string infoText = "Output fra GUI:")
        {            
            System.Console.WriteLine(Environment.NewLine);
            System.Console.WriteLine(Environment.NewLine);
            System.Console.WriteLine("================================================ {0} ==============================================================", DateTime.Now.ToString("G"));
            System.Console.WriteLine(infoText);
            System.Console.WriteLine("===================================================================================================================================");

            System.Console.WriteLine(Environment.NewLine);
            //Skriver meddelser fra tekstboksen til Console -> så kan brugeren sende en logfil 
            System.Console.WriteLine(text);
        }
        /// <summary>
        /// Stores ny for a new database and opdatering for an existing one. The flag's description
        /// also lists registreret, a value that no code in this class writes.
        /// </summary>
        private void SetRegisteringPendingFlag()
        {
            string registeringPendingTilstand = "ny";
            if (StateEntity.IsExistingInstallDatabase.GetValueOrDefault())
            {
                registeringPendingTilstand = "opdatering";
            }
            GemFlag("RegisteringPending", registeringPendingTilstand, true,"Kan være: ny, opdatering, registreret");
        }

        /// <summary>
        /// Udføres, når en opsætning mod eksisterende database er valgt.
        /// De ting der skal opdateres ved skift af server :
        /// - Pakkerfiler (backup og restore)
        /// - System.Flag (WizardProgramVersion,ServiceURL,ThumbPrint,ServiceKonfigurationURL,LoginNavn,Password,Domain)
        /// </summary>
        private bool UpdateExistingDatabaseServerSkift()
        {
            //Tjekker programmet (WizardProgramVersion) måske kræver en opdatering.

            try
            {
                // The stored WizardProgramVersion is compared with the running program's version
                // by plain string equality, so any difference, including a lower version, triggers
                // the update. For example, stored 1.4 and running 1.5 copies the package files and
                // rewrites seven flags, while equal strings only log a note. A null stored flag
                // also differs from a non-null version.
                var dataAgentDatabaseInfo = new DataAgentDatabaseInfo(StateEntity.InstallDatabaseServerName, StateEntity.InstallDatabaseName);
                int logID;
                string errorString = string.Empty;
                string wizardProgramVersion = dataAgentDatabaseInfo.HentSystemFlag("WizardProgramVersion", out logID, out errorString);
                var newWizardProgramVersion = StateEntity.ProgramVersion;
                if (wizardProgramVersion != newWizardProgramVersion)
                {
                    //Opdater til nye pakkerfiler ... Dog slettes 7-zip fil ikke

                    tbxStatus.AppendText(Environment.NewLine);
                    tbxStatus.AppendText($"Opdaterer pakke filer... ({wizardProgramVersion} --> {newWizardProgramVersion})");

                    //Kopierer pakkekfilerne til pakkefilsmappeen -> til backup / restore program
                    CopyPakkeFiles();

                    tbxStatus.AppendText(Environment.NewLine);
                    tbxStatus.AppendText("Opdaterer system.Flag");

                    //I forbindelse med opdatering af databasen skal nogle SystemFlag opdateres -> nye ting er kommet til
                    GemFlag("WizardProgramVersion", newWizardProgramVersion, true);
                    GemFlag("ServiceURL", StateEntity.ServiceURL, true);
                    GemFlag("ThumbPrint", StateEntity.ThumbPrint, true);
                    GemFlag("ServiceKonfigurationURL", StateEntity.ServiceKonfigurationURL, true);
                    GemFlag("LoginNavn", StateEntity.ServerBrugernavn, true);
                    GemFlagKrypteret("Password", StateEntity.ServerPassword, StateEntity.DatabaseGUID, true);
                    GemFlag("Domain", StateEntity.ServerDomain, true);                    

                    tbxStatus.AppendText(Environment.NewLine);
                    tbxStatus.AppendText(" Done. ");
                }
                else
                {
                    tbxStatus.AppendText(Environment.NewLine);
                    tbxStatus.AppendText($"Opdaterer ikke pakke filer eller flag ...Da WizardProgramVersion matcher ({wizardProgramVersion} --> {newWizardProgramVersion})");
                }
                
                // Returns true on both branches. Flag-write failures show only in _isSuccess, and
                // other exceptions are logged and rethrown to Reload.
                return true;
            }
            catch (Exception ex)
            {
                var logString = $"Der opstod en alvorlig fejl ved registrering af datasæt.";
                Console.WriteLine(logString);
                Console.WriteLine(ex);
                tbxStatus.AppendText(logString);
                throw;
            }
        }

        /// <summary>
        /// Runs the fixed maintenance steps in order, refreshes system files, then reconciles
        /// data-set registrations. It returns true when there is no selection list and false when
        /// the selection matches what is registered. Otherwise it returns the result of the last
        /// add or remove call. Reload ignores this value, and exceptions are logged and rethrown.
        /// </summary>
        private bool UpdateExistingDatabase()
        {            
            try
            {
                var logString = $"Tjekker og opdaterer CompatibilityLevel.";
                Console.WriteLine(logString);
                tbxStatus.AppendText(logString);
                // The compatibility-level template runs here and again in
                // AlterCompatibilityLevelToCurrentDBSlevel below. Once either run fails,
                // _isSuccess turns the following SQL steps into no-ops.
                UpdateCompatibilityLevel();
                logString = $"... CompatibilityLevel er opdateret.";
                Console.WriteLine(logString);
                tbxStatus.AppendText(logString);
                tbxStatus.AppendText(Environment.NewLine);

                GenopretSqlAgentJob();

                AlterCompatibilityLevelToCurrentDBSlevel();

                SetTrustworthyOn();

                var dataAgentDatabaseInfo = new DataAgentDatabaseInfo(StateEntity.InstallDatabaseServerName, StateEntity.InstallDatabaseName);
                int logID;
                string errorString = string.Empty;
                // This value is read before UpdateExistingDatabaseServerSkift rewrites
                // WizardProgramVersion, so both methods see the version last stored.
                string wizardProgramVersion = dataAgentDatabaseInfo.HentSystemFlag("WizardProgramVersion", out logID, out errorString);
                
                // Runs regardless of the version comparison below. It copies to the stored
                // LocalPath when the InstallDacpac.exe check asks for it, while the copy below
                // targets the system-files folder under SelectedFolderBase.
                CheckAndCopySystemFilesExistingDb();
                
                var newWizardProgramVersion = StateEntity.ProgramVersion;
                if (wizardProgramVersion != newWizardProgramVersion)
                {
                    //Opdater systemfiler ... overskriver altså systemfiler som opdateres i en ny programversion.

                    tbxStatus.AppendText(Environment.NewLine);
                    tbxStatus.AppendText($"Opdaterer systemfiler... ({wizardProgramVersion} --> {newWizardProgramVersion})");

                    //Kopierer systemfiler som ligger på serveren -> eks. Dacpac
                    CopySystemFiles();

                    
                    tbxStatus.AppendText(" Done. ");
                }

                tbxStatus.AppendText(Environment.NewLine);

                List<DatasaetVis> selectedDatasaetList = StateEntity.SelectedDatasaetList;

                // With no selection list, the method returns true without touching registrations
                // or the RegisteringPending flag.
                if (selectedDatasaetList == null)
                {
                    logString = $"Der er ikke registreret nogen ændringer af datasæt. Der foretages ikke yderligere.";
                    Console.WriteLine(logString);
                    tbxStatus.AppendText(logString);
                    return true;
                }

                var existingRegisitreringsDatasaetListe = dataAgentDatabaseInfo.HentDatasaetListAsDatabaseInfo();
                List<DatasaetDatabaseInfo> newRegisitreringsDatasaetListe = DatasaetDatabaseInfo.ConvertDataSaetToDatabaseInfoList(selectedDatasaetList);

                // The stored list is compared with the selected list. GetAdded gives the entries
                // to register and GetDeSelected the entries to delete, and the entries to delete
                // carry the DatabaseInfoID printed in the removal log line.
                var handleDataSetRegistration = new HandleDataSetRegistration(existingRegisitreringsDatasaetListe, newRegisitreringsDatasaetListe);

                List<DatasaetDatabaseInfo> tilfojDatasaetListe = handleDataSetRegistration.GetAdded();
                List<DatasaetDatabaseInfo> fjernDatasaetListe = handleDataSetRegistration.GetDeSelected();

                // Returning here also skips SetRegisteringPendingFlag, so the flag keeps its
                // earlier value when nothing changed.
                if (tilfojDatasaetListe.Count == 0 && fjernDatasaetListe.Count == 0)
                {
                    logString = $"Der er ikke registreret nogen ændringer af datasæt. Der foretages ikke yderligere.";
                    Console.WriteLine(logString);
                    tbxStatus.AppendText(logString);
                    return false;
                }

                var resultat = true;

                if (tilfojDatasaetListe.Count > 0)
                {
                    tbxStatus.AppendText(Environment.NewLine);
                    tbxStatus.AppendText(@"Tilføjer nye datasæt:");
                    tbxStatus.AppendText(Environment.NewLine);

                    foreach (var datasaet in tilfojDatasaetListe)
                    {
                        logString = $"{datasaet.KildeSystemTypeID}:{datasaet.SystemID} ({datasaet.Navn}). ";
                        Console.Write(logString);
                        tbxStatus.AppendText(logString);
                    }

                    // resultat takes the outcome of the insert. When it is false, no Done line is
                    // written and the removal block below is skipped entirely.
                    resultat = dataAgentDatabaseInfo.GemDatasaetListToDatabaseInfo(tilfojDatasaetListe);

                    if (resultat)
                    {
                        logString = "  Done.";
                        Console.WriteLine(logString);
                        tbxStatus.AppendText(logString);
                    }
                }
                else
                {
                    tbxStatus.AppendText(Environment.NewLine);
                    logString = $"Der er ingen datasæt der skal tilføjes.";
                    Console.WriteLine(logString);
                    tbxStatus.AppendText(logString);
                    resultat = true;
                }

                // Removals run only after a successful add or when there was nothing to add. For
                // example, with 2 sets to add and 1 to remove, a failed add returns false and the
                // deselected set stays registered.
                if (resultat)
                {
                    if (fjernDatasaetListe.Count > 0)
                    {
                        tbxStatus.AppendText(Environment.NewLine);
                        tbxStatus.AppendText(@"Fjerner fravalgte datasæt:");
                        tbxStatus.AppendText(Environment.NewLine);
                        foreach (var datasaet in fjernDatasaetListe)
                        {
                            logString = $"{datasaet.KildeSystemTypeID}:{datasaet.SystemID} ({datasaet.Navn}) ({datasaet.DatabaseInfoID}). ";
                            Console.Write(logString);
                            tbxStatus.AppendText(logString);
                        }

                        resultat = dataAgentDatabaseInfo.SletDatasaetListFromDatabaseInfo(fjernDatasaetListe);
                    }
                    else
                    {
                        logString = $"Der er ingen datasæt der skal fjernes.";
                        Console.WriteLine(logString);
                        tbxStatus.AppendText(logString);                       
                    }                    
                } 
                tbxStatus.AppendText(Environment.NewLine);
                
                // Reached only when at least one set was to be added or removed. On this path it
                // writes opdatering.
                SetRegisteringPendingFlag();
                
                return resultat;
            }
            catch (Exception ex)
            {
                var logString = $"Der opstod en alvorlig fejl ved registrering af datasæt.";
                Console.WriteLine(logString);
                Console.WriteLine(ex);
                tbxStatus.AppendText(logString);
                throw;
            }
        }

        private void SetTrustworthyOn()
        {
            tbxStatus.AppendText(Environment.NewLine);
            tbxStatus.AppendText("SetTrustworthyOn...");
            // The template takes only #DatabaseName#. ExecuteSQL records failures in _isSuccess
            // instead of throwing, so Done is appended whether or not the statement ran.
            string executeSQL = (string)SQLLoopupTable["SetTrustworthyOn"];
            executeSQL = executeSQL.Replace("#DatabaseName#", StateEntity.InstallDatabaseName);
            ExecuteSQL(executeSQL);
            tbxStatus.AppendText(" Done. ");
        }

        private void AlterCompatibilityLevelToCurrentDBSlevel()
        {
            tbxStatus.AppendText(Environment.NewLine);
            tbxStatus.AppendText("AlterCompatibilityLevelToCurrentDBSlevel...");
            // Uses the same lookup key and placeholder as UpdateCompatibilityLevel. Done is
            // appended whether or not ExecuteSQL succeeded.
            string executeSQL = (string)SQLLoopupTable["AlterCompatibilityLevelToCurrentDBSlevel"];
            executeSQL = executeSQL.Replace("#DatabaseName#", StateEntity.InstallDatabaseName);
            ExecuteSQL(executeSQL);
            tbxStatus.AppendText(" Done. ");
        }

        private void GenopretSqlAgentJob()
        {
            tbxStatus.AppendText(Environment.NewLine);
            tbxStatus.AppendText("Opret SqlAgent job...");
            // Uses the OpretSqlAgentJob template with the #InstallDatabase# placeholder, while the
            // neighbouring steps use #DatabaseName#.
            string executeSQL = (string)SQLLoopupTable["OpretSqlAgentJob"];
            executeSQL = executeSQL.Replace("#InstallDatabase#", StateEntity.InstallDatabaseName);
            ExecuteSQL(executeSQL);
            tbxStatus.AppendText(" Done. ");
        }

        private void UpdateCompatibilityLevel()
        {
            string sqlTilAfvikling = string.Empty;
            try
            {
                // ExecuteSQL catches its own SQL errors, so this catch only sees exceptions raised
                // outside that handling, for example while building the SQL text or the connection
                // string. It logs the SQL built so far and rethrows.
                sqlTilAfvikling = (string)SQLLoopupTable["AlterCompatibilityLevelToCurrentDBSlevel"];
                sqlTilAfvikling = sqlTilAfvikling.Replace("#DatabaseName#", StateEntity.InstallDatabaseName);
                ExecuteSQL(sqlTilAfvikling);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Der opstod en alvorlig fejl ved ændring af CompatibilityLevel. Sql='{sqlTilAfvikling}'");
                Console.WriteLine(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Registers the whole selection in one GemDatasaetListToDatabaseInfo call, with no
        /// comparison against stored sets. It is reached only while _isSuccess is still true.
        /// </summary>
        private bool GemValgteDatasaet()
        {
            Console.WriteLine(@" GemValgteDatasaet: ");
            tbxStatus.AppendText(@" GemValgteDatasaet: ");

            DataAgentDatabaseInfo dataAgentDatabaseInfo = new DataAgentDatabaseInfo(StateEntity.InstallDatabaseServerName, StateEntity.InstallDatabaseName);

            var selectedDatasaetList  = StateEntity.SelectedDatasaetList;

            var result = dataAgentDatabaseInfo.GemDatasaetListToDatabaseInfo(selectedDatasaetList);

            tbxStatus.AppendText(result ? " done." : " fejlet!");
            return result;
        }

        /// <summary>
        /// Runs the version scripts from State["VersionConfig"] in list order and stamps the new
        /// version only if every script succeeded. Resetting _isSuccess first clears any earlier
        /// failure. After the first failing script, the later ones are still named in the log but
        /// not executed. Any exception, for example a missing VersionConfig, marks the update as
        /// failed.
        /// </summary>
        private void OpdaterEksisterendeDatabase()
        {
            tbxStatus.AppendText(Environment.NewLine);
            tbxStatus.AppendText("Påbegynder versionsopdatering af databasen.");

            VersionConfig versionConfig = (VersionConfig) State["VersionConfig"];
            bool allSuccessful = true;
            _isSuccess = true;

            try
            {
                foreach (VersionUpdateSQL versionUpdateSql in versionConfig.VersionList)
                {
                    var executeSQL = versionUpdateSql.Value;

                    executeSQL = executeSQL.Replace("#InstallServer#", StateEntity.InstallDatabaseServerName);
                    executeSQL = executeSQL.Replace("#InstallDatabase#", StateEntity.InstallDatabaseName);

                    tbxStatus.AppendText("Afvikler " + versionUpdateSql.Name);
                    
                    if(_isSuccess)
                    {
                       ExecuteSQL(executeSQL);
                    }
                }

                //Hvis alle updates er udført -> opdater databaseversion
                if (_isSuccess)
                {
                    string updateDatabaseVersionSQL = (string)SQLLoopupTable["UpdateDatabaseVersion"];
                    updateDatabaseVersionSQL = updateDatabaseVersionSQL.Replace("#InstallDatabase#", StateEntity.InstallDatabaseName);
                    // UpdateToVersion is trimmed before substitution, so ' 2.1 ' is stored as
                    // '2.1'.
                    updateDatabaseVersionSQL = updateDatabaseVersionSQL.Replace("#Version#", versionConfig.UpdateToVersion.Trim());

                    ExecuteSQL(updateDatabaseVersionSQL);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                allSuccessful = false;
            }


            if (allSuccessful && _isSuccess)
            {
                // On success the log is cleared, so StatusMessage holds only the success line. On
                // failure it holds the full log.
                tbxStatus.Clear();
                tbxStatus.AppendText("Opdatering af database er afviklet med succes.");                
                State.Add("Status", bool.TrueString);
                State.Add("StatusMessage", tbxStatus.Text);
            }
            else
            {
                tbxStatus.AppendText("Opdatering af database fejlede.");               
                State.Add("Status", bool.FalseString);
                State.Add("StatusMessage", tbxStatus.Text);
            }
        }

        private void CheckAndCopySystemFilesExistingDb()
        {
            try
            {
                    // Both paths come from the stored LocalPath and DataPath flags, not from the
                    // current wizard choices.
                    var localPath = HentSystemFlag("LocalPath");
                    var dataPath = HentSystemFlag("DataPath");

                    const string dacPacExeName = "InstallDacpac.exe";
                    const string dacpacFolder = "InstallDacpac";

                    // The file version of the InstallDacpac.exe that sits beside the running
                    // program is passed, together with the LocalPath folder, to
                    // FileHelper.IsFileMissingOrNewerVersion. Only when that check returns true
                    // are system files copied and the data folder created if it is absent.
                    if (FileHelper.IsFileMissingOrNewerVersion(FileHelper.GetFileVersion(Path.Combine(Environment.CurrentDirectory, dacpacFolder, dacPacExeName)),dacPacExeName, localPath))
                    {
                        //Systemfiler skal opdateres
                        if (FileHelper.CopySystemFiles(localPath))
                        {
                            tbxStatus.Text += Environment.NewLine;
                            var status = "Systemfiler kopieret til " + localPath ;
                            tbxStatus.Text += status;
                            tbxStatus.Text += Environment.NewLine;
                        }

                        //Hvis dataPath ikke findes opret
                        if (!Directory.Exists(dataPath))
                        {
                            Directory.CreateDirectory(dataPath);
                            Console.WriteLine("Directory.CreateDirectory(destinationDirectory);" + dataPath);
                            var status = "DataFolder oprettet: " + dataPath ;
                            tbxStatus.Text += status;
                            tbxStatus.Text += Environment.NewLine;
                        }
                    }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private string HentSystemFlag(string flag)
        {
            // Builds a new DataAgentDatabaseInfo on every call and ignores the returned log ID and
            // error text, so a lookup error shows only through the value returned.
            var dataAgentDatabaseInfo = new DataAgentDatabaseInfo(StateEntity.InstallDatabaseServerName, StateEntity.InstallDatabaseName);
            int logID;
            string errorString = string.Empty;
            return dataAgentDatabaseInfo.HentSystemFlag(flag, out logID, out errorString);
        }

        private void CopyPakkeFiles()
        {
            // Package files go to the parent of the system-files folder. For example, if that
            // folder were C:\Base\System\Files, the copy target would be C:\Base\System.
            string destinationDirectory = SystemHelper.GetSystemFilesFolder(StateEntity.SelectedFolderBase);

            //De nye pakkerfilesfiler ligger 1 niveau højere
            DirectoryInfo removePakkeFilesNumVersion = new DirectoryInfo(destinationDirectory);
            destinationDirectory = removePakkeFilesNumVersion.Parent.FullName;

            if (FileHelper.CopyPakkeFiles(destinationDirectory))
            {
                tbxStatus.Text += Environment.NewLine;
                var status = "Pakkefiler kopieret til " + destinationDirectory;
                tbxStatus.Text += status;
                tbxStatus.Text += Environment.NewLine;
                OnStatusUpdated(new EventArgs(), status);
            }
        }

        private void CopySystemFiles()
        {
            // The target folder is derived from SelectedFolderBase. The status line and the event
            // are produced only when FileHelper.CopySystemFiles returns true.
            string destinationDirectory = SystemHelper.GetSystemFilesFolder(StateEntity.SelectedFolderBase);

            if (FileHelper.CopySystemFiles(destinationDirectory))
            {
                tbxStatus.Text += Environment.NewLine;
                var status = "Systemfiler kopieret til " + destinationDirectory;
                tbxStatus.Text += status;
                tbxStatus.Text += Environment.NewLine;
                OnStatusUpdated(new EventArgs(), status);
            }
        }

        private void DisplaySummery()
        {
            string status = "Oversigt over valg:";
            status += Environment.NewLine;
            status += Environment.NewLine;
            status += "Database server: " + StateEntity.InstallDatabaseServerName;
            status += Environment.NewLine;
            // ?? binds tighter than the conditional operator, so a null choice is shown as Ny
            // database, matching Reload's choice of the new-installation path.
            status += StateEntity.IsExistingInstallDatabase ?? false ? "Eksisterende database" : "Ny database";
            status += Environment.NewLine;
            status += "*Databasenavn: " + StateEntity.InstallDatabaseName;
            status += Environment.NewLine;
            status += "DataTransport mappe: " + StateEntity.SelectedFolderBase;

            textBoxSummery.Text = status;
        }

        private string GetOleDbConnectionFromState()
        {
            string connectionString;

            string sqlServer = StateEntity.InstallDatabaseServerName;
            string userName = State["InstallUserID"].ToString();
            string password = State["InstallPassword"].ToString();

            // Integrated security is chosen only when the text is exactly True. A value such as
            // lower-case true selects the template with user name and password. Both values are
            // read from State before this branch, even when they end up unused.
            if (State["InstallUseIntegrated"].ToString() == bool.TrueString)
            {
                connectionString = (string)SQLLoopupTable["OLEDBTrustedConnection"];
                connectionString = connectionString.Replace("#Server#", sqlServer);
                connectionString = connectionString.Replace("#Database#", StateEntity.InstallDatabaseName);
            }
            else
            {
                connectionString = (string)SQLLoopupTable["OLEDBNonTrustedConnection"];
                connectionString = connectionString.Replace("#Server#", sqlServer);
                connectionString = connectionString.Replace("#Database#", StateEntity.InstallDatabaseName);
                connectionString = connectionString.Replace("#UserID#", userName);
                connectionString = connectionString.Replace("#Password#", password);
            }

            return connectionString;
        }

        private string MaskPassword(string connectionString)
        {
            // Replaces every occurrence of the install password with five asterisks, including
            // matches inside other parts of the string such as a user name. With an empty password
            // or empty text, the input comes back unchanged.
            string password = State["InstallPassword"]?.ToString();
            if (string.IsNullOrEmpty(connectionString) || string.IsNullOrEmpty(password))
            {
                return connectionString;
            }
            return connectionString.Replace(password, "*****");
        }

        private void GemFlagKrypteret(string flag, string flagVaerdi, Guid databaseGuid, bool opdaterbar = true, string beskrivelse = "")
        {
            // Encrypts the value with an EncryptionSimpleAes built from the database GUID and
            // passes the result to GemFlag, so the stored flag holds only the encrypted text.
            var kryptering = new EncryptionSimpleAes(databaseGuid);

            var krypteretVaerdi = kryptering.Encrypt(flagVaerdi);
            GemFlag(flag, krypteretVaerdi, opdaterbar, beskrivelse);
        }

        private void GemFlag(string flag, string flagVaerdi, bool opdaterbar = true, string beskrivelse = "")
        {
            // Flag name, value and description travel as SqlParameters, never as SQL text, and a
            // null name or value is sent as an empty string. For example, the RegisteringPending
            // call builds EXEC [System].[GemFlag] @Flag = @pFlag, @FlagVarcharVaerdi =
            // @pFlagVaerdi, @Beskrivelse = @pBeskrivelse; and @Opdaterbar = 0 is appended only
            // when opdaterbar is false.
            var executeSQL = "EXEC [System].[GemFlag] @Flag = @pFlag, @FlagVarcharVaerdi = @pFlagVaerdi";
            var parameters = new List<SqlParameter>
            {
                new SqlParameter("@pFlag", (object)flag ?? string.Empty),
                new SqlParameter("@pFlagVaerdi", (object)flagVaerdi ?? string.Empty)
            };

            if (!opdaterbar)
            {
                executeSQL += ", @Opdaterbar = 0";
            }

            if (!string.IsNullOrEmpty(beskrivelse))
            {
                executeSQL += ", @Beskrivelse = @pBeskrivelse";
                parameters.Add(new SqlParameter("@pBeskrivelse", beskrivelse));
            }

            executeSQL += ";";

            // Fresh SqlParameter objects are built on each call. This matters because ADO.NET
            // rejects a parameter that already belongs to another command's collection.
            ExecuteSQL(executeSQL, parameters.ToArray());
        }

        private void ExecuteSQL(string executeSQL, params SqlParameter[] parameters)
        {
            // While the latch is false, the call returns without doing anything.
            if (_isSuccess)
            {
                // Built outside the try, so an exception while reading State or the template
                // reaches the caller instead of clearing the latch.
                string connectionString = GetOleDbConnectionFromState();
                SqlConnection conn = new SqlConnection(connectionString);

                try
                {
                    conn.Open();
                    var command = new SqlCommand
                    {
                        Connection = conn,
                        CommandType = CommandType.Text,
                        CommandText = executeSQL,
                        CommandTimeout = 0
                    };
                    if (parameters != null && parameters.Length > 0)
                    {
                        command.Parameters.AddRange(parameters);
                    }
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // A SQL failure is handled here, not thrown. The latch is cleared, and the
                    // exception, the masked connection string and the SQL text go to the status
                    // box only.
                    _isSuccess = false;
                    tbxStatus.AppendText(ex.ToString());
                    tbxStatus.AppendText("connectionString=" + MaskPassword(connectionString));
                    tbxStatus.AppendText(executeSQL);
                }
                finally
                {
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, and BaseDialog's Dispose
            // runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetChildIndex with 0 puts both boxes at the front of the z-order, above controls the
        /// base dialog already holds. errProvider is not declared in this class, so its BeginInit
        /// and EndInit act on the inherited member.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbxStatus = new System.Windows.Forms.TextBox();
            this.textBoxSummery = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbxStatus);
            this.groupBox1.Location = new System.Drawing.Point(11, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(718, 409);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Afviklingsstatus";
            // 
            // tbxStatus
            // 
            this.tbxStatus.Location = new System.Drawing.Point(6, 19);
            this.tbxStatus.Multiline = true;
            this.tbxStatus.Name = "tbxStatus";
            this.tbxStatus.ReadOnly = true;
            this.tbxStatus.Size = new System.Drawing.Size(705, 384);
            this.tbxStatus.TabIndex = 0;
            // 
            // textBoxSummery
            // 
            this.textBoxSummery.Location = new System.Drawing.Point(735, 123);
            this.textBoxSummery.Multiline = true;
            this.textBoxSummery.Name = "textBoxSummery";
            this.textBoxSummery.ReadOnly = true;
            this.textBoxSummery.Size = new System.Drawing.Size(237, 384);
            this.textBoxSummery.TabIndex = 20;
            // 
            // InstallDialog
            // 
            this.Controls.Add(this.textBoxSummery);
            this.Controls.Add(this.groupBox1);
            this.Name = "InstallDialog";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.textBoxSummery, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Running status log. Every step appends to it, its Text becomes StatusMessage, and Reload
        /// prints it to the console at the end.
        /// </summary>
        private System.Windows.Forms.TextBox tbxStatus;
        private System.Windows.Forms.TextBox textBoxSummery;
    }
}
