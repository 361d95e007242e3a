using System;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// One item line of a credit note (goods returned by a customer), with the bill it returns
    /// against.
    /// </summary>
    public class CreditNoteItemsViewModel : VoucherItemViewModel<CreditNoteItemTaxConfiguration>
    {
        public double RplQty { get; set; }
        public double BillQty { get; set; }
        public string BillSeries { get; set; } = string.Empty;
        public int BillVno { get; set; }
        public int BillFinYear { get; set; }
        public DateTime BillDate { get; set; } = DateTime.Now;
        public double BillMrp { get; set; }
        public double BillRate { get; set; }
        public double BillSchTot { get; set; }
        public double SellinPriceOnLc { get; set; }
        public double SellinPriceOnMrp { get; set; }
        public bool IsAffectInventory { get; set; }
        public bool IsTaxable { get; set; }
        public bool ExcessSupply { get; set; }
        public bool MarginMismatch { get; set; }
        public bool IsReverseCharge { get; set; }
    }
}
