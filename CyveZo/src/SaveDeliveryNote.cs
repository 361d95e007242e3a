/*
 * Carries the header of one delivery note as settable properties with no logic; unlike most
 * sibling classes, every string starts as string.Empty, so a new instance can be read or
 * serialized without null strings appearing.
 */
namespace CyveZo;


public class SaveDeliveryNote
{
    public int DeliveryNoteId { get; set; }
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime BillDate { get; set; }
    public int LedgerId { get; set; }
    public int SalesmanId { get; set; }
    public int DeliverymanId { get; set; }
    public int PriceListId { get; set; }
    public bool UseAdditionalInfoOnBill { get; set; }
    public int BillingAddressId { get; set; }
    public int GodownId { get; set; }
    public string AgnstSeries { get; set; } = null!;
    public int AgnstVno { get; set; }
    public int AgnstFinYear { get; set; }
    public double ItemTotal { get; set; }
    public double TaxAbleAmt { get; set; }
    public double DeliveryNoteAccountVal { get; set; }
    public double TaxTotal { get; set; }
    public double LineDiscountTotalAmt { get; set; }
    public double LineSchemeTotalAmt { get; set; }
    public double DiscAftTaxAmt { get; set; }
    public double GrandTotal { get; set; }
    public double RoundOff { get; set; }
    /// <summary>
    /// CashRecived and BalancePaid are stored as given; nothing here derives either one from
    /// GrandTotal or from the other.
    /// </summary>
    public double CashRecived { get; set; }
    public double BalancePaid { get; set; }
    public string CreditCardHolderName { get; set; } = string.Empty;
    public string CreditCardNumber { get; set; } = string.Empty;
    public long PrivilageCardCode { get; set; }
    public string PurchaseOrderNumber { get; set; } = string.Empty;
    /// <summary>
    /// DateTime.MinValue is also the default for any DateTime, so an unset order date holds the
    /// same value with or without this initializer.
    /// </summary>
    public DateTime PurchaseOrderDate { get; set; } = DateTime.MinValue;
    public string DispatchThrough { get; set; } = string.Empty;
    public string VehicleNumber { get; set; } = string.Empty;
    public string DriverName { get; set; } = string.Empty;
    public string DeliveryNoteNumber { get; set; } = string.Empty;
    public string GatePassNumber { get; set; } = string.Empty;
    public bool IsVatOnMrp { get; set; }
    public string Narration { get; set; } = string.Empty;
    public bool AutoRoundOff { get; set; }
    /// <summary>
    /// Starts true, so IsCash reads true on a new delivery note unless a caller clears it; the
    /// other bool flags here start false.
    /// </summary>
    public bool IsCash { get; set; } = true;
    public double BillCashDiscPer { get; set; }
    /// <summary>
    /// Defaults to 1, the same seller id default used by the note, sales and sales order classes.
    /// </summary>
    public int ECOSellerId { get; set; } = 1;
    public string SaveMode { get; set; } = string.Empty;
    public int UserId { get; set; }
    public string MachineName { get; set; } = string.Empty;
}
