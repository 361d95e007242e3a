/*
 * Holds a user name and password, both initialised to empty strings rather than null.
 */
namespace CyveZo
{
    public class SQLAuthType
    {
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
    }


}
