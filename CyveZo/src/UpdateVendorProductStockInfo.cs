/*
 * Bundles a vendor id with a list of SysGetMSyncStockInfoType rows for a stock update. The
 * parameterless constructor leaves the list null. The other constructor keeps the caller's list
 * reference.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace CyveZo
{
    public class UpdateVendorProductStockInfo
    {

        public UpdateVendorProductStockInfo() { }
        public int VendorId { get; set; }
        public List<SysGetMSyncStockInfoType> VendorProductStockData { get; set; }

        public UpdateVendorProductStockInfo(int _VendorId, List<SysGetMSyncStockInfoType> _VendorProductStockData)
        {

            VendorId = _VendorId;
            VendorProductStockData = _VendorProductStockData;
        }

    }
}
