/*
 * Holds one item row as a bag of public auto-implemented properties. The class has no validation,
 * conversion or behaviour, so every value reads back exactly as it was assigned. Until a member is
 * assigned, strings read as null, decimals and ints read as 0, and flags read as false, and a
 * reader cannot tell these defaults from values set on purpose. Money and quantity fields are
 * decimal, so base-ten figures such as 0.1 add up exactly, while ids and counts are int.
 */
namespace CyveZo
{
    public class GetCrItemListForCreditNoteItemCartType
    {
        public string ItemName
        {
            get;
            set;
        }
        public decimal MRP
        {
            get;
            set;
        }
        /// <summary>
        /// Qty accepts fractions such as 2.5 even when AllowDecimal is false, because no property
        /// here checks one against the other.
        /// </summary>
        public decimal Qty
        {
            get;
            set;
        }
        public string InvNo
        {
            get;
            set;
        }
        /// <summary>
        /// BillDate is plain text, so no format is enforced, and sorting these values compares
        /// characters rather than calendar order.
        /// </summary>
        public string BillDate
        {
            get;
            set;
        }
        public int ItemId
        {
            get;
            set;
        }
        public int ItemBaseUnitId
        {
            get;
            set;
        }
        public string ItemBaseUnitName
        {
            get;
            set;
        }
        public string Unit
        {
            get;
            set;
        }
        public int ItemTaxConfId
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
        public bool MrpInclOfTax
        {
            get;
            set;
        }
        public decimal InputRate
        {
            get;
            set;
        }
        /// <summary>
        /// SchemeAmt and SchemeAmount below are two separate properties, so assigning one leaves
        /// the other unchanged.
        /// </summary>
        public decimal SchemeAmt
        {
            get;
            set;
        }
        public string Series
        {
            get;
            set;
        }
        public int Vno
        {
            get;
            set;
        }

        public int FinYear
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

        public int NoDays
        {
            get;
            set;
        }

        public bool AllowDecimal
        {
            get;
            set;
        }
        public string SupInvNo
        {
            get;
            set;
        }

        public string Discription
        {
            get;
            set;
        }

        public string TransType
        {
            get;
            set;
        }
        public int TransactionItemDetailUID
        {
            get;
            set;
        }
        public int CreditNoteItemCartId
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
        /// Each percent and amount pair is stored independently: setting DiscountPercent to 10 does
        /// not recompute DiscountAmount, so the caller must keep both consistent.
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
