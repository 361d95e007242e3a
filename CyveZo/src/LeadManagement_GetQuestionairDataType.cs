/*
 * Describes one answered lead questionnaire. It holds state and industry names, contact details
 * and extra requirements. It has yes/no answers on features, locations, cloud, portal, chain store
 * and franchise needs, plus counts of GSTINs, PC licences, salesmen and locations. It also records
 * demo and trial plans and whether a lead was added.
 */
using System;
namespace CyveZo
{
    namespace LeadManager
    {
        public class LeadManagement_GetQuestionairDataType
        {
            public string State { get; set; }
            public string Industry { get; set; }

            public string Name { get; set; }
            public string PhoneNumber { get; set; }
            public string EmailId { get; set; }
            public string AdditonlRequirements { get; set; }
            public bool FeatureParametersMet { get; set; }
            public bool MultiLocation { get; set; }
            public bool ComputersAvailableAtAllLocations { get; set; }
            public bool AvailCloudFacility { get; set; }
            public int NoOfGSTIN { get; set; }
            public int NoOfPCLicenceRequired { get; set; }
            public int NoOfSalesMen { get; set; }
            public bool CustomerPortalParametersMet { get; set; }
            public bool DemoScheduled { get; set; }
            /// <summary>
            /// Demo and trial dates are strings, while QuestionairDate and EnquiryAddedDate are
            /// DateTime values that read as DateTime.MinValue when never set.
            /// </summary>
            public string DemoDate { get; set; }
            public bool ChainStoreCustomer { get; set; }
            public int NoOflocations { get; set; }
            public bool FranchiseMangementSolutionRequired { get; set; }
            public bool TrialScheduled { get; set; }
            public string TrialDate { get; set; }
            public bool LeadAdded { get; set; }
            public DateTime QuestionairDate { get; set; }
            public DateTime EnquiryAddedDate { get; set; }
            public string TelecallerName { get; set; }
            public int LeadId { get; set; }

        }
    }
}
