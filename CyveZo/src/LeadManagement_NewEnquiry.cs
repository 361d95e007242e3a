/*
 * Holds a new enquiry's name, phone, email, industry and state, each defaulting to an empty
 * string, with LeadSource starting at 1 unless set.
 */
namespace CyveZo
{
    namespace LeadManager
    {
        public class LeadManagement_NewEnquiry
        {
            public string EnquiryName { get; set; } = "";
            public string PhoneNumber { get; set; } = "";
            public string EmailId { get; set; } = "";
            public string IndustryName { get; set; } = "";
            public string StateName { get; set; } = "";
            public int LeadSource { get; set; } = 1; //Default 1
        }
    }
}
