using System;
using System.IO;
using System.Windows.Forms;
using DataTransportKonfiguration.DialogForm;
using Xunit;

namespace DataTransport.Tests
{
    [Collection("Wizard")]
    public class InstallDialogTests
    {
        [Fact]
        public void A_new_database_is_set_up_step_by_step_until_the_minimal_database_fails()
        {
            var folder = TestPaths.NewFolder();
            var program = Path.Combine(TestPaths.Root, "004_DataTransportKonfiguration", "bin", TestPaths.Configuration, "net48");
            var working = Environment.CurrentDirectory;
            Environment.CurrentDirectory = program;
            try
            {
                using (var wizard = WizardFixture.NewWizard())
                {
                    var next = WizardFixture.Find<Button>(wizard, "buttonNext");
                    WizardFixture.Find<TextBox>(wizard, "textBoxDataInstallationsfolder").Text = folder;
                    WizardFixture.Find<TextBox>(wizard, "textBoxBrugernavn").Text = StubFixture.User;
                    WizardFixture.Find<TextBox>(wizard, "textBoxPassword").Text = StubFixture.Password;
                    WizardFixture.Find<Button>(wizard, "buttonCredentials").PerformClick();
                    next.PerformClick();

                    var name = WizardFixture.Find<TextBox>(wizard, "textBoxDatabaseNavnNy");
                    var status = WizardFixture.Find<Label>(wizard, "labelDatabaseNavnStatus");
                    name.Text = "Klient-Db";
                    Assert.Equal("Databasenavnet indeholder ulovlige tegn!", status.Text);
                    Assert.False(next.Enabled);
                    name.Text = "KlientDb";
                    Assert.Equal("Ok", status.Text);
                    Assert.True(next.Enabled);
                    next.PerformClick();

                    var available = WizardFixture.Find<DataGridView>(wizard, "dataGridViewVaelgDatasaet");
                    Application.DoEvents();
                    Assert.Equal("3", WizardFixture.Find<Label>(wizard, "labelCountAvailable").Text);
                    available.ClearSelection();
                    available.Rows[0].Selected = true;
                    WizardFixture.Find<Button>(wizard, "buttonTilfoejSelectede").PerformClick();
                    Assert.Equal("1", WizardFixture.Find<Label>(wizard, "labelCountSelected").Text);
                    Assert.Equal("2", WizardFixture.Find<Label>(wizard, "labelCountAvailable").Text);
                    Assert.True(next.Enabled);
                    next.PerformClick();

                    Assert.Contains("Databasen navngives KlientDb", WizardFixture.Find<TextBox>(wizard, "tbxOverview").Text);
                    Assert.False(next.Enabled);
                    WizardFixture.Find<Button>(wizard, "button1").PerformClick();
                    Assert.True(next.Enabled);
                    Assert.False(WizardFixture.Find<Button>(wizard, "buttonBack").Enabled);
                    next.PerformClick();

                    var text = WizardFixture.Find<TextBox>(wizard, "tbxStatus").Text;
                    Assert.Contains("*Databasenavn: KlientDb", WizardFixture.Find<TextBox>(wizard, "textBoxSummery").Text);
                    Assert.True(File.Exists(Path.Combine(folder, "DataTransportSystem", "System", "7z")));
                    Assert.True(File.Exists(Path.Combine(folder, "DataTransportSystem", "System", "InstallDacpac.dll")));
                    Assert.Contains("Installationen af minimal database er fejlet! Installation afbrydes", text);
                    Assert.True(WizardFixture.Find<Button>(wizard, "buttonClose").Enabled);
                }
            }
            finally
            {
                Environment.CurrentDirectory = working;
            }
        }
    }
}
