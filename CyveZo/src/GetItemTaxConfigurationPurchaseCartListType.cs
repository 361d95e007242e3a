/*
 * Represents one tax component row of a cart item as plain public auto-properties. No value is
 * calculated, checked or kept in step with another, so each member reads back as assigned, and
 * unassigned members read as null, 0 or false.
 */
namespace CyveZo
{
    public class GetItemTaxConfigurationPurchaseCartListType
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
        /// The formula string is never evaluated in this class: an AssesableAmount of 800 with a
        /// ComponentPercentage of 5 still leaves ComputedAmount at 0 until 40 is assigned.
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
        /// <summary>
        /// LedgerId and AccountHeadId are plain ints whose unset value is 0, so code testing for a
        /// link cannot tell an unset id from an id of 0.
        /// </summary>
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
        public int PurchaseItemCartId
        {
            get;
            set;
        }
    }
}
