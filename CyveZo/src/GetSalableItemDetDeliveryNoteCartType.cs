/*
 * Gathers an item's master data, pricing, tax figures and last rates together with the row's
 * selected unit, quantity, free quantity, rate, discount, scheme and cart id, all as public
 * auto-properties. No member is computed from or checked against another, so each returns what was
 * assigned. Unassigned members read as null, 0 or false. Two discount pairs exist side by side and
 * are entirely independent of each other.
 */
namespace CyveZo
{
    public class GetSalableItemDetDeliveryNoteCartType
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
        /// StockBalance is a plain decimal, so negative stock is accepted, and nothing compares it
        /// with Quantity or FreeQty.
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
        public decimal DefaultSelRate { get; set; }
        /// <summary>
        /// DiscountAmt and DiscountPer here are separate from the DiscountAmount and
        /// DiscountPercent pair declared further down, and writing one pair leaves the other
        /// untouched.
        /// </summary>
        public decimal DiscountAmt
        {
            get;
            set;
        }
        public decimal DiscountPer
        {
            get;
            set;
        }
        public bool AllowDecimal
        {
            get;
            set;
        }
        public decimal Cost
        {
            get;
            set;
        }
        public decimal TaxPer
        {
            get;
            set;
        }
        /// <summary>
        /// MrpExclOfTax is stored rather than derived: an Mrp of 112 with a TaxPer of 12 leaves it
        /// at 0 until 100 is assigned.
        /// </summary>
        public decimal MrpExclOfTax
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
        public bool IsService
        {
            get;
            set;
        }
        public string SelectedUnit
        {
            get;
            set;
        }
        /// <summary>
        /// Quantity and FreeQty are separate decimals, so a Quantity of 6 with a FreeQty of 1 is
        /// never combined into 7 here.
        /// </summary>
        public decimal Quantity
        {
            get;
            set;
        }
        /// <summary>
        /// Rate is independent of SelRate, DefaultSelRate and LastPurchaseRate, so leaving it unset
        /// gives 0 rather than any of those.
        /// </summary>
        public decimal Rate
        {
            get;
            set;
        }
        /// <summary>
        /// With a Rate of 40 and a DiscountPercent of 25, DiscountAmount stays 0 until 10 is
        /// written, because neither field updates the other.
        /// </summary>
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
        public decimal FreeQty
        {
            get;
            set;
        }
        public int DeliveryNoteItemCartId
        {
            get;
            set;
        }
    }
}
