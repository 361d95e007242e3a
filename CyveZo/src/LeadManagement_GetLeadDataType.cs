/*
 * Describes one lead as listed, with email, phone, WhatsApp number, name, interest and demo flags,
 * other info, state, industry and telecaller names, and a lead id.
 */
namespace CyveZo
{
    namespace LeadManager
    {
        public class LeadManagement_GetLeadDataType
        {
            public string Email { get; set; }
            public string Phone { get; set; }
            public string LeadName { get; set; }
            public bool IsCustomerInterested { get; set; }
            public bool DemoScheduled { get; set; }
            /// <summary>
            /// DemoDate and LeadAddedDate are strings rather than DateTime, so the text is kept
            /// exactly as supplied.
            /// </summary>
            public string DemoDate{ get; set; }
            public string WhatsappNum { get; set; }
            public string OtherInfo { get; set; }
            public string StateName { get; set; }
            public string IndustryName { get; set; }
            public string TelecallerName { get; set; }
            public string LeadAddedDate { get; set; }
            public int LeadID { get; set; }

        }
    }
}
