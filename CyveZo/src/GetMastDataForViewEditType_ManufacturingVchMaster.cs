/*
 * Holds the header of one manufacturing voucher. It carries the series, number and financial year,
 * the transaction date, the source and destination godown ids and names, and the Int64
 * ManufacturingVchId also found on the item lines.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_ManufacturingVchMaster
    {
        public String Series { get; set; }
        public Int32 Vno { get; set; }
        public Int32 FinYear { get; set; }
        public DateTime TransactionDate { get; set; }
        public String SourceGodownName { get; set; }
        public String DestinationGodown { get; set; }
        public Int32 SourceGodownId { get; set; }
        public Int32 DestinationGodownId { get; set; }
        public Int64 ManufacturingVchId { get; set; }
    }

}
