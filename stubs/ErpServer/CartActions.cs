// Server-side carts of the ERP cloud stand-in: the bill and order carts of a customer (per
// company DataStore and LedgerId) and the stock-journal cart of a godown pair. Reading them
// joined with item data and tax components, saving one line, the whole cart or deleting a line,
// and filling a cart from stored vouchers.
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo;

namespace ErpServer
{
    public partial class Server
    {
        void RegisterCarts()
        {
            // Bill cart lines with item data; their tax components.
            Api("GetSalableItemDETBillCart", r => Json.Rows(CartRows<GetSalableItemDETBillCartType>(r.Erp, r.Erp.BillCarts, r.QI("LedgerId"), 0, r.QI("GodownId"),
                (row, c) => row.SalesItemCartId = c.CartId)));
            Api("GetItemTaxConfigurationBillCartList", r => Json.Rows(CartTax<GetItemTaxConfigurationBillCartListType>(r.Erp, r.Erp.BillCarts, r.QI("LedgerId"),
                (row, c) => row.SalesItemCartId = c.CartId)));
            // The same for the order cart.
            Api("GetSalableItemDETOrderCart", r => Json.Rows(CartRows<GetSalableItemDETOrderCartType>(r.Erp, r.Erp.OrderCarts, r.QI("LedgerId"), r.QI("PListId"), r.QI("GodownId"),
                (row, c) => row.SalesOrderItemCartId = c.CartId)));
            Api("GetItemTaxConfigurationOrderCartList", r => Json.Rows(CartTax<GetItemTaxConfigurationOrderCartListType>(r.Erp, r.Erp.OrderCarts, r.QI("LedgerId"),
                (row, c) => row.SalesOrderItemCartId = c.CartId)));

            // The stock-journal cart of a godown pair, stock at the source.
            Api("GetSalableItemDETStockJournalCart", r =>
            {
                var e = r.Erp;
                var cart = e.StkCarts.TryGetValue((r.QI("SourceGodownId"), r.QI("DestinationGodownId")), out var c) ? c : new List<CartLine>();
                return Json.Rows(cart.Where(l => e.Item(l.ItemId) != null).Select(l =>
                {
                    var row = Json.Map<GetSalableItemDETStockJournalCartType>(ItemInfo(e, e.Item(l.ItemId), PList(r.QI("PriceListId")), r.QI("LedgerId"), r.QI("SourceGodownId")));
                    row.Mrp = l.Mrp; row.SelectedUnit = l.Unit; row.Quantity = l.Qty; row.StockJournalItemCartId = l.CartId;
                    return row;
                }));
            });

            // One line, upserted by ItemId.
            Api("SaveBillItemToCart", r =>
            {
                var b = Row.ParseObject(r.Body);
                Upsert(r.Erp, r.Erp.BillCarts, b.I("LedgerId"), Line(b, "Quantity", "Rate", "DiscountPercent", "DiscountAmount", "SchemePercent", "SchemeAmount", "FreeQty"));
                return Json.Str("TRUE");
            });
            Api("SaveOrderItemToCart", r =>
            {
                var b = Row.ParseObject(r.Body);
                Upsert(r.Erp, r.Erp.OrderCarts, b.I("LedgerId"), Line(b, "Quantity", "Rate", "DiscountPercent", "DiscountAmount", "SchemePercent", "SchemeAmount", "FreeQty"));
                return Json.Str("TRUE");
            });

            // The whole cart of each ledger named in the rows (bill and order columns differ).
            Api("SaveBillItemToCartBulk", r =>
            {
                foreach (var g in r.BodyRows().GroupBy(x => x.I("LedgerId")))
                    Replace(r.Erp, r.Erp.BillCarts, g.Key, g.Select(x => Line(x, "Quantity", "Rate", "DiscountPercent", "DiscountAmount", "SchemePercent", "SchemeAmount", "FreeQty")));
                return Json.Raw("TRUE");
            });
            Api("SaveSalesOrderItemToCartBulk", r =>
            {
                foreach (var g in r.BodyRows().GroupBy(x => x.I("LedgerId")))
                    Replace(r.Erp, r.Erp.OrderCarts, g.Key, g.Select(x => Line(x, "Qty", "Rate", "DisPer", "DisAmt", "SchPer", "SchAmt", "FQty")));
                return Json.Raw("TRUE");
            });

            // Remove a line by ItemId.
            Api("DeleteItemFromBillCart", r => DeleteLine(r.Erp.BillCarts, r));
            Api("DeleteItemFromSalesOrderCart", r => DeleteLine(r.Erp.OrderCarts, r));

            // The stock-journal cart of a godown pair.
            Api("SaveStockJournalItemToCartBulk", r =>
            {
                var e = r.Erp;
                foreach (var g in r.BodyRows().GroupBy(x => (x.I("SourceGodownId"), x.I("DestinationGodownId"))))
                {
                    var old = e.StkCarts.TryGetValue(g.Key, out var o) ? o : new List<CartLine>();
                    e.StkCarts[g.Key] = g.Select(x => new CartLine
                    {
                        CartId = old.FirstOrDefault(l => l.ItemId == x.I("ItemId"))?.CartId ?? e.NewCartId(),
                        ItemId = x.I("ItemId"), Mrp = x.D("MRP"), Unit = x.S("Unit"), Qty = x.D("Qty"), IsSubtract = x.B("IsSubtract"), IsDamaged = x.B("IsDamaged")
                    }).ToList();
                }
                return Json.Raw("TRUE");
            });
            Api("DeleteItemFromStockJournalCart", r =>
            {
                var b = r.BodyAs<Save_DeleteItemFromStkJournalCart>();
                if (r.Erp.StkCarts.TryGetValue((b.SourceGodownId, b.DestinationGodownId), out var cart)) cart.RemoveAll(l => l.ItemId == b.ItemId);
                return Json.Str("TRUE");
            });

            // Bill cart from the customer's latest pending order, else its latest bill.
            Api("LoadBillCartAutoGenerate", r =>
            {
                var e = r.Erp; int id = r.QI("LedgerId");
                var order = e.PendingOrders(id).OrderBy(o => o.M.BillDate).ThenBy(o => o.M.SalesOrderId).LastOrDefault();
                var bill = e.LiveSales.Where(s => s.M.LedgerId == id).OrderBy(s => s.M.BillDate).ThenBy(s => s.M.SalesId).LastOrDefault();
                var lines = order != null ? FromVoucher(order.Items, order.M.PriceListId) : bill != null ? FromVoucher(bill.Items, bill.M.PriceListId) : new List<CartLine>();
                if (lines.Count == 0) return Json.Str("FALSE");
                Replace(e, e.BillCarts, id, lines);
                return Json.Str("TRUE");
            });
            // Order cart from the customer's latest order, else its latest bill.
            Api("LoadOrderCartAutoGenerate", r =>
            {
                var e = r.Erp; int id = r.QI("LedgerId");
                var order = e.LiveOrders.Where(o => o.M.LedgerId == id).OrderBy(o => o.M.BillDate).ThenBy(o => o.M.SalesOrderId).LastOrDefault();
                var bill = e.LiveSales.Where(s => s.M.LedgerId == id).OrderBy(s => s.M.BillDate).ThenBy(s => s.M.SalesId).LastOrDefault();
                var lines = order != null ? FromVoucher(order.Items, order.M.PriceListId) : bill != null ? FromVoucher(bill.Items, bill.M.PriceListId) : new List<CartLine>();
                if (lines.Count == 0) return Json.Str("FALSE");
                Replace(e, e.OrderCarts, id, lines);
                return Json.Str("TRUE");
            });

            // The cart of the voucher's customer gets that voucher's lines.
            Api("LoadBillCartFromPreviousBill", r =>
            {
                if (!r.Erp.Sales.TryGetValue(r.QI("SalesId"), out var s)) return Json.Str("FALSE");
                Replace(r.Erp, r.Erp.BillCarts, s.M.LedgerId, FromVoucher(s.Items, s.M.PriceListId));
                return Json.Str("TRUE");
            });
            Api("LoadOrderCartFromPreviousOrder", r =>
            {
                if (!r.Erp.Orders.TryGetValue(r.QI("SalesOrderId"), out var o)) return Json.Str("FALSE");
                Replace(r.Erp, r.Erp.OrderCarts, o.M.LedgerId, FromVoucher(o.Items, o.M.PriceListId));
                return Json.Str("TRUE");
            });
        }

