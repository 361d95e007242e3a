// Master and look-up actions of the ERP cloud stand-in: name/id lists, ERP user login, company
// config, rights and special rights, new ledger id and next voucher number, route customers and
// customer information, item lists, item detail, billing history and tax components, schemes and
// account heads the voucher models ask for, and saving a new customer ledger. Balances, stock and
// histories come from the stored vouchers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using CyveZo;
using Microsoft.AspNetCore.Http;

namespace ErpServer
{
    public partial class Server
    {
        void RegisterMasters()
        {
            Api("GetInv_Name_Id_List", r =>
            {
                var e = r.Erp; string v = r.Q("ViewName").Trim();
                IEnumerable<NamedRow> rows = v switch
                {
                    "User" => seed.Users.Select(u => new NamedRow { Id = u.Id, Name = u.Name }),
                    "Route" => seed.Routes,
                    "State" => seed.States,
                    "Salesman" => seed.Salesmen,
                    "SourceGodown" or "Godown" or "DestinationGodown" => seed.Godowns,
                    "PriceList" => seed.PriceLists,
                    "Bank" => e.Ledgers.Where(l => l.Kind == "Bank").Select(l => new NamedRow { Id = l.Id, Name = l.Name, Code = l.Code }),
                    "Expense" => e.Ledgers.Where(l => l.Kind == "Expense" && (r.QI("CatId") == 0 || l.GodownId == 0 || l.GodownId == r.QI("CatId")))
                        .Select(l => new NamedRow { Id = l.Id, Name = l.Name, Code = l.Code }),
                    "Customer" => e.Customers.Select(l => new NamedRow { Id = l.Id, Name = l.Name, Code = l.Code }),
                    _ => seed.Lists.TryGetValue(v, out var list) ? list : new List<NamedRow>()
                };
                return Json.Rows(rows.Select(x => new GetInv_Name_Id_ListType_WithSelectionFlag_Extension
                { Id = x.Id, Name = x.Name, Listname = Json.ListName(x.Name), ListName = Json.ListName(x.Name), Code = x.Code ?? "", Discription = x.Name }));
            });

            // The seeded plain password of the user.
            Api("GetUserAuthenticity", r =>
            {
                var u = seed.Users.FirstOrDefault(x => x.Id == r.QI("UserId"));
                return Json.Rows(new[] { new GetUserAuthenticityType { Valid = u != null && u.Password == r.Q("PassWord") } });
            });

            Api("GetCompConfig", r => Json.Rows(seed.Config.Select((c, i) => new GetCompConfigType { Id = i + 1, Parameter = c.Key, ParVal = c.Value, Discription = c.Key })));

            Api("GetUserSplRights", r => Json.Rows((seed.Users.FirstOrDefault(x => x.Id == r.QI("UserId"))?.SplRights ?? new Dictionary<string, bool>())
                .Select(s => new GetUserSplRightsType { Parameter = s.Key, ParaVal = s.Value })));

            // No row for an unknown user or screen (the client then refuses).
            Api("GetUserRight", r =>
            {
                var u = seed.Users.FirstOrDefault(x => x.Id == r.QI("UserId"));
                var rows = new List<GetUserRightType>();
                if (u != null && u.Rights.TryGetValue(r.Q("ScreenName").Trim(), out var right)) rows.Add(new GetUserRightType { UserRight = right });
                return Json.Rows(rows);
            });

            Api("GetMast_NewId", r => Json.Rows(new[] { new GetMast_NewIdType { NxtMastId = r.Erp.Ledgers.Max(l => l.Id) + 1 } }));

            // Highest stored number of that series, kind and year, plus one.
            Api("GetVoucherNo", r => Json.Rows(new[] { new GetVoucherNoType { Vno = r.Erp.NextVno(r.Q("Series"), r.QI("TrnCode"), r.QI("FinYear")), IsManual = false, FormType = "" } }));

            Api("MobOnlineGetRouteCustomerList", r =>
            {
                var e = r.Erp;
                return Json.Rows(e.Customers.Where(c => c.RouteId == r.QI("RouteId")).Select(c =>
                {
                    var bills = e.Bills(c.Id);
                    var lastRec = e.LiveReceipts.Where(x => x.M.LedgerId == c.Id).Select(x => x.M.RecptDate.Date).DefaultIfEmpty().Max();
                    return new MobOnlineGetRouteCustomerListType
                    {
                        Id = c.Id, Name = c.Name, ListName = Json.ListName(c.Name), TotalBalance = e.Balance(c.Id),
                        LastBillDate = bills.Count == 0 ? "" : Json.Dmy(bills.Max(b => b.Date)),
                        LastReceiptDate = lastRec == default ? "" : Json.Dmy(lastRec),
                        OrderFLG = e.PendingOrders(c.Id).Any(), RecptFLG = lastRec == DateTime.Today
                    };
                }));
            });

            Api("GetLedgerIdInfoForSales", r =>
            {
                var e = r.Erp; var c = e.Ledger(r.QI("Id"));
                var rows = new List<GetLedgerIdInfoForSalesType>();
                if (c != null)
                {
                    var pending = e.Bills(c.Id).Where(b => b.Balance > 0).ToList();
                    rows.Add(new GetLedgerIdInfoForSalesType
                    {
                        LedgerName = c.Name, BillWiseCreditLimit = c.CreditLimit, BillWiseCreditDays = c.CreditDays,
                        OverallCreditLimit = c.OverallCreditLimit != 0 ? c.OverallCreditLimit : c.CreditLimit, MaxNoOfPendingBills = 0,
                        SeriesWiseBlocking = false, BalAmt = e.Balance(c.Id), PriceListId = c.PriceListId, PriceListName = e.PriceListName(c.PriceListId),
                        PendingBillCount = pending.Count, PendingBillDayCount = pending.Count == 0 ? 0 : (DateTime.Today - pending.Min(b => b.Date)).Days,
                        Add1 = c.Add1, TinNo = c.GSTIN, SalesBillSeries = "", PurchaseBillSeries = "", EmailId = c.Email, IsGSTRegistered = (c.GSTIN ?? "").Trim() != ""
                    });
                }
                return Json.Rows(rows);
            });

            // The customer's bills and receipts in date order with the running balance.
            Api("TransactionHistory", r => Json.Rows(History(r.Erp, r.QI("LedgerId"), null, null)));

            Api("MobOnlineGetCustomerWiseBillSummary", r =>
            {
                var e = r.Erp; int id = r.QI("LedgerId"); var c = e.Ledger(id);
                var bills = e.Bills(id).Where(b => b.Trn == 1).ToDictionary(b => b.SalesId);
                return Json.Rows(e.LiveSales.Where(s => s.M.LedgerId == id).OrderByDescending(s => s.M.BillDate).ThenByDescending(s => s.M.SalesId).Select(s =>
                {
                    var due = s.M.BillDate.Date.AddDays(c?.CreditDays ?? 0);
                    decimal bal = bills.TryGetValue(s.M.SalesId, out var b) ? b.Balance : 0;
                    return new MobOnlineGetCustomerWiseBillSummaryType
                    {
                        BillNo = s.M.Series + "-" + s.M.Vno, InvoiceDate = Json.Dmy(s.M.BillDate), GrandTotal = Erp.Money(s.M.GrandTotal), Balance = bal,
                        DueDate = Json.Dmy(due), SalesId = s.M.SalesId, BillDate = s.M.BillDate, DaysPastDue = Math.Max(0, (DateTime.Today - due).Days),
                        OverDueFlag = bal > 0 && DateTime.Today > due
                    };
                }));
            });

            Api("MobOnlineGetCustomerWiseOrderSummary", r =>
            {
                var e = r.Erp; int id = r.QI("LedgerId");
                return Json.Rows(e.LiveOrders.Where(o => o.M.LedgerId == id).OrderByDescending(o => o.M.BillDate).ThenByDescending(o => o.M.SalesOrderId).Select(o =>
                {
                    var bill = e.BillOf(o);
                    return new MobOnlineGetCustomerWiseOrderSummaryType
                    {
                        VchNo = o.M.Series + "-" + o.M.Vno, OrderDate = Json.Dmy(o.M.BillDate), GrandTotal = Erp.Money(o.M.GrandTotal), SalesOrderId = o.M.SalesOrderId,
                        BillGenDate = bill == null ? "" : Json.Dmy(bill.M.BillDate), BillDate = o.M.BillDate, BillAmount = bill == null ? 0 : Erp.Money(bill.M.GrandTotal), BilledFlag = bill != null
                    };
                }));
            });

            Api("MobOnlineGetCustomerWiseReceiptsSummary", r =>
                Json.Rows(r.Erp.LiveReceipts.Where(x => x.M.LedgerId == r.QI("LedgerId")).OrderByDescending(x => x.M.RecptDate).ThenByDescending(x => x.M.RecieptId)
                    .Select(x => new MobOnlineGetCustomerWiseReceiptsSummaryType
                    {
                        VchNo = x.M.Series + "-" + x.M.Vno, RcptDate = Json.Dmy(x.M.RecptDate), RecAmt = Erp.Money(x.M.RecAmt), IsCash = x.M.IsCash,
                        ChequeDate = x.M.IsCash ? "" : Json.Dmy(x.M.ChqDate), RecptDate = x.M.RecptDate, RecieptId = x.M.RecieptId
                    })));

            Api("MobOnlineGetCustomerPendingSalesOrder", r =>
                Json.Rows(r.Erp.PendingOrders(r.QI("LedgerId")).OrderByDescending(o => o.M.BillDate).Select(o => new MobOnlineGetCustomerPendingSalesOrderType
                { VchNo = o.M.Series + "-" + o.M.Vno, OrderDate = Json.Dmy(o.M.BillDate), GrandTotal = Erp.Money(o.M.GrandTotal), SalesOrderId = o.M.SalesOrderId, BillDate = o.M.BillDate })));

            // By privilege card code or mobile number; points less those redeemed on bills.
            Api("GetCustomerPrivilageInfo", r =>
            {
                var e = r.Erp; string code = r.Q("PrivilageCardCode").Trim();
                return Json.Rows(e.Customers.Where(c => code != "" && (string.Equals(c.CardCode, code, StringComparison.OrdinalIgnoreCase) || c.Mobile == code)).Select(c => new GetCustomerPrivilageInfoType
                {
                    ledgerId = c.Id, LedgerName = c.Name, PointValue = seed.PointValue,
                    PrivilagePointsBalance = c.CardPoints - e.LiveSales.Where(s => s.M.LedgerId == c.Id).Sum(s => (decimal)s.M.PointsDebited)
                }));
            });

            // Item lists with the godown's stock and the price list's rate.
            Api("MobOnlineGetItemListWithPrice", r => ItemList(r.Erp, seed.Items, PList(r.QI("PListId")), r.QI("GodownId"), null));
            Api("MobOnlineGetCustomerNonBilledItemListWithPrice", r =>
            {
                var billed = BilledLines(r.Erp, r.QI("CustomerId")).Select(x => x.Row.I("ItemId")).ToHashSet();
                return ItemList(r.Erp, seed.Items.Where(i => !billed.Contains(i.Id)), PList(r.QI("PListId")), r.QI("GodownId"), null);
            });
            Api("MobOnlineGetCustomerTopBilledItemListWithPrice", r =>
            {
                var e = r.Erp; int cust = r.QI("CustomerId");
                var lines = BilledLines(e, cust).GroupBy(x => x.Row.I("ItemId"))
                    .Select(g => (Item: e.Item(g.Key), Total: g.Sum(x => x.Row.D("Qty")), Max: g.Max(x => x.Row.D("Qty"))))
                    .Where(x => x.Item != null).OrderByDescending(x => x.Total).ToList();
                return ItemList(e, lines.Select(x => x.Item), e.Ledger(cust)?.PriceListId ?? 1, r.QI("GodownId"), lines.ToDictionary(x => x.Item.Id, x => x.Max));
            });

            // One item's detail for a bill/order line or a stock-journal line.
            Api("GetMastDataForViewEdit_SalesItemAdd", r =>
            {
                var e = r.Erp; var it = e.Item(r.QI("Id"));
                if (it == null) return Json.Rows(new List<GetMastDataForViewEditType_SalesItemAdd>());
                var info = ItemInfo(e, it, PList(r.QI("PId")), r.QI("LId"), r.QI("GodownId"));
                return r.Q("ViewName") == "StkJournalAdd"
                    ? Json.Rows(new[] { Json.Map<GetMastDataForViewEditType_StkJournalAdd>(info) })
                    : Json.Rows(new[] { Json.Map<GetMastDataForViewEditType_SalesItemAdd>(info) });
            });

            // The customer's bill lines of the item, newest first.
            Api("GetItemBillingHistory", r => Json.Rows(BilledLines(r.Erp, r.QI("LedgerId")).Where(x => x.Row.I("ItemId") == r.QI("ItemId"))
                .OrderByDescending(x => x.Sale.M.BillDate).ThenByDescending(x => x.Sale.M.SalesId).Select(x =>
                {
                    var c = r.Erp.Calc(x.Sale.M.LedgerId, x.Row);
                    return new GetItemBillingHistoryType
                    {
                        TrnDate = Json.Dmy(x.Sale.M.BillDate), BillDate = x.Sale.M.BillDate, MRP = c.Mrp, InputRate = c.Rate, Qty = c.Qty, FreeQty = c.FreeQty,
                        Discount = c.Disc, LineDiscountPercent = x.Row.D("LineDiscountPercent"), Scheme = c.Sch
                    };
                })));

            // "GetItemTaxConfiguration <LedgerId>, <ItemId>, <TaxConfId>,'S'"
            Api("PurchaseWindowTaxConf", r =>
            {
                var m = Regex.Match(r.Q("Qry"), @"GetItemTaxConfiguration\s+(-?\d+)\s*,\s*(-?\d+)\s*,\s*(-?\d+)", RegexOptions.IgnoreCase);
                if (!m.Success) return Json.Rows(new List<PurchaseWindowTaxConfType>());
                return Json.Rows(r.Erp.TaxComps(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value))
                    .Select(c => Json.Map<PurchaseWindowTaxConfType>(c)));
            });

