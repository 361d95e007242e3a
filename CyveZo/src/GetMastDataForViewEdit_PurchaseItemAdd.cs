/*
 * Holds an item's master values as public auto-properties with no behaviour. These include name,
 * code, Mrp, stock, unit, tax configuration id, margins, pack sizes, flags and last-used rates.
 * Nothing is validated or derived, so each property returns exactly what was assigned, and
 * unassigned members read as null, 0 or false. Unlike the other item shapes in this project,
 * ItemId is long here.
 */
namespace CyveZo
{
    public class GetMastDataForViewEdit_PurchaseItemAdd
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
        public decimal StockBalance
        {
            get;
            set;
        }
        /// <summary>
        /// ItemId is long, so copying it into an int field elsewhere needs an explicit cast. In an
        /// unchecked context that cast silently wraps any value above 2,147,483,647.
        /// </summary>
        public long ItemId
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
        /// The LastP and LastS rate and unit pairs are four independent members, so updating a rate
        /// does not change the unit text stored beside it.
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
        /// <summary>
        /// DefaultSelRate and SelRate are separate decimals, so neither one falls back to the other
        /// when it is left at 0.
        /// </summary>
        public decimal DefaultSelRate
        {
            get;
            set;
        }
    }
}
