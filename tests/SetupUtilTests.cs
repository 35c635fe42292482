using System.Collections.Generic;
using System.Linq;
using SetupUtil.Data.Model;
using SetupUtil.Utilities;
using Xunit;

namespace DataTransport.Tests
{
    public class SetupUtilTests
    {
        private static DatasaetDatabaseInfo Info(int kildeSystemTypeID, string systemID, int databaseInfoID = 0)
        {
            return new DatasaetDatabaseInfo { KildeSystemTypeID = kildeSystemTypeID, SystemID = systemID, Navn = systemID, DatabaseInfoID = databaseInfoID };
        }

        [Fact]
        public void HandleDataSetRegistration_matches_on_source_type_and_SystemID()
        {
            var registered = new List<DatasaetDatabaseInfo> { Info(3, "BK01", 1), Info(3, "BK02", 2), Info(5, "BK01", 3) };
            var chosen = new List<DatasaetDatabaseInfo> { Info(3, "BK01"), Info(5, "BK02"), Info(3, "R100") };

            var registration = new HandleDataSetRegistration(registered, chosen);

            Assert.Equal(new[] { "5:BK02", "3:R100" }, registration.GetAdded().Select(d => d.KildeSystemTypeID + ":" + d.SystemID));
            Assert.Equal(new[] { 2, 3 }, registration.GetDeSelected().Select(d => d.DatabaseInfoID));
        }

        [Theory]
        [InlineData("KlientDb", true)]
        [InlineData("_Data_2", true)]
        [InlineData("2Data", false)]
        [InlineData("Klient Db", false)]
        [InlineData("Klient-Db", false)]
        [InlineData("Db]; DROP DATABASE x", false)]
        public void IsDatabaseNameAccepted_takes_regular_identifiers_only(string name, bool accepted)
        {
            Assert.Equal(accepted, GenerelUtilities.IsDatabaseNameAccepted(name));
        }
    }
}
