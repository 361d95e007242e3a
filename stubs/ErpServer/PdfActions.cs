// Printouts of the ERP cloud stand-in: a stored voucher (sales bill, receipt, payment, sales
// order, stock journal), a customer's ledger statement and a godown stock report, each
// written as a minimal PDF 1.4 (pages of Helvetica text lines) from the stored data by the small
// writer below; no PDF library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CyveZo;
using Microsoft.AspNetCore.Http;

namespace ErpServer
{
    public partial class Server
    {
        void RegisterPrints()
        {
            Api("PrintManager_GetTransactionPDF", r =>
            {
                var p = r.BodyAs<GetTransactionPrintPDFType>();
                var lines = VoucherLines(r.Erp, p.TransactionCode, p.TransactionId);
                if (lines == null) return Results.Text("No voucher " + p.TransactionId + " of transaction code " + p.TransactionCode, statusCode: 404);
                return Json.Pdf(PdfText.Write(Head(r.Erp, p.PrintTitle).Concat(lines)));
            });

            Api("PrintLedgerStatement_GetReportPdf", r =>
            {
                var e = r.Erp; var p = r.BodyAs<PrintLedgerStatementProperties>(); var l = e.Ledger(p.LedgerId);
                if (l == null) return Results.Text("No ledger " + p.LedgerId, statusCode: 404);
                var lines = Head(e, "LEDGER STATEMENT").ToList();
                lines.Add("Customer: " + l.Name + "    Period: " + Json.Dmy(p.RptFromDate) + " to " + Json.Dmy(p.RptToDate));
                lines.Add("");
                lines.Add(Cols(("Date", 12), ("Particulars", 18), ("Vch No", 12), ("Debit", 12), ("Credit", 12), ("Balance", 12)));
                var hist = History(e, l.Id, p.RptFromDate, p.RptToDate);
                foreach (var h in hist)
                    lines.Add(Cols((h.TranDate, 12), (h.TranName, 18), (h.Series == "" ? "" : h.Series + "-" + h.vno, 12), (Amt(h.DebitAmount), 12), (Amt(h.CreditAmount), 12), (Amt(h.Balance), 12)));
                lines.Add("");
                lines.Add("Closing balance: " + Amt(hist.Count == 0 ? 0 : hist.Last().Balance));
                return Json.Pdf(PdfText.Write(lines));
            });

            Api("PrintStockReport_GetReportPdf", r =>
            {
                var e = r.Erp; var p = r.BodyAs<PrintStockReportProperties>();
                DateTime from = p.RptFromDate.Date, to = p.RptToDate == default ? DateTime.Today : p.RptToDate.Date;
                var lines = Head(e, "STOCK REPORT").ToList();
                lines.Add("Godown: " + e.GodownName(p.GodownId) + "    Period: " + Json.Dmy(from) + " to " + Json.Dmy(to));
                lines.Add("");
                lines.Add(Cols(("Item", 26), ("Unit", 6), ("Opening", 10), ("Inward", 10), ("Outward", 10), ("Closing", 10)));
                foreach (var it in seed.Items.Where(i => p.ItemId == 0 || i.Id == p.ItemId))
                {
                    var moves = e.Moves(it.Id, p.GodownId);
                    decimal open = e.Opening(it.Id, p.GodownId) + moves.Where(m => m.Date < from).Sum(m => m.In - m.Out);
                    decimal inw = moves.Where(m => m.Date >= from && m.Date <= to).Sum(m => m.In), outw = moves.Where(m => m.Date >= from && m.Date <= to).Sum(m => m.Out);
                    decimal close = open + inw - outw;
                    if (p.HideZeroStockItems && close == 0) continue;
                    lines.Add(Cols((it.Name, 26), (it.UnitName, 6), (Qty(open), 10), (Qty(inw), 10), (Qty(outw), 10), (Qty(close), 10)));
                }
                return Json.Pdf(PdfText.Write(lines));
            });
        }

        static IEnumerable<string> Head(Erp e, string title)
        {
            var c = e.Co;
            yield return c.FirmName;
            yield return string.Join(", ", new[] { c.DoorNo, c.Street, c.City, c.PinCode }.Where(s => !string.IsNullOrWhiteSpace(s)));
            yield return "GSTIN: " + c.GSTIN + "    Phone: " + c.Phone1;
            yield return "";
            yield return (title ?? "").Trim();
            yield return "";
        }

