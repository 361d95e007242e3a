/*
 * One past purchase line for an item; its members are the same as GetItemBillingHistoryType,
 * including both a string TrnDate and a DateTime BillDate.
 */
using System;

namespace CyveZo
{
    public class GetItemPurchaseHistoryType
    {
        public string TrnDate { get; set; }
        public decimal MRP { get; set; }
        public decimal InputRate { get; set; }
        public decimal Qty { get; set; }
        public decimal Discount { get; set; }
        public decimal LineDiscountPercent { get; set; }
        public decimal Scheme { get; set; }
        public DateTime BillDate { get; set; }
        public decimal FreeQty { get; set; }
    }


}
