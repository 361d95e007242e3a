// Vouchers of the ERP cloud stand-in: saving sales bills, sales orders, receipts, payments and
// stock journals (SAVE stores under a new id, UPDATE replaces, DELETE removes, CANCEL cancels;
// every effect on stock, balances and order status is derived from what is stored), reading them
// back for edit (tax rows too), the voucher lists, a customer's receivable bills and the e-invoice
// header, lines and update.
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo;
using Microsoft.AspNetCore.Http;

namespace ErpServer
{
    public partial class Server
    {
        /// <summary>
        /// Registers the voucher endpoints. Each save handler sends its mode and id to SaveVoucher,
        /// whose build delegate writes the id into the master before building the record; the mode
        /// is trimmed and upper-cased, so empty, SAVE and NEW all create. Because build runs before
        /// the store entry is replaced, an updated bill keeps the e-invoice data of the bill it
        /// replaces. The afterSave step, which clears the ledger's cart or the godown pair's cart,
        /// runs only after a create or update, not after DELETE or CANCEL. Receipts drop allocation
        /// rows whose AdjAmt is zero. The read handlers look a voucher up by its query id and
        /// return an empty row list when it is unknown; item lines get item-master values and stock
        /// from LineExtras, and TaxRows returns the stored tax rows or, if none are stored, the
        /// rows computed by e.Calc for each line.
        /// </summary>
        void RegisterVouchers()
        {
            // Sales bill. Stock, the customer's bills and balance and the order's billed state follow from the stored bill.
            Api("SaveSales", r =>
            {
                var e = r.Erp; var b = r.BodyAs<Save_SalesObject>(); var m = b.SalesMaster;
                return SaveVoucher(e, e.Sales, m.SaveMode, m.SalesId, id =>
                {
                    m.SalesId = id;
                    return new Sale { M = m, Items = Row.ParseArray(b.ItemDet), Tax = Row.ParseArray(b.ItemTaxDet), Acc = Row.ParseArray(b.SalesAccDet),
                        EInv = e.Sales.TryGetValue(id, out var old) ? old.EInv : null };
                }, s => s.Cancelled = true, s => e.BillCarts.Remove(s.M.LedgerId));
            });

            // Sales order, pending for the customer until a bill names it.
            Api("SaveSalesOrder", r =>
            {
                var e = r.Erp; var b = r.BodyAs<Save_SalesOrderObject>(); var m = b.SalesOrderMaster;
                return SaveVoucher(e, e.Orders, m.SaveMode, m.SalesOrderId, id =>
                {
                    m.SalesOrderId = id;
                    return new Order { M = m, Items = Row.ParseArray(b.ItemDet), Tax = Row.ParseArray(b.ItemTaxDet), Acc = Row.ParseArray(b.SalesOrderAccDet) };
                }, o => o.Cancelled = true, o => e.OrderCarts.Remove(o.M.LedgerId));
            });

            // Receipt with its bill allocations (ReferenceId = the bill's id, AdjAmt).
            Api("SaveReciept", r =>
            {
                var e = r.Erp; var b = r.BodyAs<Save_RecieptObject>(); var m = b.RecieptMaster;
                return SaveVoucher(e, e.Receipts, m.SaveMode, m.RecieptId, id =>
                {
                    m.RecieptId = id;
                    return new Receipt { M = m, Refs = Row.ParseArray(b.BillRef).Where(x => x.D("AdjAmt") != 0).ToList() };
                }, x => x.Cancelled = true, x => { });
            });

            // Payment (expense), listed for its godown.
            Api("SavePayment", r =>
            {
                var e = r.Erp; var m = r.BodyAs<SavePayment>();
                return SaveVoucher(e, e.Payments, m.SaveMode, m.PaymentId, id => { m.PaymentId = id; return new Payment { M = m }; }, x => x.Cancelled = true, x => { });
            });

            // Stock journal; stock leaves the source godown and reaches the destination.
            Api("SaveStkJournal", r =>
            {
                var e = r.Erp; var b = r.BodyAs<Save_StkJournalObject>(); var m = b.StockJournalMaster;
                return SaveVoucher(e, e.Journals, m.SaveMode, m.StkJournalId, id =>
                {
                    m.StkJournalId = id;
                    return new Journal { M = m, Items = Row.ParseArray(b.ItemDet) };
                }, j => j.Cancelled = true, j => e.StkCarts.Remove((j.M.SourceGodown, j.M.DestinationGodown)));
            });

            // A stored bill for view/edit.
            Api("GetMastDataForViewEdit_SalesMaster", r =>
            {
                var e = r.Erp; var rows = new List<GetMastDataForViewEditType_SalesMaster>();
                if (e.Sales.TryGetValue(r.QI("Id"), out var s))
                {
                    var l = e.Ledger(s.M.LedgerId); var inv = s.EInv;
                    rows.Add(Json.Map<GetMastDataForViewEditType_SalesMaster>(new Dictionary<string, object>
                    {
                        ["LedgerName"] = l?.Name ?? "", ["GodownName"] = e.GodownName(s.M.GodownId), ["SalesMan"] = e.SalesmanName(s.M.SalesmanId),
                        ["Delivery"] = e.SalesmanName(s.M.DeliverymanId), ["PriceListName"] = e.PriceListName(s.M.PriceListId), ["RouteID"] = l?.RouteId ?? 0,
                        ["RouteName"] = e.Route(l?.RouteId ?? 0)?.Name ?? "", ["Iscash"] = s.M.IsCash, ["CashRecived"] = (decimal)s.M.CashRecived,
                        ["IsCanceled"] = s.Cancelled, ["EInvoiceGeneratedState"] = inv != null, ["AckDt"] = inv?.AckDt ?? "", ["IRN"] = inv?.IRN ?? "",
                        ["SignedInvoice"] = inv?.SignedInvoice ?? "", ["SignedQRCode"] = inv?.SignedQRCode ?? "",
                        ["AckNo"] = long.TryParse(inv?.AckNo, out var ack) ? ack : 0L, ["LoadingSheetName"] = "", ["TransactionType"] = 1
                    }, s.M));
                }
                return Json.Rows(rows);
            });
            Api("GetMastDataForViewEdit_SalesItemChild", r =>
            {
                var e = r.Erp;
                if (!e.Sales.TryGetValue(r.QI("Id"), out var s)) return Json.Rows(new List<GetMastDataForViewEditType_SalesItemChild>());
                return Json.Rows(s.Items.Select(x => Json.Map<GetMastDataForViewEditType_SalesItemChild>(LineExtras(e, x, s.M.PriceListId, s.M.LedgerId, s.M.GodownId), x)));
            });
            Api("GetMastDataForViewEdit_SalesAccChild", r =>
                Json.Rows(r.Erp.Sales.TryGetValue(r.QI("Id"), out var s) ? s.Acc.Select(x => Json.Map<GetMastDataForViewEditType_SalesAccChild>(x)).ToList() : new List<GetMastDataForViewEditType_SalesAccChild>()));

            // A stored order for view/edit (also read when an order is converted to a bill).
            Api("GetMastDataForViewEdit_SalesOrderMaster", r =>
            {
                var e = r.Erp; var rows = new List<GetMastDataForViewEditType_SalesOrderMaster>();
                if (e.Orders.TryGetValue(r.QI("Id"), out var o))
                {
                    var l = e.Ledger(o.M.LedgerId); var bill = e.BillOf(o);
                    rows.Add(Json.Map<GetMastDataForViewEditType_SalesOrderMaster>(new Dictionary<string, object>
                    {
                        ["LedgerName"] = l?.Name ?? "", ["GodownName"] = e.GodownName(o.M.GodownId), ["SalesMan"] = e.SalesmanName(o.M.SalesmanId),
                        ["Delivery"] = e.SalesmanName(o.M.DeliverymanId), ["PriceListName"] = e.PriceListName(o.M.PriceListId), ["RouteID"] = l?.RouteId ?? 0,
                        ["RouteName"] = e.Route(l?.RouteId ?? 0)?.Name ?? "", ["SalesBillSeries"] = bill?.M.Series ?? "", ["TransationFlg"] = bill != null,
                        ["IsCanceled"] = o.Cancelled, ["PartialSupply"] = false
                    }, o.M));
                }
                return Json.Rows(rows);
            });
            Api("GetMastDataForViewEdit_SalesOrderItemChild", r =>
            {
                var e = r.Erp;
                if (!e.Orders.TryGetValue(r.QI("Id"), out var o)) return Json.Rows(new List<GetMastDataForViewEditType_SalesOrderItemChild>());
                bool billed = e.BillOf(o) != null;
                return Json.Rows(o.Items.Select(x =>
                {
                    var extra = LineExtras(e, x, o.M.PriceListId, o.M.LedgerId, o.M.GodownId);
                    extra["Series"] = o.M.Series; extra["Vno"] = o.M.Vno; extra["FinYear"] = o.M.FinYear; extra["SuppliedQty"] = billed ? x.D("Qty") : 0m;
                    return Json.Map<GetMastDataForViewEditType_SalesOrderItemChild>(extra, x);
                }));
            });
            Api("GetMastDataForViewEdit_SalesOrderAccChild", r =>
                Json.Rows(r.Erp.Orders.TryGetValue(r.QI("Id"), out var o) ? o.Acc.Select(x => Json.Map<GetMastDataForViewEditType_SalesOrderAccChild>(x)).ToList() : new List<GetMastDataForViewEditType_SalesOrderAccChild>()));

            // The tax rows of a stored bill / order (as sent; worked out by the convention when none were sent).
            Api("GetSalesItemTaxConfData", r =>
                Json.Rows(r.Erp.Sales.TryGetValue(r.QI("SalesId"), out var s) ? TaxRows<GetSalesItemTaxConfDataType>(r.Erp, s.M.LedgerId, s.Items, s.Tax) : new List<GetSalesItemTaxConfDataType>()));
            Api("GetSalesOrderItemTaxConfData", r =>
                Json.Rows(r.Erp.Orders.TryGetValue(r.QI("SalesOrderId"), out var o) ? TaxRows<GetSalesOrderItemTaxConfDataType>(r.Erp, o.M.LedgerId, o.Items, o.Tax) : new List<GetSalesOrderItemTaxConfDataType>()));

            // A stored stock journal for view/edit.
            Api("GetMastDataForViewEdit_StkJournalMaster", r =>
            {
                var e = r.Erp; var rows = new List<GetMastDataForViewEditType_StkJournalMaster>();
                if (e.Journals.TryGetValue(r.QI("Id"), out var j))
                    rows.Add(Json.Map<GetMastDataForViewEditType_StkJournalMaster>(new Dictionary<string, object>
                    {
                        ["SourceGodownName"] = e.GodownName(j.M.SourceGodown), ["DestinationGodown"] = e.GodownName(j.M.DestinationGodown),
                        ["SourceGodownId"] = j.M.SourceGodown, ["DestinationGodownId"] = j.M.DestinationGodown
                    }, j.M));
                return Json.Rows(rows);
            });
            Api("GetMastDataForViewEdit_StkJournalItemChild", r =>
            {
                var e = r.Erp;
                if (!e.Journals.TryGetValue(r.QI("Id"), out var j)) return Json.Rows(new List<GetMastDataForViewEditType_StkJournalItemChild>());
                return Json.Rows(j.Items.Select(x =>
                {
                    var extra = LineExtras(e, x, 1, 24, j.M.SourceGodown);
                    extra["StkJournalId"] = (long)j.M.StkJournalId; extra["Cost"] = x.Has("LandingCost") ? x.D("LandingCost") : extra["Cost"];
                    return Json.Map<GetMastDataForViewEditType_StkJournalItemChild>(extra, x);
                }));
            });

            // The customer's bills still carrying a balance, with the running total.
            Api("GetLedgerWiseRecivableRef", r =>
            {
                decimal run = 0;
                return Json.Rows(r.Erp.Bills(r.QI("LedgId")).Where(b => b.Balance != 0).Select(b =>
                {
                    run += b.Balance;
                    return new GetLedgerWiseRecivableRefType { VchNo = b.No, TrnDate = Json.Dmy(b.Date), TrnName = b.Trn == 0 ? "Opening Bill" : "Sales", VchAmount = b.Amount, PendingAmount = b.Balance, Balance = run };
                }).ToList());
            });
            // The same bills as allocation rows (ReferenceId = the bill's id).
            Api("GetCustomerBillWiseRef", r => Json.Rows(r.Erp.Bills(r.QI("LedgerId")).Where(b => b.Balance > 0).Select(b => new GetCustomerBillWiseRefType
            { Series = b.Series, Vno = b.Vno, Finyear = b.FinYear, Trn = b.Trn, ReferenceId = b.RefId, BillDate = b.Date.ToString("yyyy-MM-dd"), balance = b.Balance, AdjAmt = 0, BalAmt = b.Balance, IsAdjusted = false })));

            // Payments of a godown; stock transfers into / out of a godown.
            Api("MobOnlineGetGodownWisePaymentsSummary", r => Json.Rows(r.Erp.LivePayments.Where(p => p.M.GodownId == r.QI("GodownId"))
                .OrderByDescending(p => p.M.RecptDate).ThenByDescending(p => p.M.PaymentId).Select(p => new MobOnlineGetGodownWisePaymentsSummaryType
                {
                    VchNo = p.M.Series + "-" + p.M.Vno, RcptDate = Json.Dmy(p.M.RecptDate), LedgerName = r.Erp.LedgerName(p.M.LedgerId), RecAmt = Erp.Money(p.M.RecAmt),
                    IsCash = p.M.IsCash, ChequeDate = p.M.IsCash ? "" : Json.Dmy(p.M.ChqDate), RecptDate = p.M.RecptDate, PaymentId = p.M.PaymentId
                })));
            Api("MobOnlineGetStockTransferInList", r => Json.Rows(r.Erp.LiveJournals.Where(j => j.M.DestinationGodown == r.QI("GodownId"))
                .OrderByDescending(j => j.M.TransactionDate).ThenByDescending(j => j.M.StkJournalId).Select(j => new MobOnlineGetStockTransferInListType
                {
                    VoucherNumber = j.M.Series + "-" + j.M.Vno, TransferDate = Json.Dmy(j.M.TransactionDate), GodownName = r.Erp.GodownName(j.M.SourceGodown),
                    GrandTotal = Erp.Money(j.M.GrandTotal), StkJournalId = j.M.StkJournalId, TransactionDate = j.M.TransactionDate
                })));
            Api("MobOnlineGetStockTransferOutList", r => Json.Rows(r.Erp.LiveJournals.Where(j => j.M.SourceGodown == r.QI("GodownId"))
                .OrderByDescending(j => j.M.TransactionDate).ThenByDescending(j => j.M.StkJournalId).Select(j => new MobOnlineGetStockTransferOutListType
                {
                    VoucherNumber = j.M.Series + "-" + j.M.Vno, TransferDate = Json.Dmy(j.M.TransactionDate), GodownName = r.Erp.GodownName(j.M.DestinationGodown),
                    GrandTotal = Erp.Money(j.M.GrandTotal), StkJournalId = j.M.StkJournalId, TransactionDate = j.M.TransactionDate
                })));

            // E-invoice header of a stored bill (DocId = SalesId).
            Api("EInvoiceGetSalesInvoiceHeader", r =>
            {
                var e = r.Erp; var rows = new List<EInvoiceGetSalesInvoiceHeaderType>();
                if (e.Sales.TryGetValue(r.QI("Id"), out var s))
                {
                    var l = e.Ledger(s.M.LedgerId) ?? new Ledger();
                    string pin = new string((l.PinCode ?? "").Where(char.IsDigit).ToArray());
                    rows.Add(new EInvoiceGetSalesInvoiceHeaderType
                    {
                        LedgerName = l.Name, GSTIN = l.GSTIN, Add1 = l.Add1, Add2 = l.Add2, Add3 = l.Add3, Add4 = l.Add4, Pincode = pin == "" ? "0" : pin,
                        StateCode = e.State(l.StateId)?.Code ?? e.Co.StateCode, Mobile = l.Mobile, EmailId = l.Email, Series = s.M.Series, Vno = s.M.Vno,
                        Billdate = s.M.BillDate, GrandTotal = Erp.Money(s.M.GrandTotal), DocId = s.M.SalesId, FormType = (l.GSTIN ?? "").Trim() == "" ? "B2C" : "B2B",
                        OtherCharges = Erp.Money(s.M.OtherCharges), OtherDiscounts = Erp.Money(s.M.OtherDiscounts), LedgerShortName = l.Name,
                        LineSchemeTotalAmt = Erp.Money(s.M.LineSchemeTotalAmt), BillingAddressId = 0, ShipBillStcd = 0
                    });
                }
                return Json.Rows(rows);
            });

            // E-invoice lines of a stored bill, worked out by the tax convention (numbers as doubles, Slno as an integer).
            Api("EInvoiceGetSalesLineDetail", r =>
            {
                var e = r.Erp; var rows = new List<IDictionary<string, object>>();
                if (e.Sales.TryGetValue(r.QI("Id"), out var s))
                    foreach (var x in s.Items)
                    {
                        var c = e.Calc(s.M.LedgerId, x);
                        rows.Add(new Dictionary<string, object>
                        {
                            ["Slno"] = c.Slno, ["ItemName"] = c.Item?.Name ?? "", ["IsService"] = c.Item?.IsService ?? false, ["HSNCode"] = c.Item?.Hsn ?? "",
                            ["BaseUnitQty"] = (double)c.BaseQty, ["Freeqty"] = (double)c.BaseFree, ["EWBUnitCode"] = EwbUnit(c.Item?.UnitName),
                            ["BaseUnitRate"] = (double)c.BaseRate, ["LineDiscountAmountTot"] = (double)c.Disc, ["LineSchemeAmountTot"] = (double)c.Sch,
                            ["Taxable"] = (double)c.Taxable, ["TaxPercent"] = (double)c.TaxPercent, ["IGST-ComputedAmt"] = (double)c.Comp("IGST"),
                            ["CGST-ComputedAmt"] = (double)c.Comp("CGST"), ["SGST-ComputedAmt"] = (double)c.Comp("SGST"),
                            ["CESSONGST-ComputedRate"] = 0.0, ["CESSONGST-ComputedAmt"] = 0.0, ["MaintainBatch"] = false,
                            ["BatchName"] = "", ["ExpiryDate"] = "", ["ManufacturingDate"] = ""
                        });
                    }
                return Json.Dt(rows);
            });

            // The IRN and acknowledgement kept on the bill.
            Api("UpdateEInvoiceInfoSalesInvoice", r =>
            {
                var u = r.BodyAs<UpdateEInvoiceInfoSalesInvoice>();
                if (!r.Erp.Sales.TryGetValue(u.SalesId, out var s)) return Json.Str("0");
                s.EInv = u;
                return Json.Str(u.SalesId);
            });
        }

