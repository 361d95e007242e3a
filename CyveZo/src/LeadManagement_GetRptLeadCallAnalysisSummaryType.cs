/*
 * Describes one row of the lead call analysis summary. It holds the lead's created date, name,
 * phone, extra info and source, plus a call description with call and next call dates. It also
 * carries the ConvertedToHQL flag, a call count, the telecaller and the lead id.
 */
using System;
namespace CyveZo 
{
    namespace LeadManager 
    {
        public class LeadManagement_GetRptLeadCallAnalysisSummaryType
        {
            public DateTime CreatedDate { get; set; }
            public string LeadName { get; set; }
            public string Phone { get; set; }
            public string LeadAdditionalInfo { get; set; }
            public string CallDiscription { get; set; }
            public DateTime CallDate { get; set; }
            public DateTime NextCallDate { get; set; }
            public string LeadSourceName { get; set; }
            public bool ConvertedToHQL { get; set; }
            public int CallCount { get; set; }
            public string TelecallerName { get; set; }
            public int LeadID { get; set; }
        }
    }
}
