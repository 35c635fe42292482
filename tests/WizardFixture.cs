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
            Data(Path.Combine("kildedata", User + ".txt"), "3;IndFak;BK01;Bogføringskreds 01\n3;IndFak;BK02;Bogføringskreds 02\n5;RejsUd;R100;Rejser 100\n");
        }

        /// <summary>A new wizard window, shown, on its Welcome step.</summary>
        public static SetupDialog NewWizard()
        {
            var wizard = new SetupDialog();
            wizard.Show();
            Application.DoEvents();
            return wizard;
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
