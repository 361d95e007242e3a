/*
 * Holds one payment header as plain settable properties with no logic; apart from PaymentId in
 * place of RecieptId, it matches RecieptMaster name for name and type for type.
 */
using System;

namespace CyveZo
{

    public class GetMastDataForViewEditType_PaymentMaster
    {
        public long PaymentId { get; set; }
        public string Series { get; set; }
        public int	Vno { get; set; }
        public int FinYear { get; set; }
        public DateTime RecptDate { get; set; }
        public int LedgerId { get; set; }
        public decimal RecAmt { get; set; }
        public bool IsCash { get; set; }
        public string Narration { get; set; }
        /// <summary>
        /// ChqDate is a non-nullable DateTime, so a record with IsCash set still carries a date,
        /// default(DateTime) if never assigned.
        /// </summary>
        public DateTime ChqDate { get; set; }
        public string ChqNo { get; set; }
        public int EmplId { get; set; }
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
