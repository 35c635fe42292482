/*
 * Starts the setup dialog as a single instance unless SystemHelper allows several, using a named
 * mutex that a running copy holds. Console output is redirected to a timestamped file only after
 * the mutex check, so messages written while waiting do not reach that file. Any exception from
 * the dialog is logged with its inner exception and shown to the user, and the mutex is released
 * at the end.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DataTransportKonfiguration.Tools;

namespace DataTransportKonfiguration
{

    internal static class Program
    {
        /// <summary>
        /// Initialized when the class loads by calling GetLogFileNamePrimary while this field is
        /// still null, so the timestamp is fixed once and later calls return the same name.
        /// </summary>
        static readonly string LogFileNamePrimary = GetLogFileNamePrimary();

        /// <summary>
        /// Der skal startes applikation hvis:
        /// 1) der returneres mutex til main,
        /// 2) eller hvis det er tilladt med flere instanser (Alt el)
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Mutex mutex = null;
            // A true result means the user cancelled waiting, so the program exits before logging
            // starts.
            if (!SystemHelper.TilladFlereInstancer() && TjekForKoerendeInstanser(out mutex)) return;
            
            SetupLogging();

            try
            {
                Application.Run(new SetupDialog());
            }
            catch (Exception exc)
            {
                string message = exc.Message + Environment.NewLine + exc.StackTrace;

                Console.WriteLine(message);

                if (exc.InnerException != null)
                {
                    string message2 = exc.InnerException.Message + Environment.NewLine + exc.InnerException.StackTrace;
                    message += (Environment.NewLine);
                    message += (message2);
                    Console.WriteLine(message2);
                }

                MessageBox.Show(message);
                Console.Out.Flush();
            }
            finally
            {
                // Non-null only when this process owns the mutex, either created new or acquired
                // through WaitOne.
                if (mutex != null) mutex.ReleaseMutex();

                Console.Out.Flush();
            }


        }

        private static bool TjekForKoerendeInstanser(out Mutex mutex)
        {
            bool createdNew;
            // Passing true requests initial ownership, but when createdNew is false another
            // process already holds the name and this process does not own it yet.
            mutex = new Mutex(true, "DataTransportKonfiguration.Mutex", out createdNew);
            if (!createdNew)
            {
                Console.WriteLine("Venter på anden instans af Setup Applikationen kører færdig.");
                Console.Out.Flush();
                var wizardWait = new WizardWait();
                var res = wizardWait.ShowDialog();

                if (res == DialogResult.OK)
                {
                    // Blocks until the other instance releases the mutex, after which this thread
                    // owns it and Main releases it in its finally block.
                    mutex.WaitOne();
                }
                else
                {
                    Console.WriteLine("Kørsel afbrudt af bruger.");
                    Console.Out.Flush();
                    return true;
                }
            }

            return false;
        }


        

        private static void CopyLogFile()
        {
            try
            {
                File.Copy(GetLogFileNamePrimary(), GetLogFileNameSecondary(), true);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                Console.WriteLine(exc.Message);
                File.AppendAllText("c:\\datatransportKonfigurationErrorLog.log", exc.Message);
                throw;
            }
        }


        private static void SetupLogging()
        {
            
            var fileInfo = new FileInfo(LogFileNamePrimary);
            if (!Directory.Exists(fileInfo.DirectoryName)) Directory.CreateDirectory(fileInfo.DirectoryName);
            // StreamWriter does not flush automatically by default, which is why writes are
            // followed by explicit Console.Out.Flush calls.
            Console.SetOut(new StreamWriter(fileInfo.FullName));
            Console.Out.Flush();
        }

        private static string GetLogFileNameSecondary()
        {
            var fileName = "output.txt";
            var path = Environment.CurrentDirectory;
            var logFileName = Path.Combine(path, fileName);
            return logFileName;
        }

        private static string GetLogFileNamePrimary()
        {
            if (LogFileNamePrimary != null) return LogFileNamePrimary;

            // The sortable "s" format, with colons, dashes and the T replaced, gives a name like
            // output_yyyyMMdd_HHmmss.txt.
            var fileName = "output_" + DateTime.Now.ToString("s").Replace(":", "").Replace("-", "").Replace("T", "_") + ".txt";
            var path = Environment.CurrentDirectory;
            var logFileName = Path.Combine(path, fileName);
            return logFileName;
        }
    }
}
