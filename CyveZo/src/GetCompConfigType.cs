/*
 * One company configuration row: an Id, a Parameter name, a boolean ParVal and its description
 * text.
 */
namespace CyveZo
{
    public class GetCompConfigType
    {
        public int Id { get; set; }
        public string Parameter { get; set; }
        public bool ParVal { get; set; }
        public string Discription { get; set; }
    }


}
