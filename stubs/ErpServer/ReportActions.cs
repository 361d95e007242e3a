// Dashboards and reports of the ERP cloud stand-in, all computed from the stored vouchers and
// the seeded opening data: the salesman's summary, non-billed counters and overdue bills, the
// collection, order, outstanding and sales reports of a salesman's customers in a date range,
// stock with pending-order quantity per item of a godown and an item's godown ledger. A
// salesman's customers are those on his routes; SalesManId 0 means all.
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo;

namespace ErpServer
{
    public partial class Server
    {
        void RegisterReports()
        {
            // Today's and this month's bills, orders and collections, outstanding and overdue, for the salesman's customers.
            Api("MobOnlineDashBoardSummaryInfo", r =>
            {
                var e = r.Erp; var mine = e.CustomersOf(r.QI("SalesManId")).Select(c => c.Id).ToHashSet();
                DateTime today = DateTime.Today, month = new DateTime(today.Year, today.Month, 1);
                var sales = e.LiveSales.Where(s => mine.Contains(s.M.LedgerId)).ToList();
                var orders = e.LiveOrders.Where(o => mine.Contains(o.M.LedgerId)).ToList();
                var recs = e.LiveReceipts.Where(x => mine.Contains(x.M.LedgerId)).ToList();
                var balances = mine.Select(id => e.Balance(id)).Where(b => b > 0).ToList();
                var overdue = Overdue(e, r.QI("SalesManId"));
                MobOnlineDashBoardSummaryInfoType Row(string n, int c, decimal v) => new() { Narration = n, RowsCount = c, TotalValue = v };
                return Json.Rows(new[]
                {
                    Row("Today's Bills", sales.Count(s => s.M.BillDate.Date == today), sales.Where(s => s.M.BillDate.Date == today).Sum(s => Erp.Money(s.M.GrandTotal))),
                    Row("Today's Orders", orders.Count(o => o.M.BillDate.Date == today), orders.Where(o => o.M.BillDate.Date == today).Sum(o => Erp.Money(o.M.GrandTotal))),
                    Row("Today's Collections", recs.Count(x => x.M.RecptDate.Date == today), recs.Where(x => x.M.RecptDate.Date == today).Sum(x => Erp.Money(x.M.RecAmt))),
                    Row("Bills This Month", sales.Count(s => s.M.BillDate.Date >= month), sales.Where(s => s.M.BillDate.Date >= month).Sum(s => Erp.Money(s.M.GrandTotal))),
                    Row("Orders This Month", orders.Count(o => o.M.BillDate.Date >= month), orders.Where(o => o.M.BillDate.Date >= month).Sum(o => Erp.Money(o.M.GrandTotal))),
                    Row("Collections This Month", recs.Count(x => x.M.RecptDate.Date >= month), recs.Where(x => x.M.RecptDate.Date >= month).Sum(x => Erp.Money(x.M.RecAmt))),
                    Row("Outstanding", balances.Count, balances.Sum()),
                    Row("Overdue Bills", overdue.Count, overdue.Sum(o => o.Balance))
                });
            });

            // The salesman's customers with no bill today.
            Api("MobOnlineDashBoardNonBilledCounters", r =>
            {
                var e = r.Erp;
                var billed = e.LiveSales.Where(s => s.M.BillDate.Date == DateTime.Today).Select(s => s.M.LedgerId).ToHashSet();
                return Json.Rows(e.CustomersOf(r.QI("SalesManId")).Where(c => !billed.Contains(c.Id)).OrderBy(c => c.RouteId).ThenBy(c => c.Name)
                    .Select(c => new MobOnlineDashBoardNonBilledCountersType { CustomerInfo = c.Name + (c.Mobile != "" ? " (" + c.Mobile + ")" : ""), RouteName = e.Route(c.RouteId)?.Name ?? "" }));
            });

            // Bills with a balance older than the customer's credit days.
            Api("MobOnlineDashBoardOverdueBills", r => Json.Rows(Overdue(r.Erp, r.QI("SalesManId"))));

            // Receipts of the salesman's customers in the range.
            Api("MobOnlineRptCollection", r =>
            {
                var (e, mine, from, to) = Range(r);
                return Json.Rows(e.LiveReceipts.Where(x => mine.ContainsKey(x.M.LedgerId) && x.M.RecptDate.Date >= from && x.M.RecptDate.Date <= to)
                    .OrderBy(x => x.M.RecptDate).ThenBy(x => x.M.RecieptId).Select(x => new MobOnlineRptCollectionType
                    { VoucherNo = x.M.Series + "-" + x.M.Vno, RecDate = Json.Dmy(x.M.RecptDate), LedgerName = mine[x.M.LedgerId].Name, IsCash = x.M.IsCash, RecAmt = Erp.Money(x.M.RecAmt), RouteId = mine[x.M.LedgerId].RouteId }));
            });
            // Orders.
            Api("MobOnlineRptOrders", r =>
            {
                var (e, mine, from, to) = Range(r);
                return Json.Rows(e.LiveOrders.Where(o => mine.ContainsKey(o.M.LedgerId) && o.M.BillDate.Date >= from && o.M.BillDate.Date <= to)
                    .OrderBy(o => o.M.BillDate).ThenBy(o => o.M.SalesOrderId).Select(o => new MobOnlineRptOrdersType
                    { VoucherNo = o.M.Series + "-" + o.M.Vno, OrderDate = Json.Dmy(o.M.BillDate), LedgerName = mine[o.M.LedgerId].Name, IsCash = o.M.IsCash, GrandTotal = Erp.Money(o.M.GrandTotal), RouteId = mine[o.M.LedgerId].RouteId }));
            });
            // Balances of the salesman's customers as at the end of the range.
            Api("MobOnlineRptOutStanding", r =>
            {
                var (e, mine, from, to) = Range(r);
                return Json.Rows(mine.Values.Select(c => (c, Bal: e.Balance(c.Id, to))).Where(x => x.Bal != 0).OrderBy(x => x.c.Name).Select(x => new MobOnlineRptOutStandingType
                { Customer = x.c.Name, OverallCreditLimit = x.c.OverallCreditLimit != 0 ? x.c.OverallCreditLimit : x.c.CreditLimit, Balance = x.Bal, RouteId = x.c.RouteId }));
            });
            // Bills.
            Api("MobOnlineRptSales", r =>
            {
                var (e, mine, from, to) = Range(r);
                return Json.Rows(e.LiveSales.Where(s => mine.ContainsKey(s.M.LedgerId) && s.M.BillDate.Date >= from && s.M.BillDate.Date <= to)
                    .OrderBy(s => s.M.BillDate).ThenBy(s => s.M.SalesId).Select(s => new MobOnlineRptSalesType
                    { VoucherNo = s.M.Series + "-" + s.M.Vno, BillDate = Json.Dmy(s.M.BillDate), LedgerName = mine[s.M.LedgerId].Name, IsCash = s.M.IsCash, GrandTotal = Erp.Money(s.M.GrandTotal), RouteId = mine[s.M.LedgerId].RouteId }));
            });

            // Stock of each item in the godown and the quantity of pending orders taken for it.
            Api("MobOnlineRptItemStockAndOrders", r =>
            {
                var e = r.Erp; int g = r.QI("GodownId");
                return Json.Rows(seed.Items.Select(it =>
                {
                    decimal stock = e.Stock(it.Id, g), pending = e.PendingOrderQty(it.Id, g);
                    return new MobOnlineRptItemStockAndOrdersType { ItemName = it.Name, ListName = Json.ListName(it.Name + it.Code), LastMRP = it.Mrp, Stock = stock, PendingOrderQty = pending, ItemId = it.Id, ItemCatId = it.CatId, StkFlg = pending > stock };
                }));
            });

            // Opening balance at FromDate, then the movements in the range with the running balance.
            Api("GetRptItemGodownLedgerStatement", r =>
            {
                var e = r.Erp; int item = r.QI("ItemId"), g = r.QI("GodownId");
                DateTime from = (r.QD("FromDate") ?? DateTime.MinValue).Date, to = (r.QD("ToDate") ?? DateTime.MaxValue.Date).Date;
                var moves = e.Moves(item, g);
                decimal bal = e.Opening(item, g) + moves.Where(m => m.Date < from).Sum(m => m.In - m.Out);
                var rows = new List<RptItemGodownLedgerStatementType>
                {
                    new() { TranDate = from == DateTime.MinValue ? "" : Json.Dmy(from), TranName = "Opening Stock", Series = "", Mrp = e.Item(item)?.Mrp ?? 0, InwardQty = bal > 0 ? bal : 0, OutwardQty = bal < 0 ? -bal : 0, Balance = bal }
                };
                foreach (var m in moves.Where(m => m.Date >= from && m.Date <= to))
                {
                    bal += m.In - m.Out;
                    rows.Add(new RptItemGodownLedgerStatementType { TranDate = Json.Dmy(m.Date), TranName = m.TranName, Series = m.Series, Vno = m.Vno, Mrp = m.Mrp, InwardQty = m.In, OutwardQty = m.Out, Balance = bal, IsFree = m.IsFree, TrnId = m.TrnId, TrnTypeId = m.TrnTypeId });
                }
                return Json.Rows(rows);
            });
        }

        static (Erp, Dictionary<int, Ledger>, DateTime, DateTime) Range(Req r) =>
            (r.Erp, r.Erp.CustomersOf(r.QI("SalesManId")).ToDictionary(c => c.Id),
             (r.QD("FromDate") ?? DateTime.MinValue).Date, (r.QD("Todate") ?? DateTime.MaxValue.Date).Date);

        /// <summary>Bills of the salesman's customers with a balance, past the customer's credit days.</summary>
        static List<MobOnlineDashBoardOverdueBillsType> Overdue(Erp e, int salesManId)
        {
            var list = new List<MobOnlineDashBoardOverdueBillsType>();
            foreach (var c in e.CustomersOf(salesManId))
                foreach (var b in e.Bills(c.Id).Where(b => b.Balance > 0))
                {
                    int over = (DateTime.Today - b.Date).Days - c.CreditDays;
                    if (over > 0)
                        list.Add(new MobOnlineDashBoardOverdueBillsType { LedgerName = c.Name, Route = e.Route(c.RouteId)?.Name ?? "", BillNo = b.No, BillDate = Json.Dmy(b.Date), OverdueDays = over, Balance = b.Balance });
                }
            return list.OrderByDescending(x => x.OverdueDays).ToList();
        }
    }
}
