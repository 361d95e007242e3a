/*
 * Minimal search-list entry holding a name, an Int32 id, a list name and a code.
 */
using System;


namespace CyveZo
{
    public class GetItemSearchListType_SimpleObject : IListname
    {

        public String Name { get; set; }

        public Int32 Id { get; set; }

        public String ListName { get; set; }

        public String Code { get; set; }
    }

}
