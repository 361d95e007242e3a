/*
 * Holds one voucher summary as public auto-properties, bringing in System for its DateTime member.
 * DeliveryNoteDate is text while BillDate is a DateTime, and the two are independent values. An
 * unset BillDate reads as DateTime.MinValue and an unset flag reads as false.
 */
using System;

namespace CyveZo
{
    public class MobOnlineGetCustomerWiseDeliveryNoteSummaryType
    {
        public string VchNo
        {
            get;
            set;
        }

        public string DeliveryNoteDate
        {
            get;
            set;
        }

        public decimal GrandTotal
        {
            get;
            set;
        }

        public long DeliveryNoteId
        {
            get;
            set;
        }

        public DateTime BillDate
        {
            get;
            set;
        }

        public bool PendingDeliveryNoteFlag
        {
            get;
            set;
        }
    }
}
