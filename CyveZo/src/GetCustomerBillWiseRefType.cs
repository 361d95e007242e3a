/*
 * Plain data row for one customer bill-wise reference, with Series, Vno, Finyear, Trn and
 * ReferenceId keys, a string BillDate, decimal balance, AdjAmt and BalAmt amounts and an
 * IsAdjusted flag.
 */
namespace CyveZo
{
    public class GetCustomerBillWiseRefType
    {
        public string Series { get; set; }
        public int Vno { get; set; }
        public int Finyear { get; set; }
        public int Trn { get; set; }
        public long ReferenceId { get; set; }
        public string BillDate { get; set; }
        public decimal balance { get; set; }
        public decimal AdjAmt { get; set; }
        public decimal BalAmt { get; set; }
        public bool IsAdjusted { get; set; }
    }


}
