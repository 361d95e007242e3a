/*
 * Scheme search row held as auto-properties. Nothing here checks that SchemeBeginDate falls before
 * SchemeEndDate.
 */
namespace CyveZo
{
    using System;


    public class SearchSchemeType
    {
        public long SchemeId { get; set; }
        public string SchemeName { get; set; }
        public DateTime SchemeBeginDate { get; set; }
        public DateTime SchemeEndDate { get; set; }
        public bool IsActive { get; set; }
    }
}
