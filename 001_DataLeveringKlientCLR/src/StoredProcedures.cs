/*
 * Defines SQL Server CLR stored procedures as static methods, grouped into three kinds of work.
 * The service procedures each build a fresh DataLeveringClient from the same six connection
 * arguments, call one method on it, and copy its results back through out parameters; several
 * overwrite the error text with the client's FejlTekst property after the call. Other procedures
 * read and write files on the database server, or run SQL over the caller's context connection:
 * UdfoerSQLFil splits a script on GO lines and hands each batch to UdfoerSQL. The two thumbprint
 * checks set process-wide ServicePointManager settings, so those settings carry over to later web
 * requests in the same AppDomain.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using DataLeveringWebserviceClientClr.CLR;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;


namespace DataLeveringKlient.CLR
{
    /// <summary>
    /// Holds no instance state: every procedure is static and takes what it needs from its
    /// parameters.
    /// </summary>
    public class StoredProcedures
    {
        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 TjekServiceVindue(SqlString serviceURL, SqlString loginNavn, SqlString password, SqlString domain
            , SqlString databaseVersion, SqlGuid databaseGuid
            , out SqlBoolean erServiceKlar
            , out SqlString fejlTekst
            )
        {
            // Calling .Value on a SqlString or SqlGuid that holds SQL NULL throws
            // SqlNullValueException, so every argument here must be non-NULL. The client fills
            // both out parameters directly.
            return new DataLeveringClient(serviceURL.Value, loginNavn.Value, password.Value, domain.Value
                , databaseVersion.Value, databaseGuid.Value).CheckServiceWindow(out erServiceKlar, out fejlTekst);

        }

        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 SendFileLoadedStatus(
            SqlString serviceURL, SqlString loginNavn, SqlString password, SqlString domain
            , SqlString databaseVersion, SqlGuid databaseGuid
            , SqlString kildeSystemTypeID
            , SqlString systemID
            , SqlInt32 dataPakkeNummer
            , SqlBoolean isFullLoad
            , SqlBoolean isFileLoadedSuccesfully
            , SqlString message
            , out SqlString fejlTekst
            )
        {
            DataLeveringClient dataLeveringClient = new DataLeveringClient(serviceURL.Value, loginNavn.Value, password.Value, domain.Value
                , databaseVersion.Value, databaseGuid.Value);
            // The type ID arrives as text and must parse as an integer, e.g. "3" becomes 3;
            // non-numeric text throws FormatException before any service call.
            int kildeSystemTypeIDtype = Convert.ToInt32(kildeSystemTypeID.Value);
            // The client method takes systemID before the type ID and isFullLoad last, which
            // differs from this procedure's parameter order.
            SqlInt32 retur = dataLeveringClient.SendFileLoadedStatus(systemID.Value, kildeSystemTypeIDtype
                , dataPakkeNummer.Value, isFileLoadedSuccesfully.Value, message.Value, isFullLoad.Value, out fejlTekst);
            // Replaces the out value the call just set with the client's FejlTekst property, so
            // SQL receives the property's text.
            fejlTekst = dataLeveringClient.FejlTekst;

            return retur;
        }

        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 RegistrerValgteDataSaet(
			  SqlString serviceURL, SqlString loginNavn, SqlString password, SqlString domain, 
			  SqlString databaseVersion, SqlGuid databaseGuid, 
              SqlString selectedSystemIDs, 
              SqlString databaseNavn, 
              SqlString serverNavn, 
              SqlBoolean isNewDatabase, 
              out SqlString fejlTekst)
        {
            // selectedSystemIDs is passed on as a single string; any splitting of it happens
            // inside the client.
            return new DataLeveringClient(serviceURL.Value, loginNavn.Value, password.Value, domain.Value
                , databaseVersion.Value, databaseGuid.Value).RegistrerValgteDataSaet(isNewDatabase.Value, selectedSystemIDs.Value, databaseNavn.Value, serverNavn.Value, out fejlTekst);
        }

        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 OpdaterKildeData(
			SqlString serviceURL, SqlString loginNavn, SqlString password, SqlString domain,
			SqlString databaseVersion, SqlGuid databaseGuid, 
            SqlString dataDirectory, 
            SqlString kildeSystemTypeID, 
            SqlString systemID,
            SqlInt32 dataPakkeNummer,
            SqlString dbSchemaVersion, SqlBoolean isFullLoad
            , SqlBoolean ekstraDebugLog
            , out SqlInt32 dataPakkeNummerNyt
            , out SqlString filNavn
            , out SqlInt32 filStatus
            , out SqlBoolean isTvungetFuldLoad
            , out SqlString fejlTekst
            )
        {

            DataLeveringClient dataLeveringClient = new DataLeveringClient(serviceURL.Value, loginNavn.Value, password.Value, domain.Value
                , databaseVersion.Value, databaseGuid.Value);
            // The type ID is passed on as a string here, unlike SendFileLoadedStatus, which
            // converts it to an int first.
            SqlInt32 retur = dataLeveringClient.OpdaterKildeData(dataDirectory.Value, systemID.Value, kildeSystemTypeID.Value, isFullLoad.Value, dataPakkeNummer.Value
                , out dataPakkeNummerNyt, out filNavn, out filStatus, out isTvungetFuldLoad);
            fejlTekst = dataLeveringClient.FejlTekst;

           // Failures in the debug log never change the return code; they only add text to
           // fejlTekst. ekstraDebugLog is a SqlBoolean, and SQL NULL counts as false here, so it
           // takes the else branch.
           try
            {
                //Skriv en egentlig logfil med tekster som kunde være interessante  - formidler ikke dem videre til afsender, bruges udelukkende til internt debug.
                if (ekstraDebugLog)
                {
                    // Builds the path dataDirectory\<guid>\<filNavn>. A SQL NULL filNavn makes
                    // .Value throw, and the catch below handles that.
                    string logfilePath = Path.Combine(Path.Combine(dataDirectory.Value, databaseGuid.ToString()), filNavn.Value);
                    // Path.Combine returns its second argument unchanged when that argument is
                    // rooted. With an absolute dataDirectory such as D:\data, the result is
                    // D:\data\<guid>\<filNavn>.log.
                    string logfileFuldSti = Path.Combine(dataDirectory.Value, logfilePath + ".log");
                    // Resolves the path, including any ".." segments, and rejects it if it leaves
                    // dataDirectory. For example, a filNavn of ..\..\x throws here and is reported
                    // only as the warning text.
                    if (!ErUnderMappe(dataDirectory.Value, logfileFuldSti))
                    {
                        throw new IOException("Logfilen ligger uden for datamappen: " + logfileFuldSti);
                    }
                    // AppendAllText creates the file if it is missing but not the <guid> folder. A
                    // missing folder throws, which is caught below.
                    System.IO.File.AppendAllText(logfileFuldSti,
                    dataLeveringClient.FejlTekst);
                }
                else
                {
                   // Appended directly to the client's error text without any separator.
                   fejlTekst = fejlTekst + "Der logges ikke ekstra info til fil.";
                }
            }
            catch (Exception)
            {
                //Hvis ovenstående fejler skal det ikke forstyrre return - men der skal skrive en advarsel.
                //Advarslen tilføjes feltteksten og tilføjes slutningen
      
                fejlTekst = fejlTekst + "ekstra logfil fejlede." ;
            }


            return retur;
        }


        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 OpdaterDataTransportKlientSystemDB(
            SqlString serviceURL, SqlString loginNavn, SqlString password, SqlString domain
            , SqlGuid databaseGuid, SqlString databaseVersion
            , SqlString localPath
            , out SqlString databaseVersionNy
            , out SqlString fejlTekst)
        {


            DataLeveringClient dataLeveringClient = new DataLeveringClient(serviceURL.Value, loginNavn.Value, password.Value, domain.Value
                , databaseVersion.Value, databaseGuid.Value);


            // DatabaseVersionNy and FejlTekst are read from the client only after this call, so
            // they reflect its outcome. The signature takes databaseGuid before databaseVersion,
            // but the constructor receives them in the usual version-then-guid order.
            SqlInt32 retur = dataLeveringClient.OpdaterDataLeveringSystem(localPath.Value);
            fejlTekst = dataLeveringClient.FejlTekst;
            databaseVersionNy = dataLeveringClient.DatabaseVersionNy;

            return retur;
        }


        [Microsoft.SqlServer.Server.SqlProcedure]
        public static void SletFil([SqlFacet(MaxSize = 8000)] string filePath)
        {
            // Announces the call to the client immediately through RAISERROR WITH NOWAIT.
            PrintClient("-> [CLR].[SletFil]", true);

            FileInfo file = new FileInfo(filePath);

            // A missing file is not an error; the procedure then does nothing.
            if (file.Exists)
            {
                file.Delete();
            }


        }

        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 FindesFil([SqlFacet(MaxSize = 8000)] SqlString filePath)
        {
            // Returns 1 if the file exists and 0 otherwise. File.Exists also returns false for
            // malformed paths or paths the service account cannot see, rather than throwing.
            SqlInt32 retur = 0;
            if (System.IO.File.Exists(filePath.Value) == true)
            {
                retur = 1;
            }
            return retur;

        }


        [Microsoft.SqlServer.Server.SqlProcedure]
        public static void SkrivVarcharTilFil(
            [SqlFacet(MaxSize = -1)] string contents,
            [SqlFacet(MaxSize = 8000)] string path,
            [SqlFacet(MaxSize = 255)] string file)
        {
            // MaxSize -1 maps the parameter to nvarchar(max). If file is a rooted path,
            // Path.Combine ignores path. Any existing file is removed before the new one is
            // written.
            FileInfo fileInfo = new FileInfo(Path.Combine(path, file));

            if (fileInfo.Exists)
                fileInfo.Delete();

            // Encoding.Unicode writes UTF-16 little-endian, and WriteAllText with an explicit
            // Unicode encoding starts the file with a byte-order mark.
            File.WriteAllText(fileInfo.FullName, contents, System.Text.Encoding.Unicode);
        }

        [Microsoft.SqlServer.Server.SqlProcedure]
        public static void SkrivTomUnicodeFil(
            [SqlFacet(MaxSize = 8000)] string path,
            [SqlFacet(MaxSize = 255)] string file)
        {
            FileInfo fileInfo = new FileInfo(Path.Combine(path, file));

            if (fileInfo.Exists)
                fileInfo.Delete();

            // Produces an empty UTF-16 file, replacing any file of that name.
            File.WriteAllText(fileInfo.FullName, "", System.Text.Encoding.Unicode);
        }

        [Microsoft.SqlServer.Server.SqlProcedure]
        public static void SkrivVarcharTilAsciiFil(
            [SqlFacet(MaxSize = -1)] string contents,
            [SqlFacet(MaxSize = 8000)] string path,
            [SqlFacet(MaxSize = 255)] string file)
        {
            FileInfo fileInfo = new FileInfo(Path.Combine(path, file));
            
            if (fileInfo.Exists)
                fileInfo.Delete();

             // Encoding.ASCII replaces every character above 127 with '?', so, for example, "æ" is
             // written as "?".
             File.WriteAllText(fileInfo.FullName, contents, System.Text.Encoding.ASCII);
        }



        [Microsoft.SqlServer.Server.SqlProcedure]
        public static void UdfoerSQL([SqlFacet(MaxSize = -1)] string sql)
        {

            // The context connection runs in the caller's session and transaction, so the batch
            // sees the caller's temp tables and settings.
            using (SqlConnection connection = new SqlConnection("context connection=true"))
            {
                connection.Open();
                try
                {
                    using (SqlCommand cmd = new SqlCommand(sql, connection))
                    {
                        // Streams the batch's result sets and messages straight back to the
                        // caller.
                        SqlContext.Pipe.ExecuteAndSend(cmd);
                    }
                }
                catch (Exception x)
                {
                    // Sends the exception text line by line: each line drops a trailing \r from a
                    // CRLF ending and is cut to 3999 characters, because SqlPipe.Send rejects
                    // messages over 4000 characters. For example, a 5000-character stack line is
                    // sent as its first 3999 characters.
                    string xToString = "Fejl i UdfoerSQL : " + x.ToString();
                    string[] strArr = xToString.Split('\n');
                    foreach (var str in strArr)
                    {
                        string strUden = string.Empty;
                        if (str.EndsWith("\r"))
                        {
                            strUden = str.Remove(str.Length - 1);
                        }
                        else
                        {
                            strUden = str;
                        }

                        if (strUden.Length > 4000)
                        {
                            strUden = strUden.Remove(System.Math.Min(strUden.Length, 3999));
                        }
                        SqlContext.Pipe.Send(strUden);
                    }


                    // Only the first 3999 characters of a long batch are echoed back.
                    string strF = "SQL : " + sql;
                    if (strF.Length > 4000)
                    {
                        strF = strF.Remove(System.Math.Min(strF.Length, 3999));
                    }

                    SqlContext.Pipe.Send(strF);
                    // The caller, and UdfoerSQLFil, must see that the batch failed.
                    throw;
                }
                finally
                {
                    // Closes the connection before the rethrown exception leaves the method.
                    connection.Close();
                }
            }
        }


        [Microsoft.SqlServer.Server.SqlProcedure]
        public static void UdfoerSQLFil(
        [SqlFacet(MaxSize = -1)] string path,
        [SqlFacet(MaxSize = -1)] string sqlFile)
        {

            // sql and sqlBatch are declared outside the try so the catch can report the file text
            // and the last batch attempted.
            PrintClient("-> [CLR].[UdfoerSQLFil]", true);

            string sql = string.Empty;
            string sqlBatch = string.Empty;

            try
            {
                // As in the file writers, a rooted sqlFile makes Path.Combine ignore path.
                string sqlPath = Path.Combine(path, sqlFile);

                if (File.Exists(sqlPath))
                {
                    sql = File.ReadAllText(sqlPath);
                }
                else
                {
                    throw new Exception("Kunne ikke finde sql filen:" + sqlPath);
                }

                // GO must stand alone on its line, in any case, with optional surrounding
                // whitespace; Multiline makes ^ and $ match at line boundaries. Lines such as "go"
                // or "  GO  " split the script, while "GO 5" or "SELECT 1 GO" do not.
                string[] sqlBatches = Regex.Split(sql, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

                foreach (string batch in sqlBatches)
                {
                    sqlBatch = batch;
                    // Skips whitespace-only pieces, such as the empty text after a final GO.
                    if (sqlBatch.Trim() != string.Empty)
                    {
                        // Each batch opens its own context connection inside UdfoerSQL. The first
                        // failing batch throws, later batches are not run, and earlier ones are
                        // not undone here.
                        UdfoerSQL(sqlBatch);
                    }
                }
            }
            catch (Exception x)
            {
                // Få fat i Microsoft.SqlServer.Server.SqlContext.Pipe objektet
                SqlPipe sQLP = SqlContext.Pipe;

                // Udskriv fejlteksten
                sQLP.Send("Fejl i UdfoerSQLFil : " + x.ToString());
                // Also reached through UdfoerSQL's rethrow, so a failing batch produces both
                // UdfoerSQL's messages and these.
                sQLP.Send("SQL : " + sql);
                sQLP.Send("SQLBatch : " + sqlBatch);
                // The caller must see that the file was not run through.
                throw;
            }

        }


        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 CheckSSLThumbprint(SqlString URL, SqlString thumbprint)
        {

            // Returns 1 for a match or when no thumbprint is given, 0 for no match, and -1 for any
            // error.
            PrintClient("-> [CLR].[CheckSSLThumbprint]", true);
            int retur = 0;

            //Hvis der ikke angrives thumbprint, Er vi ligeglade med, om SSL overhovedet eksisterer, check er for at sikre at man ikke har valgt en forkert thumbprint !
            if (thumbprint.Value.Trim() == string.Empty)
            {
                // An empty or whitespace thumbprint returns 1 without contacting the URL. A SQL
                // NULL thumbprint throws here, outside the try.
                return 1;
            }
            
            // Placeholder so the error report has a value even if the failure comes before the
            // certificate is read.
            string serverThumbprint = "<unavailable>";
            try
            {
                // SecurityProtocol is process-wide, so this also applies to every later web
                // request in the AppDomain.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL.Value);

                // GetResponse performs the TLS handshake that fills ServicePoint.Certificate; a
                // non-success HTTP status throws WebException and leads to -1.
                using (HttpWebResponse resp1 = (HttpWebResponse)req.GetResponse())
                {
                    // do nothing; just need the ServicePoint 
                }

                X509Certificate2 cert2 = new X509Certificate2(req.ServicePoint.Certificate);

                serverThumbprint = cert2.Thumbprint.Trim();
                // Compares each ';'-separated entry, trimmed, with == against the uppercase hex
                // that Thumbprint returns. The comparison is case-sensitive, and the loop keeps
                // going after a match.
                foreach(string thumbPrintTest in thumbprint.Value.Split(';'))
                {
                    if (serverThumbprint == thumbPrintTest.Trim())
                        retur = 1;
                }            
            }

            catch (Exception ex)
            {
                // Få fat i Microsoft.SqlServer.Server.SqlContext.Pipe objektet
                SqlPipe sQLP = SqlContext.Pipe;

                // Udskriv fejlteksten
                sQLP.Send("Fejl i CheckSSLThumbprint : " + ex.ToString());
                sQLP.Send("URL : " + URL.Value);
                sQLP.Send("test thumbprint : " + thumbprint.Value);
                sQLP.Send("Server thumbprint : " + serverThumbprint.ToString());
                // Every failure, including a TLS or HTTP error, is reported to the caller and then
                // gives -1.
                retur = -1;
            }
            

            return retur;
        }



        [Microsoft.SqlServer.Server.SqlProcedure]
        public static SqlInt32 CheckSSLThumbprintBedre(SqlString URL, SqlString thumbprint)
        {
            // Logs the same procedure name as CheckSSLThumbprint and uses the same return codes:
            // 1, 0 and -1.
            PrintClient("-> [CLR].[CheckSSLThumbprint]", true);
            int retur = 0;

            // A SQL NULL thumbprint still throws on .Value here, before the try.
            if (string.IsNullOrWhiteSpace(thumbprint.Value))
            {
                // no thumbprint configured; no-op
                return 1;
            }

            string serverThumbprint = "<unavailable>";
            try
            {
                // Use TLS 1.2 explicitly
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // Also process-wide: revocation is checked during the handshake for every later
                // request in the AppDomain.
                ServicePointManager.CheckCertificateRevocationList = true;

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL.Value);

                // Avoid GET; don't follow redirects (redirect can point at another site)
                req.Method = "HEAD";
                // Both timeouts are in milliseconds. Timeout covers GetResponse, and
                // ReadWriteTimeout covers stream reads and writes.
                req.Timeout = 15000;               // 15s
                req.ReadWriteTimeout = 15000;
                // With redirects off, the certificate captured is the one presented by the host
                // named in URL.
                req.AllowAutoRedirect = false;

                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    // we just want ServicePoint.Certificate
                }

                // A null certificate, for example for a plain http URL, is reported and returns
                // -1.
                var leafCert = req.ServicePoint?.Certificate;
                if (leafCert == null)
                {
                    SqlContext.Pipe.Send("No certificate was exposed by the ServicePoint (TLS handshake may have failed).");
                    return -1;
                }

                X509Certificate2 cert2 = new X509Certificate2(leafCert);
                // Normalizes by removing all whitespace and uppercasing, so "ab cd 12" becomes
                // "ABCD12". Copied thumbprints then match even with spaces or lowercase.
                serverThumbprint = Regex.Replace(cert2.Thumbprint ?? string.Empty, @"\s+", string.Empty).ToUpperInvariant();

                // Accept multiple thumbprints, separated by ';'
                foreach (string candidate in thumbprint.Value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // RemoveEmptyEntries turns "A;;B;" into A and B; whitespace-only entries
                    // normalize to "" and are skipped by the length test.
                    var normalized = Regex.Replace(candidate ?? string.Empty, @"\s+", string.Empty).ToUpperInvariant();
                    if (normalized.Length > 0 && string.Equals(serverThumbprint, normalized, StringComparison.Ordinal))
                    {
                        retur = 1;
                        break;
                    }
                }

                // A mismatch is reported with both sides shown and returns 0.
                if (retur != 1)
                {
                    SqlContext.Pipe.Send("SSL thumbprint mismatch.");
                    SqlContext.Pipe.Send("Server thumbprint : " + serverThumbprint);
                    SqlContext.Pipe.Send("Configured thumbprints : " + thumbprint.Value);
                    SqlContext.Pipe.Send("URL : " + URL.Value);
                }
            }
            catch (Exception ex)
            {
                SqlContext.Pipe.Send("Fejl i CheckSSLThumbprint : " + ex.ToString());
                SqlContext.Pipe.Send("URL : " + URL.Value);
                SqlContext.Pipe.Send("Configured thumbprints : " + thumbprint.Value);
                SqlContext.Pipe.Send("Server thumbprint : " + serverThumbprint.ToString());
                // Any exception, including a revocation or timeout failure, gives -1.
                retur = -1;
            }

            return retur;
        }


        /// <summary>
        /// Both paths are resolved to absolute form, and an empty mappe means the current
        /// directory. The trailing separator keeps D:\data from accepting D:\data2\x. The
        /// comparison ignores case.
        /// </summary>
        private static bool ErUnderMappe(string mappe, string sti)
        {
            string fuldMappe = Path.GetFullPath(string.IsNullOrEmpty(mappe) ? "." : mappe);
            if (!fuldMappe.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fuldMappe += Path.DirectorySeparatorChar;
            }
            string fuldSti = Path.GetFullPath(sti);
            return fuldSti.StartsWith(fuldMappe, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// With flush, text goes out as severity-0 RAISERROR WITH NOWAIT in 3800-character pieces;
        /// for example, 9000 characters are sent as 3800, 3800 and 1400. Without flush, text goes
        /// through Pipe.Send in 4000-character pieces, so 9000 characters are sent as 4000, 4000
        /// and 1000.
        /// </summary>
        public static void PrintClient(string str, bool flush)
        {
            if (flush)
            {

                try
                {
                    using (SqlConnection cn = new SqlConnection("context connection=true"))
                    {
                        cn.Open();

                        while (str.Length > 3800)
                        {
                            // The text travels as the @msg argument to %s, so '%' characters in it
                            // are not read as format codes.
                            SqlCommand cmd2 = new SqlCommand(";raiserror('%s', 0, 0, @msg) with nowait;", cn);
                            cmd2.Parameters.AddWithValue("@msg", str.Substring(0, 3800));
                            SqlContext.Pipe.ExecuteAndSend(cmd2);
                            str = str.Substring(3800);
                        }


                        // Any failure to open the connection or send is swallowed, so printing
                        // never breaks the calling procedure.
                        SqlCommand cmd = new SqlCommand(";raiserror('%s', 0, 0, @msg) with nowait;", cn);
                        cmd.Parameters.AddWithValue("@msg", str);
                        SqlContext.Pipe.ExecuteAndSend(cmd);
                    }
                }
                catch
                {
                    // do nothing or handle the exception here
                }
            }
            else
            {
                while (str.Length > 4000)
                {
                    SqlContext.Pipe.Send(str.Substring(0, 4000));
                    str = str.Substring(4000);
                }
                SqlContext.Pipe.Send(str);
            }
        }
    };
}
