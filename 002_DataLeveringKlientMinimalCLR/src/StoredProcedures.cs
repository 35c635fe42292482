/*
 * Exposes SQL Server CLR stored procedures that update a client system database through a client
 * object, run the 7z and InstallDacpac programs through a process command, and delete a directory
 * tree. Each procedure first announces itself through PrintClient with flush on, so the message
 * reaches the caller at once. Results go back as an integer return value plus an output string.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;


namespace DataLeveringKlientMinimal.CLR
{
    public class StoredProcedures
    {
        [SqlProcedure]
        public static SqlInt32 OpdaterDataTransportKlientSystemDBtilFuld(SqlString ServiceURL, SqlString LoginNavn, SqlString Password, SqlString Domain, SqlString DatabaseVersion, SqlGuid databaseGuid, SqlString LocalPath, out SqlString databaseVersionNy, out SqlString FejlTekst)
        {
            PrintClient("-> [CLR].[OpdaterDataTransportKlientSystemDBtilFuld]", true);
            // SqlString.Value throws on SQL NULL, so every argument must be non-null.
            DataLeveringsKlientMinimalCLR.DataLeveringMinimalClient dataLeveringKlient = new DataLeveringsKlientMinimalCLR.DataLeveringMinimalClient(ServiceURL.Value, LoginNavn.Value, Password.Value, Domain.Value, DatabaseVersion.Value, databaseGuid.Value, LocalPath.Value);
            // FejlTekst and DatabaseVersionNy are read only after this call, since it is what
            // fills them.
            SqlInt32 result = new SqlInt32(dataLeveringKlient.OpdaterDataTransportKlientSystemDBtilFuld());
            FejlTekst = new SqlString(dataLeveringKlient.FejlTekst);
            databaseVersionNy = dataLeveringKlient.DatabaseVersionNy;
            return result;
        }

        [SqlProcedure]
        public static SqlInt32 SevenZip(SqlString systemDirectory, SqlString workingDirectory, SqlString arguments, SqlBoolean pipe, out SqlString output)
        {
            PrintClient("-> [CLR].[SevenZip]",true);
            string fileName = (string)systemDirectory;
            // For example "D:\App" becomes "D:\App\System\7z".
            fileName = fileName + "\\System\\7z";
            var cmd = new DataLeveringsKlientMinimalCLR.ProcessCommand(new SqlString(fileName), workingDirectory, arguments, pipe);
            var resultat = cmd.Execute();
            output = cmd.SQLResult;
            return resultat;
        }

        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 InstallDacpac(SqlString workingDirectory, SqlString arguments, SqlBoolean pipe, out SqlString fejltekst)
        {
            PrintClient("-> [CLR].[InstallDacpac]", true);
            // The program path is relative, unlike SevenZip, which builds it from a given system
            // directory.
            var cmd = new DataLeveringsKlientMinimalCLR.ProcessCommand(new SqlString(@"System\InstallDacpac"), workingDirectory, arguments, pipe);
            var resultat = cmd.Execute();
            fejltekst = cmd.SQLResult;
            return resultat;
        }

        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 RMDIR(SqlString path)
        {
            PrintClient("-> [CLR].[RMDIR]", true);
            SqlInt32 resultat = 0;

            // The prefix test ignores case, so "c:\windows\temp" also gets -1 and nothing is
            // deleted.
            if (path.ToString().StartsWith(@"C:\Program", StringComparison.OrdinalIgnoreCase) || path.ToString().StartsWith(@"C:\Windows", StringComparison.OrdinalIgnoreCase))
            { resultat = -1; }
            else
            {

                // Deletes recursively, including files and subdirectories; returns 0 on success,
                // or -2 after sending the exception text to the caller.
                try { System.IO.Directory.Delete(path.ToString(), true); }
                catch (Exception ex)
                {
                    SqlContext.Pipe.Send(ex.ToString());
                    resultat = -2;
                }
            }
            return resultat;
        }

        /// <summary>
        /// Sends text to the client either through the pipe, or as severity-0 raiserror messages
        /// flushed at once.
        /// </summary>
        public static void PrintClient(string str, bool flush)
        {
            if (!flush) // *** LOAD OF OUTPUT IS SLOWER WITH FLUSH, SO MAKE IT POSSIBLE FOR CALLER TO TURN OF WHEN NOT REQUIRED
            {
                // Cuts the text into 4000-character pieces; 9000 characters go out as 4000, 4000
                // and 1000.
                while (str.Length > 4000)
                {
                    SqlContext.Pipe.Send(str.Substring(0, 4000));
                    str = str.Substring(4000);
                }

                SqlContext.Pipe.Send(str);
            }
            else
            {
                try
                {
                    using (var conn = new SqlConnection("context connection=true"))
                    {
                        conn.Open();
                        // Uses 3800-character pieces instead, so 9000 characters go out as 3800,
                        // 3800 and 1400.
                        while (str.Length > 3800)
                        {
                            // The text is passed as the %s argument, so any percent signs in it
                            // are not read as format codes; severity 0 with nowait sends it as an
                            // immediate informational message.
                            var cmd = new SqlCommand(";raiserror('%s', 0, 0, @msg) with nowait;", conn);
                            cmd.Parameters.AddWithValue("@msg", str.Substring(0, 3800));
                            SqlContext.Pipe.ExecuteAndSend(cmd); // *** SOULD ONLY GIVE FLUSH OF ABOUT 3800 CHARS AT ONE TIME, BUT LATER VERSIONS SEEM TO ALLOW UP TO 10000
                            str = str.Substring(3800);
                        }
                        var cmd2 = new SqlCommand(";raiserror('%s', 0, 0, @msg) with nowait;", conn);
                        cmd2.Parameters.AddWithValue("@msg", str);
                        SqlContext.Pipe.ExecuteAndSend(cmd2);
                    }
                }
                catch
                {
                    // without a context connection (another host) nothing is printed
                }
            }
        }
    }
}
