/*
 * Turns service DataSaet records into DatasaetVis rows for display, attaching to each the source
 * system type name taken from the supplied groups. A list of id/name pairs is built from the
 * groups first, then each record looks up its name in that list.
 */
using SetupUtil.DialogForm;
using SetupUtil.ServiceReferenceDataTransportService;
using System.Collections.Generic;
using System.Linq;

namespace DataTransportKonfiguration.DialogForm
{
    public class DatasaetUtil
	{
		public List<DatasaetVis> MapDataSaetToDatasaetVis(IEnumerable<DataSaet> datasaetList, IEnumerable<DataSaetGruppe> pDataSaetGruppeList)
		{
			var kildeSystemTypeList = GetListKildeSystemType(pDataSaetGruppeList);

			List<DatasaetVis> datasaetViewList = new List<DatasaetVis>();
			foreach (DataSaet dataSaet in datasaetList)
			{
				// First takes the earliest group with a matching id, so duplicate ids do no harm,
				// but a record whose KildeSystemTypeID matches no group throws
				// InvalidOperationException.
				var kildeSystemTypeNavn = kildeSystemTypeList.First(d => d.Key == dataSaet.KildeSystemTypeID).Value;

				DatasaetVis datasaetVis = new DatasaetVis(dataSaet.KildeSystemTypeID, dataSaet.SystemId, dataSaet.Navn, kildeSystemTypeNavn);

				datasaetViewList.Add(datasaetVis);

			}

			return datasaetViewList;

		}


		private List<KeyValuePair<int, string>> GetListKildeSystemType(IEnumerable<DataSaetGruppe> pDataSaetGruppeList)
		{
			var resultList = new List<KeyValuePair<int, string>>();

			foreach (var datasaetGruppe in pDataSaetGruppeList)
			{
				KeyValuePair<int, string> keyValuePair = new KeyValuePair<int, string>(datasaetGruppe.KildeSystemType.KildeSystemTypeId, datasaetGruppe.KildeSystemType.KildeSystemTypeNavn);
				resultList.Add(keyValuePair);
			}

			return resultList;
		}
	}
}
