/*
 * Holds the header of one goods receipt. It carries the series, number and year, bill and invoice
 * dates, supplier invoice number, ledger, Agnst reference and godown, plus cancellation, round-off
 * settings and a transaction flag.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_GoodsReceiptMaster
    {

        public Int64 GoodsReceiptId { get; set; }

        public String Series { get; set; }

        public Int32 Vno { get; set; }

        public Int32 FinYear { get; set; }

        public DateTime BillDate { get; set; }

        /// <summary>
        /// BillDate and InvDate are separate non-nullable DateTimes, and an unset one reads
        /// DateTime.MinValue.
        /// </summary>
        public DateTime InvDate { get; set; }

        public String SupInvNo { get; set; }

        public Int32 LedgerId { get; set; }

        public String AgnstSeries { get; set; }

        public Int32 AgnstVno { get; set; }

        public Int32 AgnstFinYear { get; set; }

        public Boolean IsVatOnMrp { get; set; }

        public String Narration { get; set; }

        public String LedgerName { get; set; }

        public String GodownName { get; set; }

        public Int32 GodownId { get; set; }

        public Boolean IsCanceled { get; set; }

        public Boolean AutoRoundOff { get; set; }

        /// <summary>
        /// RoundOff holds an amount while AutoRoundOff is only a flag, and the class does not apply
        /// one to the other.
        /// </summary>
        public Decimal RoundOff { get; set; }

        public Boolean TransationFlg { get; set; }

    }
}
