/*
 * Keeps one item's master data, last rates and units, and a row's entered quantities, rate and
 * discount figures as public auto-properties with no logic. Values are neither checked nor derived
 * from each other, so what is assigned is exactly what is read back. Decimal is used for prices
 * and quantities, keeping base-ten values exact, and int is used for ids and pack counts.
 */
namespace CyveZo
{
    public class GetItemDetForGoodsReceiptCartType
    {
        public string ItemName
        {
            get;
            set;
        }
        public decimal Mrp
        {
            get;
            set;
        }
        /// <summary>
        /// StockBalance can hold any decimal, including negative values, because the setter applies
        /// no check.
        /// </summary>
        public decimal StockBalance
        {
            get;
            set;
        }
        public int ItemId
        {
            get;
            set;
        }
        public string ListName
        {
            get;
            set;
        }
        public string Itemcode
        {
            get;
            set;
        }
        public int TaxConfId
        {
            get;
            set;
        }
        public int UnitId
        {
            get;
            set;
        }
        public decimal SalesMargin
        {
            get;
            set;
        }
        public decimal MarginOnMrp
        {
            get;
            set;
        }
        /// <summary>
        /// OuterPerCase and NosPerOuter are separate ints; multiplying 12 by 10 to get units per
        /// case is not done here and, if needed, must be done by the caller.
        /// </summary>
        public int OuterPerCase
        {
            get;
            set;
        }
        public int NosPerOuter
        {
            get;
            set;
        }
        public bool MaintainBatch
        {
            get;
            set;
        }
        public bool MaintainPartNo
        {
            get;
            set;
        }
        public bool MrpTax
        {
            get;
            set;
        }
        public bool MrpIncTax
        {
            get;
            set;
        }
        public string UnitName
        {
            get;
            set;
        }
        public bool TaxableInclusiveOfScheme
        {
            get;
            set;
        }
        public string LastPInputUnit
        {
            get;
            set;
        }
        /// <summary>
        /// Each last-rate decimal has its own unit string beside it, and updating one of the pair
        /// does not update the other.
        /// </summary>
        public decimal LastPInputRate
        {
            get;
            set;
        }
        public decimal LastSInputRate
        {
            get;
            set;
        }
        public string LastSInputUnit
        {
            get;
            set;
        }
        public decimal SelRate
        {
            get;
            set;
        }
        public bool AllowDecimal
        {
            get;
            set;
        }
        public bool IsRawMaterial
        {
            get;
            set;
        }
        public string Discription
        {
            get;
            set;
        }
        public decimal LastPurchaseRate
        {
            get;
            set;
        }
        public decimal Qty
        {
            get;
            set;
        }
        public decimal FreeQty
        {
            get;
            set;
        }
        /// <summary>
        /// Rate is independent of SelRate, LastPurchaseRate and Mrp, so none of these fill it in
        /// when it is left unset at 0.
        /// </summary>
        public decimal Rate
        {
            get;
            set;
        }
        public int GoodsReceiptItemCartId
        {
            get;
            set;
        }
        public decimal DiscountPercent
        {
            get;
            set;
        }
        public decimal DiscountAmount
        {
            get;
            set;
        }
        /// <summary>
        /// SchemePercent and SchemeAmount are not linked: a SchemePercent of 2 on a line worth 500
        /// leaves SchemeAmount at 0 until 10 is assigned.
        /// </summary>
        public decimal SchemePercent
        {
            get;
            set;
        }
        public decimal SchemeAmount
        {
            get;
            set;
        }
    }
}
