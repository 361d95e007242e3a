// Cloud-side actions of the ERP cloud stand-in: cloud sign-in and the company list/info; the
// licence service's actions, which always refuse; the VAS GSTIN and PIN-code look-ups; lead
// management (and the stand-in's own inspection call LeadManagement_GetEnquiries); and the GST
// e-invoice service that issues an IRN.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using CyveZo;
using CyveZo.LeadManager;
using Microsoft.AspNetCore.Http;

namespace ErpServer
{
    public partial class Server
    {
        string cloudAuthString;
        readonly List<LeadManagement_NewEnquiry> enquiries = new();
        readonly Dictionary<string, EInvoiceGetIRNResponseDeCryptType> irns = new();

        const string LicenceRefusal = "The licence service stand-in refuses: no client-access or database licence is issued here.";

        void RegisterCloud()
        {
            var cu = seed.CloudUser;
            // The same encoder the client compares with, over "YOUR_AUTH_TOKEN-<UserKey>-<password>".
            cloudAuthString = new Scrypt.ScryptEncoder().Encode("YOUR_AUTH_TOKEN-" + cu.UserKey + "-" + cu.Password);

            // Client-access licence check. No licence is ever issued, so no row.
            Cloud("CloudAdmin_GetCloudUserID", r => Json.Dt(new List<IDictionary<string, object>>()));

            // Cloud sign-in of the seeded cloud user; unknown user → no rows.
            Cloud("CloudAdmin_GetUserAthenticity", r =>
            {
                var rows = new List<IDictionary<string, object>>();
                if (string.Equals(r.Q("CloudUserName").Trim(), cu.CloudUserName, StringComparison.OrdinalIgnoreCase))
                    rows.Add(new Dictionary<string, object> { ["UserAuthString"] = cloudAuthString, ["UserKey"] = cu.UserKey, ["CloudUserId"] = cu.CloudUserId });
                return Json.Dt(rows);
            });

            // Licence lists: refused.
            Cloud("CloudAdmin_GetCloudClientAccessLicenseInfo", r => Results.Text(LicenceRefusal, statusCode: 403));
            Cloud("CloudAdmin_GetCloudDatabaseLicenseInfo", r => Results.Text(LicenceRefusal, statusCode: 403));
            // Activation: refused ("0" = failure).
            Cloud("Activation_CloudClientAccessActivation", r => Json.Str("0"));

            // The companies of a cloud user.
            Cloud("GetAppBookListCurrentFinancialYear", r =>
                Json.Rows(companies.Values.Select(e => e.Co).Where(c => c.CloudUserId == r.QI("CloudUserId")).Select(c => new CompanyList
                {
                    company = c.Company, FirmName = c.FirmName, BooksFromDate = c.BooksFromDate.ToString("yyyy-MM-dd"),
                    Id = c.Id, DbName = c.DbName, FinYrCd = c.FinYrCd.ToString()
                })));

            // One company's information.
            Cloud("GetAppBookInfo", r =>
                Json.Rows(companies.Values.Select(e => e.Co).Where(c => c.Id == r.QI("CmpId")).Select(c => Json.Map<CompanyInfo>(c))));

            // GSTIN and PIN-code look-ups from the seeded tables.
            Vas("VASFetch_GSTIN_Info", r => Json.Rows(seed.Gstins.Where(g => string.Equals(g.GSTIN, r.Q("GSTIN").Trim(), StringComparison.OrdinalIgnoreCase))
                .Select(g => Json.Map<VASFetch_GSTIN_InfoType>(g))));
            Vas("VASFetch_PINCODE_Info", r => Json.Rows(seed.Pincodes.Where(p => p.Pincode == r.Q("Pincode").Trim())
                .Select(p => Json.Map<VASFetch_PINCODE_InfoType>(p))));

            // State and industry lists of the enquiry form.
            Lead("LeadManagement_GetInv_Name_Id_List", r => Json.Rows(r.Q("ViewName") switch
            {
                "State" => seed.LeadStates,
                "Industry" => seed.LeadIndustries,
                _ => new List<SimpleObJect>()
            }));
            // Store an enquiry; the reply is its number.
            Lead("LeadManagement_SaveNewEnquiry", r =>
            {
                var e = r.BodyAs<LeadManagement_NewEnquiry>();
                if (e == null || string.IsNullOrWhiteSpace(e.EnquiryName)) return Json.Str("0");
                enquiries.Add(e);
                return Json.Str(enquiries.Count);
            });
            // The stand-in's own inspection call: the enquiries stored so far.
            Lead("LeadManagement_GetEnquiries", r => Json.Rows(enquiries));

            // E-invoice registration. The IRN is the lowercase hex SHA-256 of seller GSTIN +
            // document type + document number + year of the document date; the answer is remembered.
            Cloud("GenerateEInvoiceOnline", r =>
            {
                var inv = r.BodyAs<EInvoice_InvoiceMasterDet>();
                string no = (inv.No ?? inv.InvNo ?? "").Trim();
                string year = DocYear(inv);
                string irn = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes((inv.SellerGstin ?? "").Trim() + (inv.Typ ?? "").Trim() + no + year))).ToLowerInvariant();
                if (!irns.TryGetValue(irn, out var resp))
                {
                    string ackNo = (112600000000L + irns.Count + 1).ToString();
                    string ackDt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string signed = Convert.ToBase64String(Encoding.UTF8.GetBytes(System.Text.Json.JsonSerializer.Serialize(new
                    { Irn = irn, SellerGstin = inv.SellerGstin, BuyerGstin = inv.BuyerGstin, DocTyp = inv.Typ, DocNo = no, DocDt = inv.Dt, TotInvVal = inv.InvoiceValue, AckNo = ackNo })));
                    resp = new EInvoiceGetIRNResponseDeCryptType { Irn = irn, AckNo = ackNo, AckDt = ackDt, SignedInvoice = signed, SignedQRCode = signed };
                    irns[irn] = resp;
                }
                return Json.Node(System.Text.Json.Nodes.JsonNode.Parse(System.Text.Json.JsonSerializer.Serialize(resp, Json.Out)));
            });
        }

        /// <summary>Year of the e-invoice document: the stored bill's date when DocUid names one, else the 4-digit year in Dt.</summary>
        string DocYear(EInvoice_InvoiceMasterDet inv)
        {
            foreach (var e in companies.Values)
                if (e.Sales.TryGetValue(inv.DocUid, out var s)) return s.M.BillDate.Year.ToString();
            var m = Regex.Match(inv.Dt ?? "", @"\d{4}");
            return m.Success ? m.Value : "";
        }
    }
}
