/*
 * Groups item-level values (Mrp, margins, unit, last-used rates) together with per-row entry
 * values (quantity, rate, discount, scheme) and a cart id, all as plain public auto-properties.
 * Nothing here is derived or validated, so each value reads back exactly as assigned. Unset
 * strings read as null, numbers as 0 and flags as false.
 */
namespace CyveZo
{
    public class GetItemDETForPurchaseCartType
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
        /// StockBalance is an unbounded decimal, so a negative or fractional stock figure is stored
        /// exactly as given.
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
        /// <summary>
        /// LastPInputUnit and LastPInputRate, like the LastS pair below, are separate fields, so
        /// assigning a rate leaves its unit text untouched.
        /// </summary>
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
        /// Rate, SelRate and LastPurchaseRate are three independent decimals: setting Rate to 50
        /// leaves the other two at whatever they already held.
        /// </summary>
        public decimal Rate
        {
            get;
            set;
        }
        public int PurchaseItemCartId
        {
            get;
            set;
        }
        /// <summary>
        /// A DiscountPercent of 10 on a Rate of 50 does not fill DiscountAmount with 5, so the
        /// caller must set both fields.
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
    }
}
