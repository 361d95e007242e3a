/*
 * Describes one product for vendor product sync: id, name, description, group and category ids and
 * names, list name, outer-per-case and nos-per-outer packing counts, EAN code, MRP and an active
 * flag.
 */
using System.ComponentModel.DataAnnotations;

namespace CyveZo
{
    public class SysGetMPSyncPInfoType
    {
        public long ItemId { get; set; }
        public string ItemName { get; set; }
        public string Discription { get; set; }
        public int ItemGroupId { get; set; }
        public int ItemCatId { get; set; }
        public string ItemGroupName { get; set; }
        public string ItemCatName { get; set; }
        public string ListName { get; set; }
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public string EANCode { get; set; }
        public decimal Mrp { get; set; }
        public bool IsActive { get; set; }
    }
}
