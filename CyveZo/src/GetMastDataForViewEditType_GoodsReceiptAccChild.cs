/*
 * Holds one account line of a goods receipt with the same ten fields as the delivery-note and
 * sales-order account lines. SurchargeParentLedger is Int32 here, although the search ledger type
 * stores that id as Int64.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_GoodsReceiptAccChild
    {

        public Int32 SlNo { get; set; }

        public Int32 LedgerId { get; set; }

        public String LedgerName { get; set; }

        public Decimal Amount { get; set; }

        public Decimal ValueConverter { get; set; }

        public Decimal FinalAmount { get; set; }

        public Boolean AcGridDat { get; set; }

        public Boolean IsSurcharge { get; set; }

        public Int32 SurchargeParentLedger { get; set; }

        public Decimal SurchargePercent { get; set; }

    }



}
