/*
 * Two plain data shapes for lead follow-up calls: one row of the list of leads still to call, and
 * one row of a lead's past call history. Neither holds logic or validation.
 */
namespace CyveZo.LeadManager
{
   
    public class LeadManagement_GetToCallListType
    {
        public string LeadName { get; set; }
        public string PreviousCallDescription { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// This is a real DateTime here, but the history row holds its dates as preformatted
        /// strings.
        /// </summary>
        public System.DateTime NextCallDate { get; set; }
        public int LeadID { get; set; }
        public int CallID { get; set; }
        public int OverDueDays { get; set; }
        public int OverDueSlab { get; set; }
        public int IndustryID { get; set; }
        public bool FlgQuestionairAnswered { get; set; }
        public bool FlgRepeatEnquiry { get; set; }



    }
    /// <summary>
    /// A single past call of one lead, keyed by LeadID and CallID like the to-call row, so the two
    /// can be matched on those ids.
    /// </summary>
    public class LeadManagement_GetCallHistoryType
    {
        public string CallDate { get; set; }
        public string PreviousCallDescription { get; set; }
        public bool DemoScheduled { get; set; }
        public string DemoDate { get; set; }
        public string NextCallDate { get; set; }
        public int LeadID { get; set; }
        public int CallID { get; set; }
    }
}