        static CartLine Line(Row b, string qty, string rate, string dp, string da, string sp, string sa, string fq) => new CartLine
        {
            ItemId = b.I("ItemId"), PriceListId = b.I("PriceListId"), Mrp = b.D("MRP"), Unit = b.S("Unit"), Qty = b.D(qty), Rate = b.D(rate),
            DiscPer = b.D(dp), DiscAmt = b.D(da), SchPer = b.D(sp), SchAmt = b.D(sa), FreeQty = b.D(fq)
        };

        static List<CartLine> FromVoucher(List<Row> items, int priceListId) => items.Select(x => new CartLine
        {
            ItemId = x.I("ItemId"), PriceListId = x.I("PriceListId", priceListId), Mrp = x.D("MRP"), Unit = x.S("Unit"), Qty = x.D("Qty"), Rate = x.D("InputRate"),
            DiscPer = x.D("LineDiscountPercent"), DiscAmt = x.D("LineDiscountAmount"), SchPer = x.D("LineSchemePercent"), SchAmt = x.D("LineSchemeAmount"), FreeQty = Erp.FreeQty(x)
        }).ToList();

        static List<CartLine> CartOf(Dictionary<int, List<CartLine>> carts, int ledgerId) =>
            carts.TryGetValue(ledgerId, out var c) ? c : carts[ledgerId] = new List<CartLine>();

