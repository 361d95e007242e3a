/*
 * A value-type struct of strings for a sales bill SMS, with amounts and the bill date kept as
 * plain text.
 */
namespace CyveZo
{
    public struct SalesBillSMSData
    {
        public string BillType;
        public string Amount;
        public string BillNumber;
        public string BillDate;
        public string OutStanding;
        public string PartyPhoneNo;
        public string PartyName;
    }
}
