// The shape of seed.json, the one data file the ERP cloud stand-in starts from: the cloud user,
// the company and its masters (users, lists, routes, godowns, ledgers, items, schemes) and the
// GSTIN, PIN-code and lead-management look-up tables. Read from the assembly's embedded copy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace ErpServer
{
    public class Seed
    {
        public SeedCloudUser CloudUser { get; set; }
        public SeedCompany Company { get; set; }
        public Dictionary<string, bool> Config { get; set; } = new();
        public List<SeedUser> Users { get; set; } = new();
        public Dictionary<string, List<NamedRow>> Lists { get; set; } = new();
        public List<NamedRow> States { get; set; } = new();
        public List<NamedRow> Salesmen { get; set; } = new();
        public List<NamedRow> Routes { get; set; } = new();
        public List<NamedRow> Godowns { get; set; } = new();
        public List<NamedRow> PriceLists { get; set; } = new();
        public List<TaxConfRow> TaxConfs { get; set; } = new();
        public List<Ledger> Ledgers { get; set; } = new();
        public List<Item> Items { get; set; } = new();
        public List<SchemeRow> Schemes { get; set; } = new();
        public decimal PointValue { get; set; }
        public List<GstinRow> Gstins { get; set; } = new();
        public List<PincodeRow> Pincodes { get; set; } = new();
        public List<CyveZo.LeadManager.SimpleObJect> LeadStates { get; set; } = new();
        public List<CyveZo.LeadManager.SimpleObJect> LeadIndustries { get; set; } = new();

        public static Seed Load()
        {
            using Stream s = typeof(Seed).Assembly.GetManifestResourceStream("ErpServer.seed.json");
            return JsonSerializer.Deserialize<Seed>(s, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }
    }

    public class SeedCloudUser
    {
        public int CloudUserId { get; set; }
        public string CloudUserName { get; set; }
        public string Password { get; set; }
        public string UserKey { get; set; }
    }

    public class SeedCompany : CyveZo.CompanyInfo
    {
        public int Id { get; set; }
        public int CloudUserId { get; set; }
    }

    public class SeedUser
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public Dictionary<string, string> Rights { get; set; } = new();
        public Dictionary<string, bool> SplRights { get; set; } = new();
    }

    /// <summary>Id/Name row of a master list; Code is the state code for states, SalesManId the route's salesman.</summary>
    public class NamedRow
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; } = "";
        public int SalesManId { get; set; }
    }

    public class TaxConfRow
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal Rate { get; set; }
    }

    /// <summary>A ledger: customers (Kind "Customer"), banks, expenses, the sales account and the GST ledgers.</summary>
    public class Ledger
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; } = "";
        public string Kind { get; set; } = "Customer";
        public int AccountHeadId { get; set; }
        public int GodownId { get; set; }
        public int RouteId { get; set; }
        public int AreaId { get; set; }
        public int CatId { get; set; }
        public int GroupId { get; set; }
        public int StateId { get; set; }
        public string Add1 { get; set; } = "";
        public string Add2 { get; set; } = "";
        public string Add3 { get; set; } = "";
        public string Add4 { get; set; } = "";
        public string PinCode { get; set; } = "";
        public string Mobile { get; set; } = "";
        public string Email { get; set; } = "";
        public string GSTIN { get; set; } = "";
        public decimal CreditLimit { get; set; }
        public int CreditDays { get; set; }
        public decimal OverallCreditLimit { get; set; }
        public int PriceListId { get; set; } = 1;
        public string CardCode { get; set; } = "";
        public decimal CardPoints { get; set; }
        /// <summary>Opening balance not tied to a bill (debit positive).</summary>
        public decimal OpeningBalance { get; set; }
        public List<OpeningBill> OpeningBills { get; set; } = new();
        public bool IsCustomer => Kind == "Customer";
    }

    public class OpeningBill
    {
        public int Id { get; set; }
        public string Series { get; set; } = "OB";
        public int Vno { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
    }

    public class Item
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; } = "";
        public int CatId { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; } = "NOS";
        public int NosPerOuter { get; set; } = 1;
        public int OuterPerCase { get; set; } = 1;
        public decimal Mrp { get; set; }
        public decimal Cost { get; set; }
        public int TaxConfId { get; set; }
        public string Hsn { get; set; } = "";
        public bool AllowDecimal { get; set; }
        public bool IsService { get; set; }
        public string Description { get; set; } = "";
        public Dictionary<int, decimal> Rates { get; set; } = new();
        public Dictionary<int, decimal> Opening { get; set; } = new();
    }

    public class SchemeRow
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ItemId { get; set; }
        public decimal MinQty { get; set; }
        public decimal DiscPer { get; set; }
        public decimal DiscAmt { get; set; }
        public int FreeQty { get; set; }
        public int FreeProdId { get; set; }
    }

    public class GstinRow : CyveZo.VASFetch_GSTIN_InfoType
    {
        public string GSTIN { get; set; }
    }

    public class PincodeRow : CyveZo.VASFetch_PINCODE_InfoType
    {
        public string Pincode { get; set; }
    }
}