            // Schemes that apply to a quantity of an item.
            Api("GetItemSchemeDet", r =>
            {
                decimal qty = r.QM("ItemQty");
                return Json.Rows(seed.Schemes.Where(s => s.ItemId == r.QI("ItemId") && s.MinQty > 0 && qty >= s.MinQty).Select(s => new GetItemSchemeDetType
                {
                    SchemeName = s.Name, SchemeId = s.Id, DiscPer = s.DiscPer, DiscAmt = s.DiscAmt,
                    FreeQty = s.FreeQty * (int)Math.Floor(qty / s.MinQty), FreeProdId = s.FreeProdId
                }));
            });

            // The seed has no extra account heads on any voucher screen.
            Api("ScreenAccountHeads", r => Json.Rows(new List<ScreenAccountHeadsType>()));

            // Create (or update/delete) a customer ledger from the whole LedgersViewModel.
            Api("SaveLedgerDetailObj", r =>
            {
                var e = r.Erp; var b = Row.ParseObject(r.Body);
                string mode = b.S("SaveMode", "SAVE").Trim().ToUpper();
                Ledger l;
                if (mode == "SAVE")
                {
                    if (b.S("LedgerName").Trim() == "") return Json.Str("0");
                    l = new Ledger { Id = e.Ledgers.Max(x => x.Id) + 1, Kind = "Customer" };
                    e.Ledgers.Add(l);
                }
                else
                {
                    l = e.Ledger(b.I("ledgerId"));
                    if (l == null) return Json.Str("0");
                    if (mode == "DELETE") { e.Ledgers.Remove(l); return Json.Str(l.Id); }
                }
                l.Name = b.S("LedgerName").Trim(); l.Code = b.S("LedgerCode");
                l.Add1 = b.S("Add1"); l.Add2 = b.S("Add2"); l.Add3 = b.S("Add3"); l.Add4 = b.S("Add4");
                l.PinCode = b.S("PinCode"); l.Mobile = b.S("Mobile"); l.Email = b.S("EmailId"); l.GSTIN = b.S("GSTIN").Trim();
                l.StateId = b.I("StateId"); l.AreaId = b.I("AreaId"); l.RouteId = b.I("RouteID"); l.CatId = b.I("CustCatID"); l.GroupId = b.I("CustGroupID");
                l.CardCode = b.S("PrivilageCardCode").Trim(); l.CreditLimit = b.D("BillWiseCreditLimit"); l.CreditDays = b.I("BillWiseCreditDays");
                l.OverallCreditLimit = b.D("OverallCreditLimit");
                l.OpeningBalance = b.D("OpeningBalance") * (b.S("DrOrCr").Trim().ToUpper().StartsWith("CR") ? -1 : 1);
                if (!b.B("IsCustomer") && b.Has("IsCustomer") && (b.B("IsSupplier") || b.B("IsEmployee"))) l.Kind = b.B("IsSupplier") ? "Supplier" : "Employee";
                return Json.Str(l.Id);
            });
        }

