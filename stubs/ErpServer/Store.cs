// In-memory data of the ERP cloud stand-in: the seeded masters of the company and everything the
// app saves (vouchers, carts), plus what is computed from them: stock per godown, bill and
// customer balances, the customers of a salesman, tax components and line values.
// Nothing here is a fixed answer: every figure is worked out from the stored rows when asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using CyveZo;

namespace ErpServer
{
    /// <summary>One row of a detail table the app sends as a Newtonsoft DataTable string, read by column name (any case).</summary>
    public class Row
    {
        public Dictionary<string, JsonElement> Cols = new(StringComparer.OrdinalIgnoreCase);

        public static List<Row> ParseArray(string json)
        {
            var list = new List<Row>();
            if (string.IsNullOrWhiteSpace(json)) return list;
            using var doc = JsonDocument.Parse(json);
            if (doc.RootElement.ValueKind != JsonValueKind.Array) return list;
            foreach (var el in doc.RootElement.EnumerateArray())
            {
                var r = new Row();
                if (el.ValueKind == JsonValueKind.Object)
                    foreach (var p in el.EnumerateObject()) r.Cols[p.Name] = p.Value.Clone();
                list.Add(r);
            }
            return list;
        }

        public static Row ParseObject(string json)
        {
            var r = new Row();
            using var doc = JsonDocument.Parse(string.IsNullOrWhiteSpace(json) ? "{}" : json);
            if (doc.RootElement.ValueKind == JsonValueKind.Object)
                foreach (var p in doc.RootElement.EnumerateObject()) r.Cols[p.Name] = p.Value.Clone();
            return r;
        }

        public bool Has(string n) => Cols.ContainsKey(n);

        public decimal D(string n, decimal def = 0)
        {
            if (!Cols.TryGetValue(n, out var v)) return def;
            if (v.ValueKind == JsonValueKind.Number) return v.TryGetDecimal(out var d) ? d : (decimal)v.GetDouble();
            if (v.ValueKind == JsonValueKind.String && decimal.TryParse(v.GetString(), NumberStyles.Any, CultureInfo.InvariantCulture, out var s)) return s;
            if (v.ValueKind == JsonValueKind.True) return 1;
            return def;
        }

        public int I(string n, int def = 0) => (int)Math.Round(D(n, def));

        public string S(string n, string def = "")
        {
            if (!Cols.TryGetValue(n, out var v)) return def;
            return v.ValueKind switch
            {
                JsonValueKind.String => v.GetString(),
                JsonValueKind.Null or JsonValueKind.Undefined => def,
                _ => v.GetRawText()
            };
        }

        public bool B(string n)
        {
            if (!Cols.TryGetValue(n, out var v)) return false;
            return v.ValueKind == JsonValueKind.True || (v.ValueKind == JsonValueKind.Number && v.GetDouble() != 0)
                || (v.ValueKind == JsonValueKind.String && (v.GetString() ?? "").Trim().ToUpper() is "TRUE" or "1");
        }
    }

    public class Sale
    {
        public SaveSales M; public List<Row> Items = new(), Tax = new(), Acc = new(); public bool Cancelled;
        public UpdateEInvoiceInfoSalesInvoice EInv;
    }
    public class Order { public SaveSalesOrder M; public List<Row> Items = new(), Tax = new(), Acc = new(); public bool Cancelled; }
    public class Receipt { public SaveReciept M; public List<Row> Refs = new(); public bool Cancelled; }
    public class Payment { public SavePayment M; public bool Cancelled; }
    public class Journal { public SaveStockJournal M; public List<Row> Items = new(); public bool Cancelled; }

    public class CartLine
    {
        public int CartId, ItemId, PriceListId; public string Unit = ""; public bool IsSubtract, IsDamaged;
        public decimal Mrp, Qty, Rate, DiscPer, DiscAmt, SchPer, SchAmt, FreeQty;
    }

    /// <summary>A bill that can carry a balance: an opening bill of the seed (Trn 0) or a stored sales bill (Trn 1).</summary>
    public class OutBill
    {
        public long RefId; public int LedgerId, Vno, FinYear, Trn, SalesId; public string Series;
        public DateTime Date; public decimal Amount, Balance;
        public string No => Series + "-" + Vno;
    }

    /// <summary>One stock movement of an item in a godown (inward positive, outward negative).</summary>
    public class Move
    {
        public DateTime Date; public string TranName, Series; public long Vno; public decimal Mrp, In, Out;
        public bool IsFree; public int TrnId, TrnTypeId;
    }