        static string Amt(decimal v) => v.ToString("0.00", CultureInfo.InvariantCulture);
        static string Qty(decimal v) => v.ToString("0.###", CultureInfo.InvariantCulture);
        static string Cols(params (string Text, int Width)[] cols) => string.Concat(cols.Select(c => ((c.Text ?? "").Length > c.Width - 1 ? c.Text.Substring(0, c.Width - 1) : c.Text ?? "").PadRight(c.Width)));

        /// <summary>The body lines of a stored voucher's printout, or null when there is none.</summary>
        List<string> VoucherLines(Erp e, int code, int id)
        {
            var lines = new List<string>();
            switch (code)
            {
                case 1 when e.Sales.TryGetValue(id, out var s):
                    lines.Add("Bill No: " + s.M.Series + "-" + s.M.Vno + "    Date: " + Json.Dmy(s.M.BillDate) + (s.Cancelled ? "    CANCELLED" : "") + (s.M.IsCash ? "    CASH" : "    CREDIT"));
                    ItemLines(e, lines, s.M.LedgerId, s.Items);
                    lines.Add("Grand Total: " + Amt(Erp.Money(s.M.GrandTotal)) + "    Round off: " + Amt(Erp.Money(s.M.RoundOff)));
                    if (s.EInv != null) { lines.Add("IRN: " + s.EInv.IRN); lines.Add("Ack No: " + s.EInv.AckNo + "    Ack Date: " + s.EInv.AckDt); }
                    if (!string.IsNullOrWhiteSpace(s.M.Narration)) lines.Add("Narration: " + s.M.Narration);
                    return lines;
                case 7 when e.Orders.TryGetValue(id, out var o):
                    lines.Add("Order No: " + o.M.Series + "-" + o.M.Vno + "    Date: " + Json.Dmy(o.M.BillDate) + (e.BillOf(o) != null ? "    BILLED" : "    PENDING"));
                    ItemLines(e, lines, o.M.LedgerId, o.Items);
                    lines.Add("Grand Total: " + Amt(Erp.Money(o.M.GrandTotal)));
                    if (!string.IsNullOrWhiteSpace(o.M.Narration)) lines.Add("Narration: " + o.M.Narration);
                    return lines;
                case 5 when e.Receipts.TryGetValue(id, out var x):
                    lines.Add("Receipt No: " + x.M.Series + "-" + x.M.Vno + "    Date: " + Json.Dmy(x.M.RecptDate));
                    lines.Add("Received from: " + e.LedgerName(x.M.LedgerId));
                    lines.Add("Amount: " + Amt(Erp.Money(x.M.RecAmt)) + "    " + (x.M.IsCash ? "Cash" : "Cheque " + x.M.ChqNo + " dated " + Json.Dmy(x.M.ChqDate) + " " + e.LedgerName(x.M.Bank)));
                    if (x.Refs.Count > 0)
                    {
                        lines.Add("");
                        lines.Add(Cols(("Against bill", 16), ("Bill date", 14), ("Adjusted", 12)));
                        foreach (var a in x.Refs) lines.Add(Cols((a.S("Series") + "-" + a.I("Vno"), 16), (DateTime.TryParse(a.S("BillDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out var bd) ? Json.Dmy(bd) : a.S("BillDate"), 14), (Amt(a.D("AdjAmt")), 12)));
                    }
                    else lines.Add("On account");
                    lines.Add("");
                    lines.Add("Balance after receipts: " + Amt(e.Balance(x.M.LedgerId)));
                    if (!string.IsNullOrWhiteSpace(x.M.Narration)) lines.Add("Narration: " + x.M.Narration);
                    return lines;
                case 6 when e.Payments.TryGetValue(id, out var p):
                    lines.Add("Payment No: " + p.M.Series + "-" + p.M.Vno + "    Date: " + Json.Dmy(p.M.RecptDate));
                    lines.Add("Paid to: " + e.LedgerName(p.M.LedgerId) + "    Godown: " + e.GodownName(p.M.GodownId));
                    lines.Add("Amount: " + Amt(Erp.Money(p.M.RecAmt)) + "    " + (p.M.IsCash ? "Cash" : "Cheque " + p.M.ChqNo + " dated " + Json.Dmy(p.M.ChqDate) + " " + e.LedgerName(p.M.Bank)));
                    if (!string.IsNullOrWhiteSpace(p.M.Narration)) lines.Add("Narration: " + p.M.Narration);
                    return lines;
                case 10 when e.Journals.TryGetValue(id, out var j):
                    lines.Add("Voucher No: " + j.M.Series + "-" + j.M.Vno + "    Date: " + Json.Dmy(j.M.TransactionDate));
                    lines.Add("From: " + e.GodownName(j.M.SourceGodown) + "    To: " + e.GodownName(j.M.DestinationGodown));
                    lines.Add("");
                    lines.Add(Cols(("Sl", 4), ("Item", 26), ("Qty", 8), ("Unit", 7), ("Rate", 10), ("Total", 10)));
                    foreach (var x2 in j.Items)
                        lines.Add(Cols((x2.I("Slno").ToString(), 4), (e.Item(x2.I("ItemId"))?.Name, 26), (Qty(x2.D("Qty")), 8), (x2.S("Unit"), 7), (Amt(x2.D("InputRate")), 10), (Amt(Math.Round(x2.D("Qty") * x2.D("InputRate"), 2)), 10)));
                    lines.Add("");
                    lines.Add("Total: " + Amt(Erp.Money(j.M.GrandTotal)));
                    if (!string.IsNullOrWhiteSpace(j.M.Narration)) lines.Add("Narration: " + j.M.Narration);
                    return lines;
                default:
                    return null;
            }
        }

        /// <summary>Customer block, item lines worked out by the tax convention, and the totals and tax summary.</summary>
        static void ItemLines(Erp e, List<string> lines, int ledgerId, List<Row> items)
        {
            var l = e.Ledger(ledgerId);
            lines.Add("Customer: " + (l?.Name ?? "") + ((l?.GSTIN ?? "") != "" ? "    GSTIN: " + l.GSTIN : ""));
            if (l != null) lines.Add(string.Join(", ", new[] { l.Add1, l.Add2, l.Add3, l.PinCode }.Where(s => !string.IsNullOrWhiteSpace(s))));
            lines.Add("");
            lines.Add(Cols(("Sl", 4), ("Item", 24), ("Qty", 7), ("Unit", 7), ("Free", 6), ("Rate", 9), ("Disc", 8), ("Scheme", 8), ("Taxable", 10), ("Tax", 9), ("Total", 10)));
            var calcs = items.Select(x => e.Calc(ledgerId, x)).ToList();
            foreach (var c in calcs)
                lines.Add(Cols((c.Slno.ToString(), 4), (c.Item?.Name, 24), (Qty(c.Qty), 7), (c.Unit, 7), (Qty(c.FreeQty), 6), (Amt(c.Rate), 9), (Amt(c.Disc), 8), (Amt(c.Sch), 8), (Amt(c.Taxable), 10), (Amt(c.TaxTot), 9), (Amt(c.LineTotal), 10)));
            lines.Add("");
            lines.Add("Item total: " + Amt(calcs.Sum(c => c.ItemTotal)) + "    Discount: " + Amt(calcs.Sum(c => c.Disc)) + "    Scheme: " + Amt(calcs.Sum(c => c.Sch)) + "    Taxable: " + Amt(calcs.Sum(c => c.Taxable)));
            foreach (var g in calcs.SelectMany(c => c.Comps).Where(t => t.IsTax).GroupBy(t => (t.TaxComponentName, t.ComponentPercentage)))
                lines.Add(g.Key.TaxComponentName + " @ " + Qty(g.Key.ComponentPercentage) + "%: " + Amt(g.Sum(t => t.ComputedAmount)) + " on " + Amt(g.Sum(t => t.AssesableAmount)));
            lines.Add("Lines total: " + Amt(calcs.Sum(c => c.LineTotal)));
        }
    }

    /// <summary>A minimal PDF 1.4 writer: A4 pages of Helvetica text lines, 60 lines a page.</summary>
    public static class PdfText
    {
        public static byte[] Write(IEnumerable<string> text)
        {
            var all = text.ToList();
            var pages = new List<List<string>>();
            for (int i = 0; i < Math.Max(all.Count, 1); i += 60) pages.Add(all.Skip(i).Take(60).ToList());
            var objs = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((_, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            foreach (var page in pages)
            {
                int n = objs.Count + 1;
                objs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (n + 1) + " 0 R >>");
                var sb = new StringBuilder("BT\n/F1 9 Tf\n12 TL\n40 800 Td\n");
                foreach (var line in page) sb.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                sb.Append("ET\n");
                objs.Add("<< /Length " + sb.Length + " >>\nstream\n" + sb + "endstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objs.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        static string Escape(string s) => new string((s ?? "").Select(ch => ch < 32 || ch > 126 ? '?' : ch).ToArray())
            .Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
    }
}
