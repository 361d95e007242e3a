/*
 * Links a customer category to a price list by id and name. CustCatCode is Int32 here, whereas the
 * customer search entry stores it as a string.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_CustCatPListLink
    {

        public Int32 PriceLevelId { get; set; }

        public String CustCatName { get; set; }

        public String PriceListName { get; set; }

        public Int32 CustCatCode { get; set; }

        public Int32 PriceListId { get; set; }
    }

}
