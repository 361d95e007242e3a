/*
 * Describes one call detail row, with lead contact, call text, next call date, interest flag,
 * other info, telecaller, and call and created dates, with every date kept as a string.
 */
namespace CyveZo 
{
    namespace LeadManager 
    {
        public class LeadManagement_GetDateCallCallDetailsType
        {
            public string Phone { get; set; }
            public string LeadName { get; set; }
            public string CallDiscription { get; set; }
            public string NextCallDate { get; set; }
            public bool IsCustomerInterested { get; set; }
            public string OtherInfo { get; set; }
            public string CallDate { get; set; }
            public string CreatedDate { get; set; } //Date Created (To show the call date and time)
            public string TelecallerName { get; set; }
        }
    }
}