        static string EwbUnit(string unit) => (unit ?? "").Trim().ToUpper() switch { "PCS" => "PCS", "KG" => "KGS", "LTR" => "LTR", _ => "NOS" };

        /// <summary>SAVE stores under a new id, UPDATE replaces the voucher with that id, DELETE removes it, CANCEL cancels it; the reply is the id, "0" on failure.</summary>
        static IResult SaveVoucher<T>(Erp e, Dictionary<int, T> store, string mode, int id, Func<int, T> build, Action<T> cancel, Action<T> afterSave)
        {
            switch ((mode ?? "").Trim().ToUpper())
            {
                case "" or "SAVE" or "NEW":
                    id = e.NewVoucherId();
                    store[id] = build(id);
                    afterSave(store[id]);
                    return Json.Str(id);
                case "UPDATE" or "MODIFY":
                    if (!store.ContainsKey(id)) return Json.Str("0");
                    store[id] = build(id);
                    afterSave(store[id]);
                    return Json.Str(id);
                case "DELETE":
                    return Json.Str(store.Remove(id) ? id : 0);
                case "CANCEL":
                    if (!store.TryGetValue(id, out var v)) return Json.Str("0");
                    cancel(v);
                    return Json.Str(id);
                default:
                    return Json.Str("0");
            }
        }

