/*
 * Holds one enquiry processing summary line: a created date string, a lead source name, and counts
 * of enquiries and of leads added.
 */
namespace CyveZo
{
    namespace LeadManager
    {
        public class LeadManagement_GetEnquiryProcessingData
        {
            public string CreatedDate { get; set; }
            public string LeadSourceName{ get; set; }
            public int EnquiryCount { get; set; }
            public int LeadAddedCount { get; set; }
        }
    }
}
