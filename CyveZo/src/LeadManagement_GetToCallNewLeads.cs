/*
 * Describes one new enquiry waiting for a call. It holds mobile, name, city, email and lead source
 * name, plus numeric industry, state, source and enquiry ids. It also has a created date string
 * and flags for updated info, an answered questionnaire and a repeat enquiry.
 */
namespace CyveZo
{
    namespace LeadManager
    {
        public class LeadManagement_GetToCallNewLeads
        {
            public string Mobile { get; set; }
            public string Name { get; set; }
            public string City { get; set; }
            public string LeadSourceName { get; set; }
            public string Email { get; set; }
            public int IndustryID { get; set; }
            public int StateID { get; set; }
            public int LeadSourceID { get; set; }
            public int EnquiryId { get; set; }
            public string CreatedDate { get; set; }
            public bool NewEnquiryInfoUpdated { get; set; }
            public bool FlgQuestionairAnswered { get; set; }
            public bool FlgRepeatEnquiry { get; set; }
        }
    }
}
