/*
 * Summarises one voucher as public auto-properties and uses System for its DateTime member.
 * GoodsReceiptDate is text while BillDate is a DateTime, and nothing keeps them equal. Unset
 * members read as null, 0, DateTime.MinValue or false.
 */
using System;

namespace CyveZo
{
    public class MobOnlineGetSupplierWiseGRNSummaryType
    {
        public string VchNo
        {
            get;
            set;
        }

        public string GoodsReceiptDate
        {
            get;
            set;
        }

        public decimal GrandTotal
        {
            get;
            set;
        }

        public long GoodsReceiptId
        {
            get;
            set;
        }

        public DateTime BillDate
        {
            get;
            set;
        }

        public bool PendingGRNFlag
        {
            get;
            set;
        }
    }
}