        static void Upsert(Erp e, Dictionary<int, List<CartLine>> carts, int ledgerId, CartLine line)
        {
            var cart = CartOf(carts, ledgerId);
            var old = cart.FindIndex(l => l.ItemId == line.ItemId);
            line.CartId = old >= 0 ? cart[old].CartId : e.NewCartId();
            if (old >= 0) cart[old] = line; else cart.Add(line);
        }

        static void Replace(Erp e, Dictionary<int, List<CartLine>> carts, int ledgerId, IEnumerable<CartLine> lines)
        {
            var old = CartOf(carts, ledgerId);
            var list = lines.ToList();
            foreach (var l in list) l.CartId = old.FirstOrDefault(o => o.ItemId == l.ItemId)?.CartId ?? e.NewCartId();
            carts[ledgerId] = list;
        }

        static Microsoft.AspNetCore.Http.IResult DeleteLine(Dictionary<int, List<CartLine>> carts, Req r)
        {
            var b = r.BodyAs<Save_DeleteItemFromCart>();
            CartOf(carts, b.LedgerId).RemoveAll(l => l.ItemId == b.ItemId);
            return Json.Str("TRUE");
        }

        /// <summary>Cart lines joined with the item's detail for the customer (rate from the line's price list).</summary>
        static IEnumerable<T> CartRows<T>(Erp e, Dictionary<int, List<CartLine>> carts, int ledgerId, int priceListId, int godownId, Action<T, CartLine> setId) where T : new()
        {
            var cust = e.Ledger(ledgerId);
            foreach (var c in CartOf(carts, ledgerId).Where(l => e.Item(l.ItemId) != null))
            {
                int pl = c.PriceListId > 0 ? c.PriceListId : priceListId > 0 ? priceListId : cust?.PriceListId ?? 1;
                var extra = new Dictionary<string, object>
                {
                    ["Mrp"] = c.Mrp, ["SelectedUnit"] = c.Unit, ["Quantity"] = c.Qty, ["Rate"] = c.Rate, ["DiscountPercent"] = c.DiscPer,
                    ["DiscountAmount"] = c.DiscAmt, ["SchemePercent"] = c.SchPer, ["SchemeAmount"] = c.SchAmt, ["FreeQty"] = c.FreeQty
                };
                var row = Json.Map<T>(extra, ItemInfo(e, e.Item(c.ItemId), pl, ledgerId, godownId));
                setId(row, c);
                yield return row;
            }
        }

        /// <summary>The tax components of each cart line, tagged with the line's cart id.</summary>
        static IEnumerable<T> CartTax<T>(Erp e, Dictionary<int, List<CartLine>> carts, int ledgerId, Action<T, CartLine> setId) where T : new()
        {
            foreach (var c in CartOf(carts, ledgerId).Where(l => e.Item(l.ItemId) != null))
                foreach (var t in e.TaxComps(ledgerId, c.ItemId, e.Item(c.ItemId).TaxConfId))
                {
                    var row = Json.Map<T>(t);
                    setId(row, c);
                    yield return row;
                }
        }
    }
}
