using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataTransportKonfiguration;
using DataTransportKonfiguration.DialogForm;
using SetupUtil.ServiceReferenceDataTransportService;
using Xunit;

namespace DataTransport.Tests
{
    [Collection("Wizard")]
    public class WelcomeDialogTests
    {
        private readonly WizardFixture stub;

        public WelcomeDialogTests(WizardFixture stub)
        {
            this.stub = stub;
        }

        [Fact]
        public void The_program_starts_on_the_Welcome_step_and_logs_to_a_timestamped_file()
        {
            var folder = TestPaths.NewFolder();
            var program = Path.Combine(TestPaths.WizardFolder, "DataTransportKonfiguration.exe");
            using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + program + "\"") { WorkingDirectory = folder, UseShellExecute = false }))
            {
                for (var i = 0; i < 100 && Directory.GetFiles(folder, "output_*.txt").Length == 0; i++)
                {
                    Thread.Sleep(100);
                }
                Thread.Sleep(1000);
                Assert.False(process.HasExited);
                process.Kill();
            }
            Assert.Matches(@"output_\d{8}_\d{6}\.txt$", Directory.GetFiles(folder, "output_*.txt").Single());

            using (var wizard = WizardFixture.NewWizard())
            {
                Assert.True(WizardFixture.Find<WelcomeDialog>(wizard, "WelcomeDialog").Visible);
                Assert.Equal("1.0.0", WizardFixture.Find<Label>(wizard, "labelVersion").Text);
                Assert.False(WizardFixture.Find<Button>(wizard, "buttonNext").Enabled);
            }
        }

        [Fact]
        public void A_second_start_waits_in_WizardWait_and_Cancel_ends_it()
        {
            using (var running = new Mutex(true, "DataTransportKonfiguration.Mutex"))
            {
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                string shown = null;
                timer.Tick += (s, e) =>
                {
                    var wait = Application.OpenForms.OfType<WizardWait>().FirstOrDefault();
                    if (wait != null)
                    {
                        timer.Stop();
                        shown = wait.Text;
                        wait.CancelButton.PerformClick();
                    }
                };
                timer.Start();
                var check = typeof(WizardWait).Assembly.GetType("DataTransportKonfiguration.Program").GetMethod("TjekForKoerendeInstanser", BindingFlags.NonPublic | BindingFlags.Static);
                var arguments = new object[] { null };

                var stop = (bool)check.Invoke(null, arguments);

                Assert.True(stop);
                Assert.NotNull(shown);
                running.ReleaseMutex();
            }
        }

        [Fact]
        public void A_right_login_fetches_the_data_sets_and_enables_Next()
        {
            using (var wizard = WizardFixture.LoggedIn(StubFixture.User, StubFixture.Password, TestPaths.NewFolder()))
            {
                var status = WizardFixture.Find<Label>(wizard, "labelWebserviceStatus");
                Assert.Equal("Status: Forbindelse ok!", status.Text);
                Assert.Equal(Color.Green, status.ForeColor);
                Assert.Contains("Programversion '1.0.0' er ok!", WizardFixture.Find<TextBox>(wizard, "textBoxInfo").Text);
                Assert.Equal(2, WizardFixture.Find<WelcomeDialog>(wizard, "WelcomeDialog").StateEntity.DataSaetGruppeList.Length);
                Assert.True(WizardFixture.Find<Button>(wizard, "buttonNext").Enabled);

                WizardFixture.Find<Button>(wizard, "buttonNext").PerformClick();

                Assert.True(WizardFixture.Find<DatabaseDialog>(wizard, "DatabaseDialog").Visible);
                Assert.False(WizardFixture.Find<WelcomeDialog>(wizard, "WelcomeDialog").Visible);
            }
        }

        [Fact]
        public void A_wrong_password_fails_the_login()
        {
            using (var wizard = WizardFixture.LoggedIn(StubFixture.User, "forkert", TestPaths.NewFolder()))
            {
                var status = WizardFixture.Find<Label>(wizard, "labelWebserviceStatus");
                Assert.StartsWith("Status: Forbindelse fejlet", status.Text);
                Assert.Equal(Color.Red, status.ForeColor);
                Assert.False(WizardFixture.Find<Button>(wizard, "buttonNext").Enabled);
            }
        }

        [Fact]
        public void An_older_program_version_is_refused()
        {
            stub.Data("programversion.txt", "2.0.0");
            try
            {
                using (var wizard = WizardFixture.LoggedIn(StubFixture.User, StubFixture.Password, TestPaths.NewFolder()))
                {
                    var status = WizardFixture.Find<Label>(wizard, "labelWebserviceStatus");
                    Assert.Equal("Programversion '1.0.0' er ikke den seneste. Hent ny version!.", status.Text);
                    Assert.Equal(Color.Red, status.ForeColor);
                    Assert.False(WizardFixture.Find<Button>(wizard, "buttonNext").Enabled);
                }
            }
            finally
            {
                stub.Data("programversion.txt", "1.0.0");
            }
        }

        [Fact]
        public void A_login_without_data_sets_is_told_so()
        {
            using (var wizard = WizardFixture.LoggedIn("tom", "tom", TestPaths.NewFolder()))
            {
                var status = WizardFixture.Find<Label>(wizard, "labelStatusDatasaet");
                Assert.Equal("Det valgte login har ingen datasæt!", status.Text);
                Assert.Equal(Color.Red, status.ForeColor);
                Assert.False(WizardFixture.Find<Button>(wizard, "buttonNext").Enabled);
            }

            // A data set list the service fails to give is told as not fetched.
            var broken = stub.Data(Path.Combine("kildedata", "tom.txt"), "3;IndFak\n");
            try
            {
                using (var wizard = WizardFixture.LoggedIn("tom", "tom", TestPaths.NewFolder()))
                {
                    Assert.Equal("Datasæt er ikke hentet.", WizardFixture.Find<Label>(wizard, "labelStatusDatasaet").Text);
                    Assert.False(WizardFixture.Find<Button>(wizard, "buttonNext").Enabled);
                }
            }
            finally
            {
                File.Delete(broken);
            }
        }

        [Fact]
        public void Next_needs_a_parent_a_folder_and_a_fetched_non_empty_list()
        {
            bool autoPress;
            var alone = new WelcomeDialog { State = new System.Collections.Hashtable { { "SqlServerList", "x" } }, StateEntity = new SetupUtil.StateEntity { SelectedFolderBase = "/tmp", ErKildeDataListeHentet = true, DataSaetGruppeList = new[] { new DataSaetGruppe() } } };
            alone.CheckAndUpdateNextButtonStatus(out autoPress);
            Assert.False(autoPress);

            using (var wizard = WizardFixture.NewWizard())
            {
                var welcome = WizardFixture.Find<WelcomeDialog>(wizard, "WelcomeDialog");
                var next = WizardFixture.Find<Button>(wizard, "buttonNext");
                var label = WizardFixture.Find<Label>(wizard, "labelStatusDatasaet");

                welcome.StateEntity.SelectedFolderBase = "";
                welcome.CheckAndUpdateNextButtonStatus(out autoPress);
                Assert.False(autoPress);
                Assert.False(label.Visible);

                welcome.StateEntity.SelectedFolderBase = "/tmp";
                welcome.StateEntity.ErKildeDataListeHentet = false;
                welcome.CheckAndUpdateNextButtonStatus(out autoPress);
                Assert.Equal("Datasæt er ikke hentet.", label.Text);
                Assert.False(next.Enabled);

                welcome.StateEntity.ErKildeDataListeHentet = true;
                welcome.StateEntity.DataSaetGruppeList = new DataSaetGruppe[0];
                welcome.CheckAndUpdateNextButtonStatus(out autoPress);
                Assert.Equal("Det valgte login har ingen datasæt!", label.Text);
                Assert.False(next.Enabled);

                welcome.StateEntity.DataSaetGruppeList = new[] { new DataSaetGruppe() };
                welcome.CheckAndUpdateNextButtonStatus(out autoPress);
                Assert.True(autoPress);
                Assert.True(next.Enabled);
            }
        }
    }
}