        /// <summary>Item-master values of a stored line that the line itself does not carry.</summary>
        static Dictionary<string, object> LineExtras(Erp e, Row x, int priceListId, int ledgerId, int godownId)
        {
            var it = e.Item(x.I("ItemId"));
            var d = new Dictionary<string, object>
            {
                ["ItemName"] = it?.Name ?? "", ["ItemBaseUnitName"] = it?.UnitName ?? "", ["ItemBaseUnitId"] = x.I("ItemBaseUnitId", it?.UnitId ?? 0),
                ["ItemTaxConfId"] = x.I("ItemTaxConfId", it?.TaxConfId ?? 0), ["NosPerOuter"] = x.I("NosPerOuter", it?.NosPerOuter ?? 1),
                ["OuterPerCase"] = x.I("OuterPerCase", it?.OuterPerCase ?? 1), ["FreeQty"] = Erp.FreeQty(x), ["PriceListId"] = x.I("PriceListId", priceListId),
                ["Cost"] = it?.Cost ?? 0m, ["Stock"] = it == null ? 0m : e.Stock(it.Id, godownId), ["Discription"] = it?.Description ?? "",
                ["IsService"] = it?.IsService ?? false, ["MrpInclOfTax"] = true, ["BatchName"] = "", ["ManufacturingDate"] = "", ["ExpiryDate"] = "",
                ["AddlDiscription"] = "", ["DelNoteVno"] = "", ["OrdSeries"] = x.S("OrdSeries")
            };
            if (!x.Has("MRP")) d["MRP"] = it?.Mrp ?? 0m;
            return d;
        }

        /// <summary>Stored tax rows of a voucher; when the voucher came without them, the convention's rows per line.</summary>
        static List<T> TaxRows<T>(Erp e, int ledgerId, List<Row> items, List<Row> tax) where T : new()
        {
            if (tax.Count > 0) return tax.Select(x => Json.Map<T>(x)).ToList();
            return items.SelectMany(x => e.Calc(ledgerId, x).Comps).Select(c => Json.Map<T>(c)).ToList();
        }
    }
}
