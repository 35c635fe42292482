/*
 * Deploys a database package to SQL Server from the command line. Main reads the server, database
 * and package path through Arguments, resolves a bare file name against the current directory and
 * builds a Windows-authenticated connection string. DacpacService then runs the deployment and
 * gathers every progress, informational and error message into MessageList. Main prints those
 * messages only after the deployment has returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.Dac;

namespace InstallDacpac
{
    public class DacpacService
    {
        /// <summary>
        /// Filled during ProcessDacPac by the DacServices event handlers and by the catch block, so
        /// it holds the whole deployment log in arrival order.
        /// </summary>
        public List<string> MessageList { get; set; }


        public DacpacService()
        {
            MessageList = new List<string>();
        }

        public bool ProcessDacPac(string connectionString, string databaseName, string dacpacName)
        {
            bool retVal = true;

            MessageList.Add("*** Start of processing for " + databaseName);

            // Possible data loss does not stop the deployment, so changes that drop or narrow
            // columns still go ahead; login SIDs are left out of the comparison.
            var options = new DacDeployOptions();
            options.BlockOnPossibleDataLoss = false;
            options.IgnoreLoginSids = true;

            DacServices services = new DacServices(connectionString);
            // Both handlers fire while Deploy runs, which is why they are attached before the
            // call.
            services.ProgressChanged += (s, e) => MessageList.Add(e.Message);
            services.Message += (s, e) => MessageList.Add(e.Message.Message);

            try
            {
                using (DacPackage dacpac = DacPackage.Load(dacpacName))
                {
                    // Passing true lets an existing database be upgraded rather than only created.
                    services.Deploy(dacpac, databaseName, true, options);
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether loading the package or deploying it, is turned into a false
                // result plus its message instead of propagating.
                retVal = false;
                MessageList.Add(ex.Message);
            }

            return retVal;
        }

        public string GetMessageList()
        {
            return string.Join(Environment.NewLine, MessageList);
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            string database = string.Empty;
            string server = string.Empty;
            string dacpacpath = string.Empty;

            string connectionString = string.Empty;

            try
            {
                // Keys are stored lowercase, and a missing key reads as null.
                GARRORIO.Common.Arguments arg = new GARRORIO.Common.Arguments(args);

                database = arg["database"];
                server = arg["server"];
                // The fallback keeps the Contains and Path calls below from failing when no path
                // is given; null server or database values are caught later by IsNullOrEmpty.
                dacpacpath = arg["dacpacpath"] ?? string.Empty;

            }
            catch (Exception)
            {
                Console.WriteLine("Anvendes: InstallDacpac /database:[database] /server:[server] /dacpacpath:[path to dacpac]");
                Console.WriteLine("database: " + database);
                Console.WriteLine("server: " + server);
                Console.WriteLine("dacpacpath: " + dacpacpath);
            }

            DacpacService service = new DacpacService();

            // A value with no separator, such as db.dacpac, becomes the current directory joined
            // with db.dacpac.
            if (!dacpacpath.Contains(Path.DirectorySeparatorChar))
            {
                Console.WriteLine("DacpacPath: " + dacpacpath);
                dacpacpath = Path.Combine(Environment.CurrentDirectory, dacpacpath);

                Console.WriteLine("Udvides til: " + dacpacpath);
            }

            if (!File.Exists(dacpacpath))
            {
                Console.WriteLine("Ingen dacpac fil via stien: " + dacpacpath);
                Environment.ExitCode = 1;
                return;
            }

            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(database))
            {
                Console.WriteLine("Anvendes: InstallDacpac /database:[database] /server:[server] /dacpacpath:[path to dacpac]");
                Environment.ExitCode = 1;
                return;
            }
            else
            {
                // Trusted_Connection makes the connection use the current Windows account instead
                // of a SQL login.
                connectionString = "Data Source=" + server + ";Initial Catalog=" + database + ";Trusted_Connection=True;";
            }

            // The messages below appear all at once, after the deployment has finished or failed.
            // A failed deployment ends the program with exit code 1, as do the checks above.
            if (!service.ProcessDacPac(connectionString, database, dacpacpath))
            {
                Environment.ExitCode = 1;
            }

            foreach (string message in service.MessageList)
            {
                Console.WriteLine(message);
            }

        }
    }
}
