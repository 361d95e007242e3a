/*
 * Holds the header of one loading sheet: id, date, name, delivered flag, deliveryman id and ledger
 * name. It also carries transport, vehicle and supply-type fields that the delivery-note header
 * has too.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_LoadingSheet
    {
        public Int32 LoadingSheetId { get; set; }
        public DateTime LoadingDate { get; set; }
        public String LoadingSheetName { get; set; }
        public Boolean IsDelivered { get; set; }
        public Int32 DelManId { get; set; }

        public String LedgerName { get; set; }

        public Int32 TransportMode { get; set; }

        public Int32 TransportDistance { get; set; }

        public String TransporterName { get; set; }

        /// <summary>
        /// Named TransportedId here but TransporterID on the delivery-note header, so the two names
        /// differ.
        /// </summary>
        public String TransportedId { get; set; }

        public String TransportDocNumber { get; set; }

        public DateTime TransportDocDate { get; set; }

        public String VehicleNumber { get; set; }

        public Int32 SupplyType { get; set; }

        public Int32 SubSupplyType { get; set; }

        public Int32 TransactionType { get; set; }
    }

}
