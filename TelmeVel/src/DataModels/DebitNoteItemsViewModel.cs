using System;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// One item line of a debit note (goods returned to a supplier), with the bill it returns
    /// against.
    /// </summary>
    public class DebitNoteItemsViewModel : VoucherItemViewModel<DebitNoteItemTaxConfiguration>
    {
        public double RplQty { get; set; }
        public double BillQty { get; set; }
        public int BillVno { get; set; }
        public DateTime BillDate { get; set; } = DateTime.Now;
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
