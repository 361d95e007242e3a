/*
 * Holds one user entry. Unlike the other search-list types it does not implement IListname, and it
 * spells its list field Listname.
 */
using System;


namespace CyveZo
{
    public class GetItemSearchListType_User
    {

        public String Name { get; set; }

        public Int32 Id { get; set; }

        public String Listname { get; set; }

        public String Code { get; set; }

        public Boolean IsActive { get; set; }

    }

}
