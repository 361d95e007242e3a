/*
 * Holds a summary of one voucher as public auto-properties: a number, a date kept as text, a grand
 * total, an id and a narration. Nothing is validated, so the date string can be in any format or
 * empty.
 */
namespace CyveZo
{
    public class MobOnlineGetCustomerWiseCreditNoteSummaryType
    {
        public string VchNo
        {
            get;
            set;
        }

        public string CreditNoteDate
        {
            get;
            set;
        }

        public decimal GrandTotal
        {
            get;
            set;
        }

        public int CreditNoteId
        {
            get;
            set;
        }

        public string Narration
        {
            get;
            set;
        }
    }
}
