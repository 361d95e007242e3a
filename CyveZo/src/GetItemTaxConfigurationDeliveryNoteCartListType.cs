/*
 * Holds a single tax component row for a cart item in public auto-properties that perform no
 * calculation or validation. Percentages, amounts, flags and ids are independent, so any
 * consistency between them comes from whoever fills the object. Unset strings read as null,
 * numbers as 0 and flags as false.
 */
namespace CyveZo
{
    public class GetItemTaxConfigurationDeliveryNoteCartListType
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
        /// No formula is evaluated here: an AssesableAmount of 250 with a ComponentPercentage of 18
        /// leaves ComputedAmount at 0 until 45 is assigned.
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
        /// The four bool flags below are unrelated setters, so setting IsTax to false does not
        /// clear IsBaseTax or IsLedger.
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
        public int DeliveryNoteItemCartId
        {
            get;
            set;
        }
    }
}
