using System;
using System.IO;
using System.Windows.Forms;
using DataTransportKonfiguration.Tools;
using Xunit;

namespace DataTransport.Tests
{
    [Collection("Wizard")]
    public class InstallDialogTests
    {
        /// <summary>Runs the action in the folder given, with the console written to a string, as the program writes its log.</summary>
        internal static string InFolder(string folder, Action action)
        {
            var working = Environment.CurrentDirectory;
            var console = Console.Out;
            var log = new StringWriter();
            Environment.CurrentDirectory = folder;
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
                Environment.CurrentDirectory = working;
            }
            return log.ToString();
        }

        /// <summary>From the data set step: one data set chosen, Verify approved, Next into the Install step.</summary>
        private static void ChooseOneVerifyAndInstall(Form wizard)
        {
            var next = WizardFixture.Find<Button>(wizard, "buttonNext");
            var available = WizardFixture.Find<DataGridView>(wizard, "dataGridViewVaelgDatasaet");
            available.ClearSelection();
            available.Rows[0].Selected = true;
            WizardFixture.Find<Button>(wizard, "buttonTilfoejSelectede").PerformClick();
            next.PerformClick();

            Assert.Equal("Databasen navngives KlientDb og den installeres på server:localhost", WizardFixture.Find<TextBox>(wizard, "tbxOverview").Text);
            Assert.False(next.Enabled);
            WizardFixture.Find<Button>(wizard, "button1").PerformClick();
            Assert.True(next.Enabled);
            Assert.False(WizardFixture.Find<Button>(wizard, "buttonBack").Enabled);
            next.PerformClick();
        }

        [Fact]
        public void A_new_database_copies_the_system_files_and_stops_when_the_minimal_database_fails()
        {
            var folder = TestPaths.NewFolder();
            string text = null;
            var log = InFolder(TestPaths.WizardFolder, () =>
            {
                using (var wizard = WizardFixture.AtDataSetStep(folder))
                {
                    ChooseOneVerifyAndInstall(wizard);

                    text = WizardFixture.Find<TextBox>(wizard, "tbxStatus").Text;
                    Assert.Contains("*Databasenavn: KlientDb", WizardFixture.Find<TextBox>(wizard, "textBoxSummery").Text);
                    Assert.True(WizardFixture.Find<Button>(wizard, "buttonClose").Enabled);
                }
            });

            Assert.Contains("Installationen af minimal database er fejlet! Installation afbrydes", text);
            Assert.DoesNotContain("Gemmer Systemflag", text);
            Assert.True(File.Exists(Path.Combine(folder, "DataTransportSystem", "System", "7z")));
            Assert.True(File.Exists(Path.Combine(folder, "DataTransportSystem", "System", "InstallDacpac.dll")));
            Assert.Contains("Installationen af minimal database er fejlet!", log);
            Assert.Contains("*Databasenavn: KlientDb", log);
        }

        [Fact]
        public void An_existing_database_stops_at_its_first_SQL_Server_call()
        {
            string text = null;
            InFolder(TestPaths.WizardFolder, () =>
            {
                using (var wizard = WizardFixture.AtDatabaseStep(TestPaths.NewFolder()))
                {
                    WizardFixture.Find<RadioButton>(wizard, "radioButtonEksisterende").PerformClick();
                    var databases = WizardFixture.Find<ComboBox>(wizard, "comboBoxEksisterendeDatabase");
                    databases.Items.Add("KlientDb");
                    databases.SelectedIndex = 0;
                    WizardFixture.Find<Button>(wizard, "buttonNext").PerformClick();
                    Application.DoEvents();
                    ChooseOneVerifyAndInstall(wizard);

                    text = WizardFixture.Find<TextBox>(wizard, "tbxStatus").Text;
                    Assert.True(WizardFixture.Find<Button>(wizard, "buttonClose").Enabled);
                }
            });

            Assert.Contains("Installation af database fejlede. Send logfilen til administrator og luk programmet.", text);
            Assert.DoesNotContain("Eksisterende database...", text);
        }

        [Fact]
        public void CopySystemFiles_copies_missing_and_different_files_and_skips_equal_ones()
        {
            var source = TestPaths.NewFolder();
            var target = Path.Combine(TestPaths.NewFolder(), "System");
            Directory.CreateDirectory(Path.Combine(source, "7zip"));
            Directory.CreateDirectory(Path.Combine(source, "InstallDacpac"));
            File.WriteAllText(Path.Combine(source, "7zip", "7z"), "ny 7z");
            File.WriteAllText(Path.Combine(source, "InstallDacpac", "InstallDacpac.dll"), "ny");
            File.WriteAllText(Path.Combine(source, "InstallDacpac", "lige.txt"), "kilde");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "InstallDacpac.dll"), "gammel");
            File.WriteAllText(Path.Combine(target, "lige.txt"), "maal!");

            InFolder(source, () => Assert.True(FileHelper.CopySystemFiles(target)));

            Assert.Equal("ny 7z", File.ReadAllText(Path.Combine(target, "7z")));
            Assert.Equal("ny", File.ReadAllText(Path.Combine(target, "InstallDacpac.dll")));
            Assert.Equal("maal!", File.ReadAllText(Path.Combine(target, "lige.txt")));
        }
    }
}
