/*
 * Holds one sales invoice header row as plain settable properties with no logic: party name,
 * GSTIN, address lines, pincode, state code, contact, series and number, bill date, totals and
 * ids. Strings that are never set stay null, and numbers stay zero.
 */
using System;

namespace CyveZo;

public class EInvoiceGetSalesInvoiceHeaderBulkType
{
    public string LedgerName { get; set; }
    public string GSTIN { get; set; }
    public string Add1 { get; set; }
    public string Add2 { get; set; }
    public string Add3 { get; set; }
    public string Pincode { get; set; }
    public string StateCode { get; set; }
    public string Mobile { get; set; }
    public string EmailId { get; set; }
    public string Series { get; set; }
    public int Vno { get; set; }
    public DateTime Billdate { get; set; }
    public decimal GrandTotal { get; set; }
    public long DocId { get; set; }
    public string FormType { get; set; }
    public long SalesId { get; set; }
    public decimal LineSchemeTotalAmt { get; set; }
}
