/*
 * A value-type struct of strings for a receipt SMS, with amount and outstanding kept as text.
 */
namespace CyveZo
{
    public struct ReceiptSMSData
    {
        public string PaymentType;
        public string Amount;
        public string ReceiptNumber;
        public string OutStanding;
        public string PartyPhoneNo;
        public string PartyName;
    }
}
