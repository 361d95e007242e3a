/*
 * Holds one lead record with lowercase and snake_case member names. It covers an api token, the
 * lead id, contact and company details, requirement, current software, deployment, user count,
 * budget, preferred location, call time, reseller and a send mail value.
 */
namespace CyveZo
{
    namespace LeadManager
    {
        public class LeadManagement_SoftwareSuggestLead
        {
            /// <summary>
            /// Every member is a string defaulting to empty, including count-named fields such as
            /// no_of_employees and no_of_users, so no number parsing happens in this type.
            /// </summary>
            public string apitoken { get; set; } = "";
            public string id { get; set; } = "";
            public string name { get; set; } = "";
            public string email { get; set; } = "";
            public string mobile { get; set; } = "";
            public string categories { get; set; } = "";
            public string city { get; set; } = "";
            public string ip_country { get; set; } = "";
            public string pincode { get; set; } = "";
            public string company { get; set; } = "";
            public string industry { get; set; } = "";
            public string no_of_employees { get; set; } = "";
            public string requirement { get; set; } = "";
            public string current_software { get; set; } = "";
            public string reason_to_change { get; set; } = "";

            public string deployment { get; set; } = "";
            public string no_of_users { get; set; } = "";
            public string budget { get; set; } = "";
            public string preferred_location { get; set; } = "";

            public string prefer_time_to_call { get; set; } = "";
            public string reseller { get; set; } = "";
            public string send_mail { get; set; } = "";
        }
    }
}