    /// <summary>One tax component of an item for a customer, by the project's convention (taxable amount, then CGST+SGST or IGST).</summary>
    public class TaxComp
    {
        public int TaxComponentSlNo, ItemId, ItemSlno, TaxComponentId, LedgerId, AccountHeadId;
        public string TaxComponentName, TaxComponentHashString, AssesableValueFormula;
        public decimal AssesablePercentage, ComponentPercentage, AssesableAmount, ComputedAmount;
        public bool IsBaseTax, IsTax, IsLedger, IsDisplayed;
    }

    /// <summary>A line worked out the way the client does it (ItemTotal, discount, scheme, taxable, components, total).</summary>
    public class LineCalc
    {
        public Item Item; public int Slno; public string Unit; public decimal Factor, Qty, FreeQty, Rate, Mrp;
        public decimal ItemTotal, Disc, Sch, Taxable, TaxTot, LineTotal, TaxPercent;
        public List<TaxComp> Comps = new();
        public decimal BaseQty => Qty * Factor;
        public decimal BaseFree => FreeQty * Factor;
        public decimal BaseRate => Factor == 0 ? Rate : Math.Round(Rate / Factor, 4);
        public decimal Comp(string name) => Comps.Where(c => c.TaxComponentName == name).Sum(c => c.ComputedAmount);
    }

    /// <summary>The data of one company (its DbName is the DataStore header value).</summary>
    public class Erp
    {
        public Seed Seed;
        public SeedCompany Co => Seed.Company;
        public List<Ledger> Ledgers;
        public Dictionary<int, Sale> Sales = new();
        public Dictionary<int, Order> Orders = new();
        public Dictionary<int, Receipt> Receipts = new();
        public Dictionary<int, Payment> Payments = new();
        public Dictionary<int, Journal> Journals = new();
        public Dictionary<int, List<CartLine>> BillCarts = new(), OrderCarts = new();
        public Dictionary<(int, int), List<CartLine>> StkCarts = new();
        int nextVoucherId = 1001, nextCartId = 1;
        public int NewVoucherId() => nextVoucherId++;
        public int NewCartId() => nextCartId++;

        public Erp(Seed seed)
        {
            Seed = seed;
            Ledgers = seed.Ledgers;
        }

        // ---- masters ----
        public Ledger Ledger(int id) => Ledgers.FirstOrDefault(l => l.Id == id);
        public Item Item(int id) => Seed.Items.FirstOrDefault(i => i.Id == id);
        public string LedgerName(int id) => Ledger(id)?.Name ?? "";
        public string GodownName(int id) => Seed.Godowns.FirstOrDefault(g => g.Id == id)?.Name ?? "";
        public NamedRow Route(int id) => Seed.Routes.FirstOrDefault(r => r.Id == id);
        public NamedRow State(int id) => Seed.States.FirstOrDefault(s => s.Id == id);
        public string SalesmanName(int id) => Seed.Salesmen.FirstOrDefault(s => s.Id == id)?.Name ?? "";
        public string PriceListName(int id) => Seed.PriceLists.FirstOrDefault(p => p.Id == id)?.Name ?? "";
        public IEnumerable<Ledger> Customers => Ledgers.Where(l => l.IsCustomer);
        public Ledger KindLedger(string kind) => Ledgers.FirstOrDefault(l => l.Kind == kind);

        public decimal TaxRate(int taxConfId) => Seed.TaxConfs.FirstOrDefault(t => t.Id == taxConfId)?.Rate ?? 0;

        public decimal Rate(Item it, int priceListId)
        {
            if (it.Rates.TryGetValue(priceListId, out var r)) return r;
            return it.Rates.TryGetValue(1, out var d) ? d : it.Mrp;
        }

        /// <summary>Base units in one of the given unit: OUTER = NosPerOuter, CASES = NosPerOuter × OuterPerCase.</summary>
        public static decimal Factor(Item it, string unit)
        {
            decimal perOuter = Math.Max(it?.NosPerOuter ?? 1, 1);
            decimal perCase = perOuter * Math.Max(it?.OuterPerCase ?? 1, 1);
            string u = (unit ?? "").Trim().ToUpper();
            return u == "OUTER" ? perOuter : u == "CASES" ? perCase : 1;
        }

        /// <summary>The salesman of a customer: the salesman of its route.</summary>
        public int SalesmanOf(Ledger l) => Route(l.RouteId)?.SalesManId ?? 0;