        static int PList(int id) => id <= 0 ? 1 : id;

        /// <summary>The stored bill lines of a customer, with their bill.</summary>
        static IEnumerable<(Sale Sale, Row Row)> BilledLines(Erp e, int ledgerId) =>
            e.LiveSales.Where(s => s.M.LedgerId == ledgerId).SelectMany(s => s.Items.Select(row => (s, row)));

        /// <summary>Item list rows; LastSInputUnit and UnitName are sent too, as the client copies them.</summary>
        IResult ItemList(Erp e, IEnumerable<Item> items, int priceListId, int godownId, Dictionary<int, decimal> maxQty)
        {
            var arr = new JsonArray();
            foreach (var it in items)
            {
                var row = new MobOnlineGetItemListWithPriceType
                {
                    ItemId = it.Id, ItemName = it.Name, ListName = Json.ListName(it.Name + it.Code), Mrp = it.Mrp, StockBalance = e.Stock(it.Id, godownId),
                    SelRate = e.Rate(it, priceListId), ItemCatId = it.CatId, InputUnitList = new List<string> { it.UnitName, "OUTER", "CASES" },
                    InputUnit = it.UnitName, MaxQty = maxQty != null && maxQty.TryGetValue(it.Id, out var m) ? m : 0
                };
                var node = JsonSerializer.SerializeToNode(row, Json.Out).AsObject();
                node["LastSInputUnit"] = it.UnitName;
                node["UnitName"] = it.UnitName;
                arr.Add(node);
            }
            return Json.Node(arr);
        }

