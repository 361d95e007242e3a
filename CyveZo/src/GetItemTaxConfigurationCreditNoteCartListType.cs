/*
 * Represents one tax component row for a cart item as public auto-properties with no logic. Ids,
 * display name, formula text, percentages, amounts and ledger links are stored side by side, and
 * no member is computed from another. Members that are never set read as null, 0 or false.
 */
namespace CyveZo
{
    public class GetItemTaxConfigurationCreditNoteCartListType
    {
        public int TaxComponentSlNo
        {
            get;
            set;
        }
        public int ItemId
        {
            get;
            set;
        }
        public int ItemSlno
        {
            get;
            set;
        }
        public int TaxComponentId
        {
            get;
            set;
        }
        public string TaxComponentName
        {
            get;
            set;
        }
        public string TaxComponentHashString
        {
            get;
            set;
        }
        /// <summary>
        /// The formula is held as text and is not evaluated here: with an AssesableAmount of 1000
        /// and a ComponentPercentage of 5, ComputedAmount still reads 0 until a caller assigns 50.
        /// </summary>
        public string AssesableValueFormula
        {
            get;
            set;
        }
        public decimal AssesablePercentage
        {
            get;
            set;
        }
        public decimal ComponentPercentage
        {
            get;
            set;
        }
        public decimal AssesableAmount
        {
            get;
            set;
        }
        public decimal ComputedAmount
        {
            get;
            set;
        }
        /// <summary>
        /// IsBaseTax, IsTax, IsLedger and IsDisplayed are four independent flags, so any
        /// combination can be stored.
        /// </summary>
        public bool IsBaseTax
        {
            get;
            set;
        }
        public bool IsTax
        {
            get;
            set;
        }
        public bool IsLedger
        {
            get;
            set;
        }
        public bool IsDisplayed
        {
            get;
            set;
        }
        public int LedgerId
        {
            get;
            set;
        }
        public int AccountHeadId
        {
            get;
            set;
        }
        public int CreditNoteItemCartId
        {
            get;
            set;
        }
    }
}
