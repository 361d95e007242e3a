/*
 * Holds one stock journal header as plain settable properties with no logic, naming a source and a
 * destination godown each by an int id and a string name.
 */
using System;

namespace CyveZo
{

	public class GetMastDataForViewEditType_StkJournalMaster
	{
		public string Series { get; set; }
		public int Vno { get; set; }
		public int FinYear { get; set; }
		public DateTime TransactionDate { get; set; }
		public string SourceGodownName { get; set; }
		public string DestinationGodown { get; set; }
		public int SourceGodownId { get; set; }
		public int DestinationGodownId { get; set; }
		public long StkJournalId { get; set; }
		public string Narration { get; set; }
		public int TransportMode { get; set; }
		public int TransportDistance { get; set; }
		public string TransporterName { get; set; }
		public string TransportedId { get; set; }
		public string TransportDocNumber { get; set; }
		/// <summary>
		/// TransportDocDate is a DateTime but EwayBillDate and EwbValidUpto are strings, so only
		/// the first reads as default(DateTime) when unset, while the strings stay null.
		/// </summary>
		public DateTime TransportDocDate { get; set; }
		public string EwayBillNo { get; set; }
		public string EwayBillDate { get; set; }
		public bool EwbGeneratedState { get; set; }
		public string EwbValidUpto { get; set; }
		public int SupplyType { get; set; }
		public int SubSupplyType { get; set; }
		public string VehicleNumber { get; set; }
	}
}