        /// <summary>Customers served by a salesman (every customer when the id is 0).</summary>
        public IEnumerable<Ledger> CustomersOf(int salesManId) => Customers.Where(c => salesManId == 0 || SalesmanOf(c) == salesManId);

        // ---- vouchers still in force ----
        public IEnumerable<Sale> LiveSales => Sales.Values.Where(s => !s.Cancelled);
        public IEnumerable<Order> LiveOrders => Orders.Values.Where(o => !o.Cancelled);
        public IEnumerable<Receipt> LiveReceipts => Receipts.Values.Where(r => !r.Cancelled);
        public IEnumerable<Payment> LivePayments => Payments.Values.Where(p => !p.Cancelled);
        public IEnumerable<Journal> LiveJournals => Journals.Values.Where(j => !j.Cancelled);

        static bool SameSeries(string a, string b) => string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>The sale made against an order (its AgnstSeries/AgnstVno/AgnstFinYear name the order), or null.</summary>
        public Sale BillOf(Order o) => LiveSales.FirstOrDefault(s => s.M.AgnstVno != 0 && s.M.AgnstVno == o.M.Vno
            && SameSeries(s.M.AgnstSeries, o.M.Series) && (s.M.AgnstFinYear == 0 || s.M.AgnstFinYear == o.M.FinYear));

        public IEnumerable<Order> PendingOrders(int ledgerId) => LiveOrders.Where(o => o.M.LedgerId == ledgerId && BillOf(o) == null);

        /// <summary>Highest stored number of the series in that year for the transaction kind, plus one.</summary>
        public int NextVno(string series, int trnCode, int finYear)
        {
            IEnumerable<(string S, int V, int Y)> nos = trnCode switch
            {
                1 => Sales.Values.Select(x => (x.M.Series, x.M.Vno, x.M.FinYear)),
                5 => Receipts.Values.Select(x => (x.M.Series, x.M.Vno, x.M.FinYear)),
                6 => Payments.Values.Select(x => (x.M.Series, x.M.Vno, x.M.FinYear)),
                7 => Orders.Values.Select(x => (x.M.Series, x.M.Vno, x.M.FinYear)),
                10 => Journals.Values.Select(x => (x.M.Series, x.M.Vno, x.M.FinYear)),
                _ => Enumerable.Empty<(string, int, int)>()
            };
            var mine = nos.Where(n => SameSeries(n.S, series) && (finYear == 0 || n.Y == finYear)).Select(n => n.V).ToList();
            return mine.Count == 0 ? 1 : mine.Max() + 1;
        }

        // ---- balances ----
        /// <summary>Adjusted amounts per bill reference, from the bill allocations of the stored receipts.</summary>
        Dictionary<long, decimal> Adjusted()
        {
            var d = new Dictionary<long, decimal>();
            foreach (var r in LiveReceipts)
                foreach (var a in r.Refs)
                {
                    long id = (long)a.D("ReferenceId");
                    d[id] = (d.TryGetValue(id, out var v) ? v : 0) + a.D("AdjAmt");
                }
            return d;
        }

        /// <summary>The customer's bills (opening bills and stored sales bills) with their balance after receipt allocations.</summary>
        public List<OutBill> Bills(int ledgerId)
        {
            var adj = Adjusted();
            var l = Ledger(ledgerId);
            var list = new List<OutBill>();
            if (l != null)
                foreach (var b in l.OpeningBills)
                    list.Add(new OutBill { RefId = b.Id, LedgerId = l.Id, Series = b.Series, Vno = b.Vno, FinYear = Co.FinYrCd - 1, Trn = 0, Date = b.Date, Amount = b.Amount });
            foreach (var s in LiveSales.Where(s => s.M.LedgerId == ledgerId))
                list.Add(new OutBill { RefId = s.M.SalesId, LedgerId = ledgerId, Series = s.M.Series, Vno = s.M.Vno, FinYear = s.M.FinYear, Trn = 1, SalesId = s.M.SalesId, Date = s.M.BillDate.Date, Amount = Money(s.M.GrandTotal) });
            foreach (var b in list) b.Balance = b.Amount - (adj.TryGetValue(b.RefId, out var a) ? a : 0);
            return list.OrderBy(b => b.Date).ThenBy(b => b.RefId).ToList();
        }

