/*
 * Holds one account line of a sales order with the same ten fields as the delivery-note and
 * goods-receipt account lines. FinalAmount and SurchargePercent are stored as given, not computed
 * from Amount.
 */
using System;

namespace CyveZo
{
    public class GetMastDataForViewEditType_SalesOrderAccChild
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
