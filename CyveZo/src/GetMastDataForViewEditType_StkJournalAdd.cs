/*
 * Holds one item's details in properties written in expanded get; set; form, which behave the same
 * as one-line auto-properties. It repeats PurchaseOrdItemAdd except IsRawMaterial and adds
 * DefaultSelRate, DiscountAmt, DiscountPer, Cost, TaxPer, MrpExclOfTax and IsService.
 */
namespace CyveZo
{

	public class GetMastDataForViewEditType_StkJournalAdd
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
		/// ItemId is a long, while StkJournalItemChild.ItemId is an int, so copying it across needs
		/// an explicit cast.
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
		/// SelRate and DefaultSelRate are stored separately; nothing here resets one to the other.
		/// </summary>
		public decimal DefaultSelRate
		{
			get;
			set;
		}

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
		/// MrpExclOfTax is stored, not computed from Mrp and TaxPer; setting one leaves the others
		/// as they were.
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

		public bool IsService { get; set; }
	}
}
