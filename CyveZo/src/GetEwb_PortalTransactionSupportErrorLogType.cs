/*
 * Has the same six members, with the same types, as
 * GetEInv_EwbPortalTransactionSupportErrorLogType: log id, email, voucher number and type, error
 * text and creation time.
 */
using System;
namespace CyveZo
{
    // CloudAdmin => Help Desk
    namespace CloudAdmin
    {
        public class GetEwb_PortalTransactionSupportErrorLogType
        {
            public int LogID { get; set; }
            public string RegisteredEmailId { get; set; }
            public string VoucherNumber { get; set; }
            public string VOucherType { get; set; }
            public string ErrString { get; set; }
            public DateTime CreatedDate { get; set; }
        }
    }

}
