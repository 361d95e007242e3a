/*
 * Bundles a vendor id with VendorCustomerData, a list of SysGetMSyncLInfoType, for saving. The
 * parameterless constructor leaves the list null. The other constructor keeps the caller's list
 * reference as is.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace CyveZo
{
    public class SaveVendorCustomerInfo
    {

        public SaveVendorCustomerInfo() { }
        public int VendorId { get; set; }               
        public List<SysGetMSyncLInfoType> VendorCustomerData { get; set; }

        public SaveVendorCustomerInfo(int _VendorId, List<SysGetMSyncLInfoType> _VendorCustomerData)
        {

            VendorId = _VendorId;
            VendorCustomerData = _VendorCustomerData;
        }

    }
}
