/*
 * One row of a receipt search list: voucher and entry date, ledger and employee names, the
 * received amount, a cash flag and the receipt's long identifier. It is a plain property container
 * with no logic.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CyveZo
{
    #region GetRecieptSearchListType

    public class GetRecieptSearchListType
    {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }

        public decimal RecAmt { get; set; }
        public bool IsCash { get; set; }
        public string Narration { get; set; }

        public string EmployeeName { get; set; }

        public string ListName { get; set; }

        public string EmployeeListName { get; set; }
        public long RecieptId { get; set; }
    }

    #endregion GetRecieptSearchListType
}
