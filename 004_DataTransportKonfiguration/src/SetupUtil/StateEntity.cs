using System;
using System.Collections.Generic;
using System.Reflection;
using SetupUtil.DialogForm;
using SetupUtil.ServiceReferenceDataTransportService;
using SetupUtil.Util;

namespace SetupUtil
{
    /// <summary>
    /// The wizard's choices and what it has fetched, shared by all its steps. The newest instance is
    /// Current, which the service agent reads the login from.
    /// </summary>
    public class StateEntity
    {
        public static StateEntity Current { get; private set; }

        public StateEntity()
        {
            Current = this;
        }

        // Login to the central services, typed on the Welcome step.
        public string ServerBrugernavn { get; set; }
        public string ServerPassword { get; set; }
        public string ServerDomain { get; set; }
        public bool? IsServerConnectionEstablished { get; set; }

        // Settings the installation stores as flags in the database.
        public string ServiceURL { get; set; }
        public string ServiceKonfigurationURL { get; set; }
        public string ThumbPrint { get; set; }
        public string SevenZipArguments { get; set; }
        public string ProgramVersion { get; set; }
        public string DatabaseVersion { get; set; }
        public Guid DatabaseGUID { get; set; }
        public bool IsDebugMode { get; set; }

        // The data folder and the database to install.
        public string SelectedFolderBase { get; set; }
        public string InstallDatabaseServerName { get; set; }
        public string InstallDatabaseName { get; set; }
        public bool? IsExistingInstallDatabase { get; set; }

        // Data sets: those the service offers, those the existing database has and those chosen.
        public bool ErKildeDataListeHentet { get; set; }
        public DataSaetGruppe[] DataSaetGruppeList { get; set; }
        public List<DatasaetVis> ExistingDatabaseDatasaetList { get; set; }
        public List<DatasaetVis> SelectedDatasaetList { get; set; }
        public bool IsKildeDatasaetListSelected { get; set; }

        /// <summary>Writes every value to the console, headed by the method that asks.</summary>
        public void Print(MethodBase method)
        {
            ConsoleUtil.PrintOverskrift("StateEntity i " + method.DeclaringType.Name + "." + method.Name);
            foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                ConsoleUtil.PrintVaerdi(property.Name, property.Name == "ServerPassword" ? "*****" : property.GetValue(this));
            }
        }

        public void PrintDataSaet()
        {
            ConsoleUtil.PrintOverskrift("Datasæt fra servicen");
            foreach (var gruppe in DataSaetGruppeList ?? new DataSaetGruppe[0])
            {
                foreach (var dataSaet in gruppe.Datasaet ?? new DataSaet[0])
                {
                    ConsoleUtil.PrintVaerdi(gruppe.KildeSystemType.KildeSystemTypeNavn, dataSaet.KildeSystemTypeID + ":" + dataSaet.SystemId + " " + dataSaet.Navn);
                }
            }
        }
    }
}
