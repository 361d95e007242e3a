/*
 * One row of cash collection figures keyed by Id, with a DateTime TrnDate and an EmployeeId;
 * CashSalesAmount, CashReciept, Expences, Balance, CashBoughtIn and Difference are stored
 * decimals, none computed here.
 */
using System;

namespace CyveZo
{
    public class GetGetCashCollectionStatType
    {
        public int Id { get; set; }
        public DateTime TrnDate { get; set; }
        public string LedgerName { get; set; }
        public decimal CashSalesAmount { get; set; }
        public decimal CashReciept { get; set; }
        public decimal Expences { get; set; }
        public decimal Balance { get; set; }
        public decimal CashBoughtIn { get; set; }
        public decimal Difference { get; set; }
        public int EmployeeId { get; set; }
    }


}
