/*
 * Holds one customer row for a searchable list. It carries the customer's ledger name, id and
 * code, and the names and codes of its category, group, route and area. It also has a separate
 * list-name string for the customer and for each of those groupings, plus an inter-state flag. It
 * has no behaviour, so every value is whatever the caller assigns.
 */
using System;


namespace CyveZo
{
    public class GetItemSearchListType_Customer : IListname
    {

        public String LedgerName { get; set; }

        public Int64 ledgerId { get; set; }

        public String LedgerCode { get; set; }

        public String ListName { get; set; }

        public String CustCatName { get; set; }

        public String CustGroupName { get; set; }

        public String RouteName { get; set; }

        public String AreaName { get; set; }

        public String CustomerListName { get; set; }

        public String CategoryListName { get; set; }

        public String GroupListName { get; set; }

        public String AreaListName { get; set; }

        public String RouteListName { get; set; }

        /// <summary>
        /// These category, group, route and area codes are strings, while the price-list link type
        /// stores CustCatCode as Int32.
        /// </summary>
        public String CustCatCode { get; set; }

        public String CustGroupCode { get; set; }

        public String RouteCode { get; set; }

        public String AreaCode { get; set; }

        public Boolean IsInterState { get; set; }
    }

}
