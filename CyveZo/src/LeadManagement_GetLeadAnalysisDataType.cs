/*
 * Describes one lead awaiting follow-up in lead analysis, with contact details, previous call
 * text, lead and next call dates, call and lead ids, and an overdue day count and slab.
 */
using System;
namespace CyveZo 
{
    namespace LeadManager 
    {
        public class LeadManagement_GetLeadAnalysisDataType
        {
           
            public string LeadName { get; set; }
            public string PreviousCallDescription { get; set; }
            public string Phone { get; set; }
            public DateTime LeadDate { get; set; }
            public DateTime NextCallDate { get; set; }
            public int CallID { get; set; }
            public int LeadID { get; set; }
            public int OverDueDays { get; set; }
            public int OverDueSlab { get; set; }

        }
    }
}
