/*
 * Holds one receipt header as plain settable properties with no logic; its names and types match
 * PaymentMaster except RecieptId in place of PaymentId.
 */
using System;

namespace CyveZo
{

    public class GetMastDataForViewEditType_RecieptMaster
    {
        public long RecieptId { get; set; }
        public string Series { get; set; }
        public int	Vno { get; set; }
        public int FinYear { get; set; }
        public DateTime RecptDate { get; set; }
        public int LedgerId { get; set; }
        public decimal RecAmt { get; set; }
        public bool IsCash { get; set; }
        public string Narration { get; set; }
        public DateTime ChqDate { get; set; }
        public string ChqNo { get; set; }
        public int EmplId { get; set; }
        /// <summary>
        /// Bank is an int and BankName a separate string; nothing here keeps the two consistent.
        /// </summary>
        public int Bank { get; set; }
        public bool IsOnAcc { get; set; }
        public string LedgerName { get; set; }
        public string EmployeeName { get; set; }
        public string BankName { get; set; }
        public bool IsCanceled { get; set; }
        public int GodownId { get; set; }
        public string GodownName { get; set; }
    }
}