        /// <summary>Customer balance up to a date: opening balance and opening bills, plus bills, less receipts.</summary>
        public decimal Balance(int ledgerId, DateTime? upTo = null)
        {
            var l = Ledger(ledgerId);
            if (l == null) return 0;
            DateTime to = upTo ?? DateTime.MaxValue;
            decimal bal = l.OpeningBalance + l.OpeningBills.Where(b => b.Date <= to).Sum(b => b.Amount);
            bal += LiveSales.Where(s => s.M.LedgerId == ledgerId && s.M.BillDate.Date <= to).Sum(s => Money(s.M.GrandTotal));
            bal -= LiveReceipts.Where(r => r.M.LedgerId == ledgerId && r.M.RecptDate.Date <= to).Sum(r => Money(r.M.RecAmt));
            return bal;
        }

        public static decimal Money(double v) => Math.Round((decimal)v, 2);

        // ---- stock ----
        /// <summary>Every stored movement of the item in the godown: sales out (sold and free), stock journals out of the source and into the destination.</summary>
        public List<Move> Moves(int itemId, int godownId)
        {
            var it = Item(itemId);
            var list = new List<Move>();
            foreach (var s in LiveSales.Where(s => s.M.GodownId == godownId))
                foreach (var r in s.Items.Where(r => r.I("ItemId") == itemId))
                {
                    decimal f = LineFactor(it, r);
                    decimal q = r.D("Qty") * f, fq = FreeQty(r) * f;
                    if (q != 0) list.Add(new Move { Date = s.M.BillDate.Date, TranName = "Sales", Series = s.M.Series, Vno = s.M.Vno, Mrp = r.D("MRP"), Out = q, TrnId = s.M.SalesId, TrnTypeId = 1 });
                    if (fq != 0) list.Add(new Move { Date = s.M.BillDate.Date, TranName = "Sales (free)", Series = s.M.Series, Vno = s.M.Vno, Mrp = r.D("MRP"), Out = fq, IsFree = true, TrnId = s.M.SalesId, TrnTypeId = 1 });
                }
            foreach (var j in LiveJournals.Where(j => j.M.SourceGodown == godownId || j.M.DestinationGodown == godownId))
                foreach (var r in j.Items.Where(r => r.I("ItemId") == itemId))
                {
                    decimal q = r.D("Qty") * LineFactor(it, r);
                    if (j.M.SourceGodown == godownId)
                        list.Add(new Move { Date = j.M.TransactionDate.Date, TranName = "Stock Transfer Out", Series = j.M.Series, Vno = j.M.Vno, Mrp = r.D("MRP"), Out = q, TrnId = j.M.StkJournalId, TrnTypeId = 10 });
                    if (j.M.DestinationGodown == godownId)
                        list.Add(new Move { Date = j.M.TransactionDate.Date, TranName = "Stock Transfer In", Series = j.M.Series, Vno = j.M.Vno, Mrp = r.D("MRP"), In = q, TrnId = j.M.StkJournalId, TrnTypeId = 10 });
                }
            return list.OrderBy(m => m.Date).ThenBy(m => m.TrnId).ToList();
        }

        public decimal Opening(int itemId, int godownId) => Item(itemId)?.Opening.TryGetValue(godownId, out var q) == true ? q : 0;

        /// <summary>Stock in base units of an item in a godown, up to a date (all when none).</summary>
        public decimal Stock(int itemId, int godownId, DateTime? upTo = null)
        {
            DateTime to = upTo ?? DateTime.MaxValue;
            return Opening(itemId, godownId) + Moves(itemId, godownId).Where(m => m.Date <= to).Sum(m => m.In - m.Out);
        }

        public static decimal FreeQty(Row r) => r.Has("FQty") ? r.D("FQty") : r.D("FreeQty");

        /// <summary>Unit factor of a stored line: the line's own pack sizes when it carries them, else the item's.</summary>
        public static decimal LineFactor(Item it, Row r)
        {
            var packs = new Item { NosPerOuter = r.I("NosPerOuter", it?.NosPerOuter ?? 1), OuterPerCase = r.I("OuterPerCase", it?.OuterPerCase ?? 1) };
            if (packs.NosPerOuter <= 0) packs.NosPerOuter = it?.NosPerOuter ?? 1;
            if (packs.OuterPerCase <= 0) packs.OuterPerCase = it?.OuterPerCase ?? 1;
            return Factor(packs, r.S("Unit"));
        }

        /// <summary>Base quantity of an item in the pending orders taken for a godown.</summary>
        public decimal PendingOrderQty(int itemId, int godownId)
        {
            var it = Item(itemId);
            return LiveOrders.Where(o => BillOf(o) == null && (godownId == 0 || o.M.GodownId == godownId))
                .SelectMany(o => o.Items).Where(r => r.I("ItemId") == itemId)
                .Sum(r => (r.D("Qty") + FreeQty(r)) * LineFactor(it, r));
        }

