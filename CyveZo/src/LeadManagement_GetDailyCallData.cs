/*
 * Holds one daily call summary line: a telecaller name, their lead call count and a description.
 */
namespace CyveZo
{
    namespace LeadManager
    {
        public class LeadManagement_GetDailyCallData
        {
            public string TelecallerName { get; set; }
            public int LeadCallCount { get; set; }
            public string Discription { get; set; }
        }
    }
}
