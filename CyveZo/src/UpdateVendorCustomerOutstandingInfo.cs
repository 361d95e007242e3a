/*
 * Bundles a vendor id with a list of SysGetMSyncOutstandingInfoType rows for an outstanding
 * update. The parameterless constructor leaves the list null. The other constructor keeps the
 * caller's list reference as is.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace CyveZo
{
    public class UpdateVendorCustomerOutstandingInfo
    {

        public UpdateVendorCustomerOutstandingInfo() { }
        public int VendorId { get; set; }
        public List<SysGetMSyncOutstandingInfoType> VendorCustomerOutstandingData { get; set; }

        public UpdateVendorCustomerOutstandingInfo(int _VendorId, List<SysGetMSyncOutstandingInfoType> _VendorCustomerOutstandingData)
        {

            VendorId = _VendorId;
            VendorCustomerOutstandingData = _VendorCustomerOutstandingData;
        }

    }
}
