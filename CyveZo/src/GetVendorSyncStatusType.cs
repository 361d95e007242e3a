/*
 * Reports sync status per vendor firm: its location, GSTIN, the last customer and product sync
 * dates, the days since the customer sync, and whether each sync is on.
 */
using System;

namespace CyveZo
{
    public class GetVendorSyncStatusType
    {
        public string FirmName { get; set; }
        public string District { get; set; }
        public string StateName { get; set; }
        public string PinCode { get; set; }
        public string GSTIN { get; set; }
        public DateTime LastCustomerSyncDate { get; set; }
        public DateTime LastProductSyncDate { get; set; }
        public int DaysFromLastCustomerSync { get; set; }
        public int LastProductSyncDate1 { get; set; }
        public bool CustomerSync { get; set; }
        public bool ProductSync { get; set; }

    }
}
