/*
 * Single-flag result whose Valid starts false until a caller sets it.
 */
namespace CyveZo
{
    public class ValidateSchemeNameType
    {

        public bool Valid { get; set; }         
        

    }
}
