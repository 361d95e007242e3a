/*
 * Holds one account line of a delivery note: the ledger, Amount, ValueConverter and FinalAmount,
 * plus surcharge settings. FinalAmount is stored as given; the class does not compute it from
 * Amount or ValueConverter.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_DelNoteAccChild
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
