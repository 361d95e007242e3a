/*
 * One customer invoice list row; unlike several sibling types, BillDate here is a DateTime, with
 * CurrentYear as a flag.
 */
using System;

namespace CyveZo
{
    public class GetCrCustomerInvListType
    {
        public string InvoiceDetails { get; set; }
        public long SalesId { get; set; }
        public bool CurrentYear { get; set; }
        public DateTime BillDate { get; set; }
        public string InvNo { get; set; }
    }


}
