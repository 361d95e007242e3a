/*
 * Describes one item by EAN code: name, net weight, MRP, HSN code, tax group and tax configuration
 * names, packing counts per case and per outer, and list name.
 */
using System.ComponentModel.DataAnnotations;

namespace CyveZo
{
    public class SysGetMSyncIInfoType
    {
        public string EANCode { get; set; }
        public string ItemName { get; set; }
        public decimal Netweight { get; set; }
        public decimal Mrp { get; set; }
        public string HSNCode { get; set; }
        public string TaxGrpName { get; set; }
        public string TaxConfName { get; set; }
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }        
        public string Listname { get; set; }

    }
}
