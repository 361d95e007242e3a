/*
 * Carries one item row as public auto-properties only, with no logic, checks or derived values, so
 * it stores whatever is assigned and returns it unchanged. Unassigned members default to null for
 * strings, 0 for int and decimal, and false for bool, and these defaults look the same as values
 * set deliberately. Amounts, rates and quantities are decimal so base-ten figures stay exact,
 * while ids and counts are int.
 */
namespace CyveZo
{
    public class GetDrItemListForDebitNoteItemCartType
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
        /// Qty and FreeQty are separate decimals and nothing adds them together, so any total that
        /// includes free units has to be computed by the caller.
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
        /// BillDate is a string rather than a DateTime, so an empty or malformed date is stored
        /// without any error.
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
        /// <summary>
        /// OuterPerCase and NosPerOuter accept zero or negative ints without a check, so any
        /// division by them elsewhere needs its own zero guard.
        /// </summary>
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
        /// SchemeAmt and the later SchemeAmount are distinct properties, so writing 25 to one
        /// leaves the other at its previous value.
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
        /// <summary>
        /// DebitNoteItemCartId reads 0 when it was never assigned, so a 0 here cannot be told apart
        /// from an actual id of 0.
        /// </summary>
        public int DebitNoteItemCartId
        {
            get;
            set;
        }
        public decimal FreeQty
        {
            get;
            set;
        }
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
