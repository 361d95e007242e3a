/*
 * Holds one bill row on a loading sheet. The row has both an Int64 SalesId and an Int64
 * CreditNoteId plus an IsCreditNote flag, along with amount, outstanding amount and cash,
 * cancelled, loaded and e-way-bill flags. The class does not enforce that only one id is set.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_LoadingSheetBillDet
    {
        public Int32 Slno { get; set; }
        public String VchNo { get; set; }
        public Int32 LedgerId { get; set; }
        public Int64 SalesId { get; set; }
        public Int64 CreditNoteId { get; set; }
        public Decimal Amount { get; set; }
        public Boolean IsCash { get; set; }
        public Boolean IsCanceled { get; set; }
        public Decimal OutStandingAmount { get; set; }
        public Boolean IsCreditNote { get; set; }

        public String LedgerName { get; set; }

        public Boolean IsLoaded { get; set; }

        public Boolean EWayBill { get; set; }
    }

}
