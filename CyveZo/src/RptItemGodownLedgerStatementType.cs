/*
 * Holds one statement row: a transaction's date, name, series and number, its inward, outward and
 * balance quantities, and IsFree and IsRpl flags.
 */
namespace CyveZo
{
    public class RptItemGodownLedgerStatementType
    {
        /// <summary>
        /// Kept as text, so sorting or comparing rows by this field follows the string's format,
        /// not calendar order.
        /// </summary>
        public string TranDate { get; set; }
        public string TranName { get; set; }
        public string Series { get; set; }
        public long Vno { get; set; }
        public decimal Mrp { get; set; }
        public decimal InwardQty { get; set; }
        public decimal OutwardQty { get; set; }
        public decimal Balance { get; set; }
        public bool IsFree { get; set; }
        public bool IsRpl { get; set; }
        public int TrnId { get; set; }
        public int TrnTypeId { get; set; }
    }
}
