/*
 * Describes one item as a search-list entry: its category, group and tax-group names, codes and
 * list names, plus packing counts and a minimum order quantity.
 */
using System;


namespace CyveZo
{
    public class GetItemSearchListType_Items : IListname
    {

        public String ItemName { get; set; }

        public Int64 ItemId { get; set; }

        public String Itemcode { get; set; }

        public String ItemCatName { get; set; }

        public String ItemGroupName { get; set; }

        public String TaxGrpName { get; set; }

        public String ItemListName { get; set; }

        /// <summary>
        /// Reads through to ItemListName and discards anything assigned. After ItemListName =
        /// "Soap", a later ListName = "X" still reads "Soap", so set ItemListName instead.
        /// </summary>
        public String ListName { get { return ItemListName; } set { } }

        public String CatListName { get; set; }

        public String GrpListName { get; set; }

        public String TaxGrpListName { get; set; }

        public String ItemCatCode { get; set; }

        public String ItemGroupCode { get; set; }

        public String TaxGrpCode { get; set; }

        public Int32 OuterPerCase { get; set; }

        public Int32 NosPerOuter { get; set; }

        public Decimal MinOrderQty { get; set; }
    }

}
