/*
 * Maps the grid's DatasaetVis rows to DatasaetDatabaseInfo records, the shape that
 * HandleDataSetRegistration compares against the rows already registered in the database.
 */
using System.Collections.Generic;
using System.Linq;
using SetupUtil.DialogForm;

namespace SetupUtil.Data.Model
{
    /// <summary>A data set registered in the database's [System].[DatabaseInfo] table.</summary>
    public class DatasaetDatabaseInfo
    {
        public int DatabaseInfoID { get; set; }
        public int KildeSystemTypeID { get; set; }
        public string SystemID { get; set; }
        public string Navn { get; set; }

        public static List<DatasaetDatabaseInfo> ConvertDataSaetToDatabaseInfoList(List<DatasaetVis> datasaetList)
        {
            // DatabaseInfoID stays 0 on every result because DatasaetVis has no database key; an
            // empty list gives an empty list, and a null one throws.
            return datasaetList.Select(d => new DatasaetDatabaseInfo { KildeSystemTypeID = d.KildeSystemTypeID, SystemID = d.SystemId, Navn = d.Navn }).ToList();
        }
    }
}
