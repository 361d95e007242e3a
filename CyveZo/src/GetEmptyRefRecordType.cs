/*
 * Plain data row with the same members as GetCustomerBillWiseRefType plus a LedgId, though spelled
 * with different casing for FinYear, Balance and ReferenceID.
 */
namespace CyveZo
{
    public class GetEmptyRefRecordType
    {
        public string Series { get; set; }
        public int Vno { get; set; }
        public int FinYear { get; set; }
        public string BillDate { get; set; }
        public decimal Balance { get; set; }
        public int Trn { get; set; }
        public int LedgId { get; set; }
        public long ReferenceID { get; set; }
        public decimal AdjAmt { get; set; }
        public decimal BalAmt { get; set; }
        public bool IsAdjusted { get; set; }
    }


}
