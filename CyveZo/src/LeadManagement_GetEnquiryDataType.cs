/*
 * Describes one enquiry as listed in lead management. It combines contact details, interest and
 * demo status, and source, state and industry names with their numeric ids. It also has dates kept
 * as strings, a lead id, and flags for enquiry info update and questionnaire answers.
 */
namespace CyveZo 
{
    namespace LeadManager 
    {
        public class LeadManagement_GetEnquiryDataType
        {
            public string Name { get; set; }
            public string Email { get; set; }
            public string Mobile { get; set; }
            public string City { get; set; }
            public bool IsCustomerInterested { get; set; }
            public string OtherInfo { get; set; }
            public bool DemoScheduled { get; set; }
            public string DemoDate { get; set; }
            public string LeadSourceName { get; set; }
            public string TelecallerName { get; set; }
            public string StateName { get; set; }
            public string IndustryName { get; set; }
            public string LeadAdditionalInfo { get; set; }
            /// <summary>
            /// These ids sit beside the matching name fields, so a row carries both the display
            /// text and the numeric key for source, state and industry.
            /// </summary>
            public int LeadSourceID { get; set; }
            public int StateID { get; set; }
            public int IndustryID { get; set; }
            public string CreatedDate { get; set; }
            public string LeadAddedDate { get; set; }
            public int LeadId { get; set; }
            public bool NewEnquiryInfoUpdated { get; set; }
            public bool FlgQuestionairAnswered { get; set; }
        }
    }
}
