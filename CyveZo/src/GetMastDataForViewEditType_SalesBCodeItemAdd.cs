/*
 * Holds one item's data for the sales item-add step. It carries the name, code, Mrp, stock
 * balance, tax configuration and unit, margins and packing, and batch and MRP-tax flags. It also
 * holds the last purchase and sale rates with their units, the selling and default rates,
 * discounts, and decimal and service flags.
 */
using System;

namespace CyveZo
{
    public class GetMastDataForViewEditType_SalesBCodeItemAdd
    {
        public String ItemName { get; set; }

        public Decimal Mrp { get; set; }

        public Decimal StockBalance { get; set; }

        public Int64 ItemId { get; set; }

        public String ListName { get; set; }

        public String Itemcode { get; set; }

        public Int32 TaxConfId { get; set; }

        public Int32 UnitId { get; set; }




        public Decimal SalesMargin { get; set; }

        public Decimal MarginOnMrp { get; set; }

        public Int32 OuterPerCase { get; set; }

        public Int32 NosPerOuter { get; set; }

        public Boolean MaintainBatch { get; set; }

        public Boolean MaintainPartNo { get; set; }

        public Boolean MrpTax { get; set; }

        /// <summary>
        /// Named MrpIncTax here but MrpInclOfTax on the item-line types, so the two do not match by
        /// name.
        /// </summary>
        public Boolean MrpIncTax { get; set; }

        public String UnitName { get; set; }

        public Boolean TaxableInclusiveOfScheme { get; set; }

        public String LastPInputUnit { get; set; }

        public Decimal LastPInputRate { get; set; }

        public Decimal LastSInputRate { get; set; }

        public String LastSInputUnit { get; set; }

        /// <summary>
        /// SelRate and DefaultSelRate are held separately, and the class does not reset one from
        /// the other.
        /// </summary>
        public Decimal SelRate { get; set; }

        public Decimal DefaultSelRate { get; set; }

        public Decimal DiscountAmt { get; set; }

        public Decimal DiscountPer { get; set; }

        public Boolean AllowDecimal { get; set; }

        public Boolean IsService { get; set; }
    }



}
