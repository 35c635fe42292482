namespace SetupUtil.DialogForm
{
    /// <summary>A data set as the grids show it; the columns bind to these property names.</summary>
    public class DatasaetVis
    {
        public DatasaetVis(int kildeSystemTypeID, string systemId, string navn, string kildeSystemTypeNavn)
        {
            KildeSystemTypeID = kildeSystemTypeID;
            SystemId = systemId;
            Navn = navn;
            KildeSystemTypeNavn = kildeSystemTypeNavn;
        }

        public int KildeSystemTypeID { get; set; }
        public string SystemId { get; set; }
        public string Navn { get; set; }
        public string KildeSystemTypeNavn { get; set; }
    }
}
