/*
 * Carries the header of one debit note as settable properties with no logic; its shape follows
 * SaveCreditNote, swapping the sales link for a purchase link and the supplier note fields for
 * their counterparts, dropping IsOnAcc and adding IsIssuedToCustomer.
 */
namespace CyveZo;

public class SaveDebitNote
{
    public int DebitNoteId { get; set; }
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime BillDate { get; set; }
    public int LedgerId { get; set; }
    public int SalesmanId { get; set; }
    public int DeliverymanId { get; set; }
    /// <summary>
    /// This field is an int here, whereas the sales-side classes declare UseAdditionalInfoOnBill as
    /// bool, so values need converting when moved between them.
    /// </summary>
    public int UseAdditionalInfoOnBill { get; set; }
    public int BillingAddressId { get; set; }
    public int GodownId { get; set; }
    public string AgnstSeries { get; set; } = null!;
    public int AgnstVno { get; set; }
    public int AgnstFinYear { get; set; }
    public double ItemTotal { get; set; }
    public double TaxAbleAmt { get; set; }
    public double DebitNoteAccountVal { get; set; }
    public double TaxTotal { get; set; }
    public double LineDiscountTotalAmt { get; set; }
    public double LineSchemeTotalAmt { get; set; }
    public double DiscAftTaxAmt { get; set; }
    public double GrandTotal { get; set; }
    public double RoundOff { get; set; }
    public bool IsVatOnMrp { get; set; }
    public string Narration { get; set; } = null!;
    public bool AutoRoundOff { get; set; }
    public bool IsCreditNoteReceivedFromSup { get; set; }
    /// <summary>
    /// Has no initializer, so it reads as DateTime.MinValue until set.
    /// </summary>
    public DateTime SupCreditNoteDate { get; set; }
    public string SupCreditNoteNo { get; set; } = null!;
    public bool IsIssuedToCustomer { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
    public bool IsPreGST { get; set; }
    public bool IsTaxRefundable { get; set; }
    public int PurchaseId { get; set; }
    public string PurchaseInvoiceDescription { get; set; } = null!;
    /// <summary>
    /// Keeps the same name as in SaveCreditNote, so code that handles both classes can read a
    /// single reason id field.
    /// </summary>
    public int CreditNoteIssueReasonId { get; set; }
    public int ECOSellerId { get; set; } = 1;
}