        /// <summary>
        /// An item's detail for a customer (for a bill/order line, and the item half of the cart
        /// rows): stock in the godown, price-list rate, and the unit and rate of the customer's
        /// last bill line of it (SelRate is the rate of that unit, DefaultSelRate the base-unit
        /// rate).
        /// </summary>
        public static Dictionary<string, object> ItemInfo(Erp e, Item it, int priceListId, int ledgerId, int godownId)
        {
            decimal rate = e.Rate(it, priceListId), tax = e.TaxRate(it.TaxConfId);
            var last = BilledLines(e, ledgerId).Where(x => x.Row.I("ItemId") == it.Id).OrderBy(x => x.Sale.M.BillDate).ThenBy(x => x.Sale.M.SalesId).LastOrDefault();
            string lastUnit = last.Row != null && last.Row.S("Unit").Trim() != "" ? last.Row.S("Unit").Trim() : it.UnitName;
            decimal lastRate = last.Row != null ? last.Row.D("InputRate") : rate;
            return new Dictionary<string, object>
            {
                ["ItemName"] = it.Name, ["Mrp"] = it.Mrp, ["StockBalance"] = e.Stock(it.Id, godownId), ["ItemId"] = it.Id, ["ListName"] = Json.ListName(it.Name + it.Code),
                ["Itemcode"] = it.Code, ["TaxConfId"] = it.TaxConfId, ["UnitId"] = it.UnitId,
                ["SalesMargin"] = it.Cost == 0 ? 0 : Math.Round((rate - it.Cost) / it.Cost * 100, 2), ["MarginOnMrp"] = it.Mrp == 0 ? 0 : Math.Round((it.Mrp - rate) / it.Mrp * 100, 2),
                ["OuterPerCase"] = it.OuterPerCase, ["NosPerOuter"] = it.NosPerOuter, ["MaintainBatch"] = false, ["MaintainPartNo"] = false,
                ["MrpTax"] = false, ["MrpIncTax"] = true, ["UnitName"] = it.UnitName, ["TaxableInclusiveOfScheme"] = false,
                ["LastPInputUnit"] = it.UnitName, ["LastPInputRate"] = it.Cost, ["LastSInputRate"] = lastRate, ["LastSInputUnit"] = lastUnit,
                ["SelRate"] = rate * Erp.Factor(it, lastUnit), ["DefaultSelRate"] = rate, ["DiscountAmt"] = 0m, ["DiscountPer"] = 0m,
                ["AllowDecimal"] = it.AllowDecimal, ["Cost"] = it.Cost, ["TaxPer"] = tax, ["MrpExclOfTax"] = Math.Round(it.Mrp * 100 / (100 + tax), 2),
                ["Discription"] = it.Description ?? "", ["LastPurchaseRate"] = it.Cost, ["IsService"] = it.IsService, ["TransType"] = "S",
                ["IsTaxable"] = tax > 0, ["IsAffectInventory"] = !it.IsService, ["TransactionItemDetailUID"] = 0, ["IsDamaged"] = false
            };
        }

