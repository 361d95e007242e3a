/*
 * Holds one item's list name, MRP and closing stock for stock sync.
 */
using System.ComponentModel.DataAnnotations;

namespace CyveZo
{
    public class SysGetMSyncStockInfoType
    {
        public long ItemId { get; set; }
        public string Listname { get; set; }
        public decimal Mrp { get; set; }
        public decimal ClosingStock { get; set; }
    }
}
