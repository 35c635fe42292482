/*
 * Finds the local SQL Server instances and checks a server's version; both helpers write a failure
 * to the console and return an empty list or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace SetupUtil.Utilities
{
    public static class SqlServerUtils
    {
        /// <summary>The names of the SQL Server instances installed on this machine, from the registry.</summary>
        public static IEnumerable<string> GetLocalSqlServerInstanceNames()
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
                {
                    // A missing key, as on a machine without SQL Server, gives an empty list.
                    return key == null ? new string[0] : key.GetValueNames();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Kunne ikke læse de lokale SQL Server instanser: {0}", ex.Message);
                return new string[0];
            }
        }

        /// <summary>True when the server answers and its major version is above the given one.</summary>
        public static bool IsAboveSqlServerVersion(int majorVersion, string server)
        {
            try
            {
                // Connects with the current Windows login, and the 5-second timeout makes an
                // unreachable server fail fast.
                using (var connection = new SqlConnection("Data Source=" + server + ";Initial Catalog=master;Integrated Security=True;Connect Timeout=5"))
                {
                    connection.Open();
                    // A ServerVersion of "13.00.5026" has Major 13, so a majorVersion of 12 gives
                    // true and 13 gives false.
                    return new Version(connection.ServerVersion).Major > majorVersion;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Kunne ikke læse versionen af {0}: {1}", server, ex.Message);
                return false;
            }
        }
    }
}
