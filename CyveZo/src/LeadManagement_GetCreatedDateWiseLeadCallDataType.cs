/*
 * Describes one lead call row for reports by created date: the lead's phone and name, call text,
 * interest flag, telecaller, and call and lead-added dates held as strings.
 */
namespace CyveZo 
{
    namespace LeadManager 
    {
        public class LeadManagement_GetCreatedDateWiseLeadCallDataType
        {
            public string Phone { get; set; }
            public string LeadName { get; set; }
            public string CallDiscription { get; set; }
            public bool IsCustomerInterested { get; set; }
            public string CallDate { get; set; }
            public string LeadAddedDate { get; set; } //Date Created (To show the call date and time)
            public string TelecallerName { get; set; }
        }
    }
}
