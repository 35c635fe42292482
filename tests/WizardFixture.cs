using System;
using System.IO;
using System.Linq;
using System.Configuration;
using System.ServiceModel.Configuration;
using System.Windows.Forms;
using DataTransportKonfiguration;
using Xunit;

namespace DataTransport.Tests
{
    /// <summary>
    /// The service stand-in for the wizard, on the port of the configuration service address in the
    /// wizard's App.config, which the tests run with.
    /// </summary>
    public class WizardFixture : StubFixture
    {
        public WizardFixture() : base(((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints[0].Address.Port, true)
        {
            Data("programversion.txt", "1.0.0");
            Data(Path.Combine("kildedata", User + ".txt"), "3;IndFak;BK01;Bogføringskreds 01\n3;IndFak;BK02;Bogføringskreds 02\n5;RejsUd;R100;Rejser\n");
        }

        /// <summary>A new wizard window, shown, on its Welcome step.</summary>
        public static SetupDialog NewWizard()
        {
            var wizard = new SetupDialog();
            wizard.Show();
            Application.DoEvents();
            return wizard;
        }

        /// <summary>A new wizard after Login on the Welcome step with the data folder given.</summary>
        public static SetupDialog LoggedIn(string user, string password, string folder)
        {
            var wizard = NewWizard();
            Find<TextBox>(wizard, "textBoxDataInstallationsfolder").Text = folder;
            Find<TextBox>(wizard, "textBoxBrugernavn").Text = user;
            Find<TextBox>(wizard, "textBoxPassword").Text = password;
            Find<Button>(wizard, "buttonCredentials").PerformClick();
            return wizard;
        }

        /// <summary>A new wizard, logged in, on its Database step.</summary>
        public static SetupDialog AtDatabaseStep(string folder)
        {
            var wizard = LoggedIn(StubFixture.User, StubFixture.Password, folder);
            Find<Button>(wizard, "buttonNext").PerformClick();
            return wizard;
        }

        /// <summary>A new wizard on its data set step, for a new database KlientDb.</summary>
        public static SetupDialog AtDataSetStep(string folder)
        {
            var wizard = AtDatabaseStep(folder);
            Find<TextBox>(wizard, "textBoxDatabaseNavnNy").Text = "KlientDb";
            Find<Button>(wizard, "buttonNext").PerformClick();
            Application.DoEvents();
            return wizard;
        }

        /// <summary>Raises a control's protected event method, as Windows Forms does on a key or mouse action.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }

    [CollectionDefinition("Wizard")]
    public class WizardCollection : ICollectionFixture<WizardFixture>
    {
    }
}
