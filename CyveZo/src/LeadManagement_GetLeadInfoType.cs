/*
 * Holds one lead's editable details: id, name, phone, email, WhatsApp number, other info and an
 * interest flag. State, industry and telecaller are kept as numeric ids rather than names.
 */
namespace CyveZo 
{
    namespace LeadManager 
    {
        public class LeadManagement_GetLeadInfoType
        {
            public int LeadID { get; set; }
            public string LeadName { get; set; }
            public string Phone { get; set; }
            public string Email { get; set; }
            public string WhatsappNum { get; set; }
            public string OtherInfo { get; set; }
            public int StateID { get; set; }
            public int IndustryID { get; set; }
            public int TelecallerID { get; set; }
            public bool IsCustomerInterested { get; set; }
        }
    }
}
