/*
 * Drives the setup wizard's Database step through WizardFixture. The tests find its controls by
 * name, click buttons, type names, and read the status labels, the error provider and whether Next
 * is enabled. They expect that no SQL Server can be reached on the machine, so the server check
 * fails and the list of existing databases stays empty. Whether Next is enabled follows the name
 * checks for a new database, and the choice of a listed one for an existing database.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTransportKonfiguration.DialogForm;
using Xunit;

namespace DataTransport.Tests
{
    /// <summary>
    /// In xUnit, test classes in the same collection do not run in parallel with each other.
    /// </summary>
    [Collection("Wizard")]
    public class DatabaseDialogTests
    {
        [Fact]
        public void The_Database_step_lists_the_servers_and_marks_one_that_cannot_be_reached()
        {
            using (var wizard = WizardFixture.AtDatabaseStep(TestPaths.NewFolder()))
            {
                var servers = WizardFixture.Find<ComboBox>(wizard, "cbxDatabaseServer");
                var dialog = WizardFixture.Find<DatabaseDialog>(wizard, "DatabaseDialog");
                // The error provider is private, so reflection reads it to see the error it sets
                // on the server box.
                var errors = (ErrorProvider)typeof(DatabaseDialog).GetField("errProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);

                Assert.Equal(new[] { "localhost", @".\SQLEXPRESS" }, servers.Items.Cast<string>().Take(2));
                Assert.Equal("localhost", servers.Text);
                // Nothing answers at localhost here, so "Use server" sets an error on the box and
                // writes a message.
                WizardFixture.Find<Button>(wizard, "btnUseServer").PerformClick();
                Assert.NotEmpty(errors.GetError(servers));
                Assert.NotEmpty(WizardFixture.Find<TextBox>(wizard, "textBoxMessage").Text);
            }
        }

        [Fact]
        public void A_new_name_is_checked_for_empty_then_illegal_characters_and_Next_follows_the_checks()
        {
            using (var wizard = WizardFixture.AtDatabaseStep(TestPaths.NewFolder()))
            {
                var name = WizardFixture.Find<TextBox>(wizard, "textBoxDatabaseNavnNy");
                var status = WizardFixture.Find<Label>(wizard, "labelDatabaseNavnStatus");
                var next = WizardFixture.Find<Button>(wizard, "buttonNext");

                // The checks run each time the text changes. An empty name is reported first,
                // before any check for characters.
                Assert.Equal("Databasenavnet må ikke være tomt!", status.Text);
                Assert.False(next.Enabled);
                // "1Klient" is refused because it starts with a digit, and "Klient_Db" shows that
                // an underscore is allowed.
                name.Text = "1Klient";
                Assert.Equal("Databasenavnet indeholder ulovlige tegn!", status.Text);
                Assert.False(next.Enabled);
                name.Text = "Klient_Db";
                Assert.Equal("Ok", status.Text);
                Assert.True(next.Enabled);
                name.Text = "";
                Assert.Equal("Databasenavnet må ikke være tomt!", status.Text);
                Assert.False(next.Enabled);
            }
        }

        [Fact]
        public void An_existing_database_turns_Next_on_only_once_one_listed_is_chosen()
        {
            using (var wizard = WizardFixture.AtDatabaseStep(TestPaths.NewFolder()))
            {
                var next = WizardFixture.Find<Button>(wizard, "buttonNext");
                var databases = WizardFixture.Find<ComboBox>(wizard, "comboBoxEksisterendeDatabase");
                WizardFixture.Find<TextBox>(wizard, "textBoxDatabaseNavnNy").Text = "KlientDb";
                Assert.True(next.Enabled);

                // The unreachable server lists no databases, so "existing" gives an empty list and
                // turns Next off until an entry is chosen.
                WizardFixture.Find<RadioButton>(wizard, "radioButtonEksisterende").PerformClick();
                Assert.Empty(databases.Items);
                Assert.False(next.Enabled);

                // As the server lists a database that holds the system's flag table.
                databases.Items.Add("KlientDb");
                databases.SelectedIndex = 0;
                Assert.True(next.Enabled);
                // The status shows server\database and the number of rows, which is 0 here.
                Assert.Equal(@"localhost\KlientDb. Antal poster: 0.", WizardFixture.Find<Label>(wizard, "labelEksisterendeDbStatus").Text);

                // A new name, then back to the Welcome step and on again: the listed database is no
                // longer the saved one, so the selection is cleared, and that repairs nothing. The
                // server that can't be read then lists none of the earlier databases.
                WizardFixture.Find<RadioButton>(wizard, "radioButtonNy").PerformClick();
                WizardFixture.Find<TextBox>(wizard, "textBoxDatabaseNavnNy").Text = "Andet";
                WizardFixture.Find<Button>(wizard, "buttonBack").PerformClick();
                // InFolder runs the click with the given current directory and returns the log
                // written meanwhile. The log must not show the step that drops stored procedures.
                var log = InstallDialogTests.InFolder(Environment.CurrentDirectory, next.PerformClick);
                Assert.DoesNotContain("Udfører Drop SP", log);
                Assert.Empty(databases.Items);
            }
        }
    }
}
