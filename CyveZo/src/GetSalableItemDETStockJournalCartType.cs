/*
 * Collects an item's master values, its pricing and tax figures, and the row's selected unit,
 * quantity and cart id into public auto-properties with no logic. No figure is derived from
 * another, so a caller must fill every related field it relies on. Unset strings read as null,
 * decimals and ints as 0, and flags as false.
 */
namespace CyveZo
{
    public class GetSalableItemDETStockJournalCartType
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
        /// StockBalance and Quantity are separate decimals, and nothing here stops a Quantity
        /// larger than StockBalance.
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
        /// <summary>
        /// DefaultSelRate is declared on one line but behaves exactly like the expanded properties
        /// around it: an automatic getter and setter with a default of 0.
        /// </summary>
        public decimal DefaultSelRate { get; set; }
        /// <summary>
        /// DiscountAmt and DiscountPer are independent: a DiscountPer of 10 on a SelRate of 80
        /// leaves DiscountAmt at 0 until 8 is assigned.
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
        /// MrpExclOfTax is not computed from Mrp and TaxPer: with an Mrp of 118 and a TaxPer of 18,
        /// it still reads 0 until 100 is set.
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
        /// <summary>
        /// SelectedUnit is free text, separate from UnitId and UnitName, so it can hold a unit that
        /// matches neither of them.
        /// </summary>
        public string SelectedUnit
        {
            get;
            set;
        }
        public decimal Quantity
        {
            get;
            set;
        }

        public int StockJournalItemCartId
        {
            get;
            set;
        }

    }
}
