using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Xml.Linq;
using DataTransportKonfiguration.Tools;
using SetupUtil.Util;

namespace SetupUtil.Settings
{
    /// <summary>
    /// Fills the wizard's shared state from its settings: App.config's appSettings and the SQL
    /// texts in SQLLoopupTable.xml beside the program.
    /// </summary>
    public static class SetupSettings
    {
        public const string SqlFileName = "SQLLoopupTable.xml";

        public static void Load(Hashtable state, StateEntity stateEntity, Hashtable sqlLoopupTable)
        {
            var settings = ConfigurationManager.AppSettings;

            foreach (var key in new[] { "SqlServerList", "InstallUseIntegrated", "InstallUserID", "InstallPassword" })
            {
                state[key] = settings.Get(key) ?? string.Empty;
            }

            stateEntity.ServiceURL = settings.Get("ServiceURL");
            stateEntity.ThumbPrint = settings.Get("ThumbPrint");
            stateEntity.ServerDomain = settings.Get("ServerDomain");
            stateEntity.SevenZipArguments = settings.Get("SevenZipArguments");
            stateEntity.ProgramVersion = settings.Get("ProgramVersion");
            stateEntity.DatabaseVersion = settings.Get("DatabaseVersion");
            stateEntity.IsDebugMode = SystemHelper.IsDebugMode();
            stateEntity.ServiceKonfigurationURL = ExtDataUtil.HentWebServiceEndpoint().Address.Uri.AbsoluteUri;
            // A new database gets a Guid of its own; an existing one's is read from its flags.
            stateEntity.DatabaseGUID = Guid.NewGuid();

            foreach (var sql in XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SqlFileName)).Root.Elements("Sql"))
            {
                sqlLoopupTable[(string)sql.Attribute("Key")] = sql.Value.Trim();
            }
        }
    }
}
