/*
 * Describes one unmapped cloud database by its name, with its creation date kept as text.
 */
namespace CyveZo
{
    public class GetCloudDatabaseUnMappedDatabaseInfoType
    {        
        public string name { get; set; }
        public string CreatedDate { get; set; }
    }
}
