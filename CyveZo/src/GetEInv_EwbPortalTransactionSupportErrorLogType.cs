/*
 * Describes one help desk error log row: a log id, the registered email, the voucher number and
 * type, the error text and a creation timestamp.
 */
using System;
namespace CyveZo
{
    namespace CloudAdmin
    {
        // CloudAdmin => Help Desk
        public class GetEInv_EwbPortalTransactionSupportErrorLogType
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
