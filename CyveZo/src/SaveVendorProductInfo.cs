/*
 * Bundles a vendor id with VendorProductData, a list of SysGetMPSyncPInfoType, for saving. The
 * parameterless constructor leaves the list null. The other constructor keeps the caller's list
 * reference as is.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace CyveZo
{
    public class SaveVendorProductInfo
    {

        public SaveVendorProductInfo() { }
        public int VendorId { get; set; }
        public List<SysGetMPSyncPInfoType> VendorProductData { get; set; }

        public SaveVendorProductInfo(int _VendorId, List<SysGetMPSyncPInfoType> _VendorProductData)
        {

            VendorId = _VendorId;
            VendorProductData = _VendorProductData;
        }

    }
}
