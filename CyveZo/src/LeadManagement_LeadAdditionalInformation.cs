/*
 * Carries the full questionnaire answers for one lead, keyed by questionnaire id and lead id. It
 * holds contact, state, industry, requirement, feature, location, portal, demo, trial and
 * franchise fields.
 */
namespace CyveZo
{
    namespace LeadManager
    {
        public class LeadManagement_LeadAdditionalInformation
        {
            public int QuestionairId { get; set; }
            public int LeadId { get; set; }

            /// <summary>
            /// Every string member starts as an empty string rather than null, so a new instance
            /// can be read or concatenated without null checks. Ints start at 0 and bools at false.
            /// </summary>
            public string Name { get; set; } = "";
            public string PhoneNumber { get; set; } = "";
            public string EmailId { get; set; } = "";
            public string State { get; set; } = "";
            public string Industry { get; set; } = "";

            public string AdditonlRequirements { get; set; } = "";
            public bool FeatureParametersMet { get; set; }
            public bool MultiLocation { get; set; }
            public bool ComputersAvailableAtAllLocations { get; set; }
            public bool AvailCloudFacility { get; set; }
            public int NoOfGSTIN { get; set; }
            public int NoOfPCLicenceRequired { get; set; }
            public int NoOfSalesMen { get; set; }
            public bool CustomerPortalParametersMet { get; set; }
            /// <summary>
            /// CustomerPortalRating is a free-text string beside the CustomerPortalParametersMet
            /// flag, and LeadManagement_GetQuestionairDataType has no matching member.
            /// </summary>
            public string CustomerPortalRating { get; set; } = "";
            public bool DemoScheduled { get; set; }
            public string DemoDate { get; set; } = "";
            public bool ChainStoreCustomer { get; set; }
            public int NoOflocations { get; set; }
            public bool FranchiseMangementSolutionRequired { get; set; }
            public bool TrialScheduled { get; set; }
            public string TrialDate { get; set; } = "";
        }
    }
}
