/*
 * Summarises one voucher as public auto-properties: number, date as text, grand total, int id and
 * narration. No value is checked or converted, so an empty or malformed date string is kept as is.
 */
namespace CyveZo
{
    public class MobOnlineGetSupplierWiseDebitNoteSummaryType
    {
        public string VchNo
        {
            get;
            set;
        }

        public string DebitNoteDate
        {
            get;
            set;
        }

        public decimal GrandTotal
        {
            get;
            set;
        }

        public int DebitNoteId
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
