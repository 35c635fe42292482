/*
 * A stand-in for the central data-delivery service and the configuration service, for trying the
 * project on a machine that cannot reach the real ones. It is a small HTTP server on localhost that
 * answers the SOAP operations of the proxy in part 003 and of the wizard's client in part 004 from
 * a data folder, checks the caller's user name and password (HTTP Basic) against the folder's
 * users file, and stores what it is sent there.
 *
 * The data folder:
 *   users.txt                                one "name:password" a line; nobody else may call
 *   servicevindue.txt                        "true" while the service window is on
 *   systemer/<KildeSystemTypeID>/<SystemId>/ a known system; the files in it wait for delivery,
 *                                            first name first; a delivered file moves to leveret/
 *   opdateringer/Pakke_<version>.zip         the update packages of the client system
 *   programversion.txt, kildedata/<user>.txt  the configuration service's data (KonfigurationOperations.cs)
 * and what the stand-in writes:
 *   status.txt                               every DataOverfoerselStatus received, a line each
 *   registreringer/<DatabaseGuid>.txt        the data sets last registered for that database
 *
 * Start: DataLeveringServiceStub <data folder> [port]; the port defaults to the Port setting.
 */
using System;
using System.Configuration;

namespace DataLeveringServiceStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Anvendes: DataLeveringServiceStub <datamappe> [port]");
                return;
            }

            int port = int.Parse(args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Port"]);
            using (var server = new StubServer(args[0], port))
            {
                server.Start();
                Console.WriteLine("Lytter på " + server.Url + " med data fra " + args[0] + ". Enter stopper.");
                Console.ReadLine();
            }
        }
    }
}
