/*
 * Request data for printing a transaction: code, id, series and title, with a Company object for
 * business details.
 */
namespace CyveZo
{
    public class GetTransactionPrintPDFType
    {
        public int TransactionCode { get; set; }
        public int TransactionId { get; set; }
        public string TransactionSeries { get; set; }
        public string PrintTitle { get; set; }
        public Company BusinessInfo { get; set; }
    }


}