        // ---- tax ----
        /// <summary>The tax components of an item for a customer, in TaxComponentSlNo order (see the project's convention).</summary>
        public List<TaxComp> TaxComps(int ledgerId, int itemId, int taxConfId)
        {
            var l = Ledger(ledgerId);
            var it = Item(itemId);
            if (taxConfId == 0 && it != null) taxConfId = it.TaxConfId;
            decimal rate = TaxRate(taxConfId);
            var sales = KindLedger("SalesAccount");
            var list = new List<TaxComp>
            {
                new TaxComp { TaxComponentSlNo = 1, TaxComponentId = 1, TaxComponentName = "TAXABLEAMOUNTGST", TaxComponentHashString = "#TAXABLEAMOUNTGST#",
                    AssesableValueFormula = "TAXABLE", AssesablePercentage = 100, ComponentPercentage = 100, IsLedger = true, IsDisplayed = true,
                    LedgerId = sales?.Id ?? 0, AccountHeadId = 26 }
            };
            bool interState = l != null && l.StateId != 0 && l.StateId != Co.StateId;
            if (interState)
                list.Add(Tax(2, 4, "IGST", rate, KindLedger("IGST")));
            else
            {
                list.Add(Tax(2, 2, "CGST", rate / 2, KindLedger("CGST")));
                list.Add(Tax(3, 3, "SGST", rate / 2, KindLedger("SGST")));
            }
            foreach (var c in list) c.ItemId = itemId;
            return list;
        }

        static TaxComp Tax(int slno, int id, string name, decimal pct, Ledger led) => new TaxComp
        {
            TaxComponentSlNo = slno, TaxComponentId = id, TaxComponentName = name, TaxComponentHashString = "#" + name + "#",
            AssesableValueFormula = "TAXABLE", AssesablePercentage = 100, ComponentPercentage = pct,
            IsTax = true, IsLedger = true, IsDisplayed = true, IsBaseTax = true, LedgerId = led?.Id ?? 0, AccountHeadId = led?.AccountHeadId ?? 0
        };

        /// <summary>Works out one stored voucher line for a customer the way the client does.</summary>
        public LineCalc Calc(int ledgerId, Row r)
        {
            var it = Item(r.I("ItemId"));
            var c = new LineCalc
            {
                Item = it, Slno = r.I("Slno"), Unit = r.S("Unit", it?.UnitName ?? ""), Factor = LineFactor(it, r),
                Qty = r.D("Qty"), FreeQty = FreeQty(r), Rate = r.D("InputRate"), Mrp = r.D("MRP", it?.Mrp ?? 0)
            };
            c.ItemTotal = Math.Round(c.Qty * c.Rate, 2);
            c.Disc = Math.Round(c.ItemTotal * r.D("LineDiscountPercent") / 100 + r.D("LineDiscountAmount"), 2);
            c.Sch = Math.Round((c.ItemTotal - c.Disc) * r.D("LineSchemePercent") / 100 + r.D("LineSchemeAmount"), 2);
            c.Taxable = Math.Round(c.ItemTotal - c.Disc - c.Sch, 2);
            c.Comps = TaxComps(ledgerId, it?.Id ?? 0, r.I("ItemTaxConfId", it?.TaxConfId ?? 0));
            var values = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase)
            { ["ITEMTOTAL"] = c.ItemTotal, ["DISCOUNT"] = c.Disc, ["SCHEME"] = c.Sch, ["TAXABLE"] = c.Taxable };
            foreach (var t in c.Comps.OrderBy(t => t.TaxComponentSlNo))
            {
                decimal b = values.TryGetValue(t.AssesableValueFormula, out var v) ? v : 0;
                t.ItemSlno = c.Slno;
                t.AssesableAmount = Math.Round(b * t.AssesablePercentage / 100, 2);
                t.ComputedAmount = Math.Round(t.AssesableAmount * t.ComponentPercentage / 100, 2);
                values[t.TaxComponentHashString] = t.ComputedAmount;
            }
            c.TaxTot = c.Comps.Where(t => t.IsTax).Sum(t => t.ComputedAmount);
            c.TaxPercent = c.Comps.Where(t => t.IsTax).Sum(t => t.ComponentPercentage);
            c.LineTotal = c.Taxable + c.TaxTot;
            return c;
        }
    }
}
