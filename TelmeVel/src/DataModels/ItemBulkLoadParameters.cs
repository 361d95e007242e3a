/*
 * Bundles an item id, an access-level string and five NameIdListObjList fields into one value with
 * public fields.
 */
using CyveZo;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// Because this is a struct, each assignment or by-value pass copies all seven fields.
    /// </summary>
    public struct ItemBulkLoadParameters
    {
        public string _UserAccessLevel;
        public int itemId;
        public NameIdListObjList ItemCategory;
        public NameIdListObjList itemGroup;
        public NameIdListObjList Unit;
        public NameIdListObjList TaxGroup;
        public NameIdListObjList TaxConfiguration;

    }
}
