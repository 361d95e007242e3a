/*
 * Describes one lead search result. It holds enquiry contact details and date, whether and when
 * the enquiry became a lead, and extra info. It also has the first call response, questionnaire
 * flag and result id, an info update flag, the lead id and the telecaller.
 */
using System;
namespace CyveZo.LeadManager
{
    public class LeadManagement_SearchLeadType
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string City { get; set; }
        public DateTime EnquiryDate { get; set; }
        public bool LeadAdded { get; set; }
        public DateTime LeadAddedDate { get; set; }
        public string LeadAdditionalInfo { get; set; }
        public string FirstResponse { get; set; } //(Call Details)
        public bool FlgQuestionairAnswered { get; set; }
        public int FlgQuestionairResultID { get; set; }
        public bool NewEnquiryInfoUpdated { get; set; }
        public int LeadID { get; set; }

        public string TelecallerName { get; set; }

    }
}