        /// <summary>A customer's opening balance, opening bills, bills and receipts in date order with the running balance (transaction history and ledger statement).</summary>
        public static List<TransactionHistoryType> History(Erp e, int ledgerId, DateTime? from, DateTime? to)
        {
            var l = e.Ledger(ledgerId);
            var rows = new List<(DateTime D, string Name, string Series, long Vno, decimal Dr, decimal Cr)>();
            if (l == null) return new List<TransactionHistoryType>();
            foreach (var b in l.OpeningBills) rows.Add((b.Date, "Opening Bill", b.Series, b.Vno, b.Amount, 0));
            foreach (var s in e.LiveSales.Where(s => s.M.LedgerId == ledgerId)) rows.Add((s.M.BillDate.Date, "Sales", s.M.Series, s.M.Vno, Erp.Money(s.M.GrandTotal), 0));
            foreach (var x in e.LiveReceipts.Where(x => x.M.LedgerId == ledgerId)) rows.Add((x.M.RecptDate.Date, "Receipt", x.M.Series, x.M.Vno, 0, Erp.Money(x.M.RecAmt)));
            rows = rows.OrderBy(x => x.D).ToList();
            decimal bal = l.OpeningBalance;
            var list = new List<TransactionHistoryType>();
            if (from != null)
            {
                bal += rows.Where(x => x.D < from.Value.Date).Sum(x => x.Dr - x.Cr);
                rows = rows.Where(x => x.D >= from.Value.Date).ToList();
            }
            if (to != null) rows = rows.Where(x => x.D <= to.Value.Date).ToList();
            if (bal != 0 || from != null)
                list.Add(new TransactionHistoryType { TranDate = from == null ? "" : Json.Dmy(from.Value), TranName = "Opening Balance", Series = "", DebitAmount = bal > 0 ? bal : 0, CreditAmount = bal < 0 ? -bal : 0, Balance = bal });
            foreach (var x in rows)
            {
                bal += x.Dr - x.Cr;
                list.Add(new TransactionHistoryType { TranDate = Json.Dmy(x.D), TranName = x.Name, Series = x.Series, vno = x.Vno, DebitAmount = x.Dr, CreditAmount = x.Cr, Balance = bal });
            }
            return list;
        }
    }
}
