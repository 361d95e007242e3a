/*
 * Carries the header of one credit note as settable properties with no logic; ledger, godown,
 * billing address and linked sale ids sit beside the computed totals, which this class stores but
 * never checks against each other.
 */
namespace CyveZo;

public class SaveCreditNote
{
    public int CreditNoteId { get; set; }
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime BillDate { get; set; }
    public int LedgerId { get; set; }
    public int SalesmanId { get; set; }
    public int DeliverymanId { get; set; }
    /// <summary>
    /// This field is an int here, while SaveSales and SaveSalesOrder declare the same-named field
    /// as bool, so copying between them needs an explicit conversion.
    /// </summary>
    public int UseAdditionalInfoOnBill { get; set; }
    public int BillingAddressId { get; set; }
    public int GodownId { get; set; }
    public string AgnstSeries { get; set; } = null!;
    public int AgnstVno { get; set; }
    public int AgnstFinYear { get; set; }
    public double ItemTotal { get; set; }
    public double TaxAbleAmt { get; set; }
    public double CreditNoteAccountVal { get; set; }
    public double TaxTotal { get; set; }
    public double LineDiscountTotalAmt { get; set; }
    public double LineSchemeTotalAmt { get; set; }
    public double DiscAftTaxAmt { get; set; }
    public double GrandTotal { get; set; }
    public double RoundOff { get; set; }
    public bool IsVatOnMrp { get; set; }
    public bool IsOnAcc { get; set; }
    public bool IsDebitNoteReceivedFromSup { get; set; }
    /// <summary>
    /// If it is never set, this reads as DateTime.MinValue, since a DateTime cannot be null.
    /// </summary>
    public DateTime SupDebitNoteDate { get; set; }
    public string SupDebitNoteNo { get; set; } = null!;
    public string Narration { get; set; } = null!;
    public bool AutoRoundOff { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
    public bool IsPreGST { get; set; }
    public bool IsTaxRefundable { get; set; }
    public int SalesId { get; set; }
    public string SalesInvoiceDescription { get; set; } = null!;
    public int CreditNoteIssueReasonId { get; set; }
    /// <summary>
    /// Defaults to 1, so a new credit note carries seller id 1 unless a caller overrides it.
    /// </summary>
    public int ECOSellerId { get; set; } = 1;
}
