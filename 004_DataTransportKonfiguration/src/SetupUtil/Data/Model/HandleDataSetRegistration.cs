using System.Collections.Generic;
using System.Linq;

namespace SetupUtil.Data.Model
{
    /// <summary>
    /// Compares the data sets registered in the database with those now chosen. A data set is the
    /// same when KildeSystemTypeID and SystemID match.
    /// </summary>
    public class HandleDataSetRegistration
    {
        private readonly List<DatasaetDatabaseInfo> registered;
        private readonly List<DatasaetDatabaseInfo> chosen;

        public HandleDataSetRegistration(List<DatasaetDatabaseInfo> registered, List<DatasaetDatabaseInfo> chosen)
        {
            this.registered = registered;
            this.chosen = chosen;
        }

        /// <summary>Chosen but not registered.</summary>
        public List<DatasaetDatabaseInfo> GetAdded()
        {
            return chosen.Where(c => !registered.Any(r => IsSame(r, c))).ToList();
        }

        /// <summary>Registered but no longer chosen.</summary>
        public List<DatasaetDatabaseInfo> GetDeSelected()
        {
            return registered.Where(r => !chosen.Any(c => IsSame(r, c))).ToList();
        }

        private static bool IsSame(DatasaetDatabaseInfo a, DatasaetDatabaseInfo b)
        {
            return a.KildeSystemTypeID == b.KildeSystemTypeID && a.SystemID == b.SystemID;
        }
    }
}
