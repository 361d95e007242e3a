/*
 * Links one ledger and one item category to a price list, keeping each of the three Int32 ids
 * beside its display name. Nothing ties an id to its name.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_CustItemPriceLink
    {

        public Int32 CustProdCatWisePlistLinkId { get; set; }

        public Int32 LedgerId { get; set; }
        public Int32 ItemCatId { get; set; }
        public Int32 PriceListId { get; set; }
        public String LedgerName { get; set; }
        public String ItemCatName { get; set; }
        public String PriceListName { get; set; }
    }

}
