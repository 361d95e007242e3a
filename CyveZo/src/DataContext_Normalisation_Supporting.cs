/*
 * Shapes for sales, ledger and seller rows read back after normalisation, identified by numeric
 * ids rather than names. The sales header keeps its Series, Vno and FinYear key and adds a second
 * such key for the bill it is against. Items name only an ItemId, ledgers a LedgerId and sellers
 * an ECOSellerId, alongside a few descriptive fields.
 */
using System;


namespace CyveZo
{
    public class GetNormalisedSalesMasterType
    {
        public string Series { get; set; }
        public int Vno { get; set; }
        public int FinYear { get; set; }
        public DateTime BillDate { get; set; }
        public int LedgerId { get; set; }
        /// <summary>
        /// AgnstSeries, AgnstVno and AgnstFinYear mirror the header's own key triple and point at
        /// another bill.
        /// </summary>
        public string AgnstSeries { get; set; }
        public int AgnstVno { get; set; }
        public int AgnstFinYear { get; set; }
        public string Narration { get; set; }
        public string CustName { get; set; }
        public string GodownName { get; set; }
        public int GodownId { get; set; }
        public bool Iscash { get; set; }
        public decimal DiscAftTax { get; set; }
        /// <summary>
        /// Free text with no check here.
        /// </summary>
        public string SaveMode { get; set; }
    }



    /// <summary>
    /// Has no Series, Vno or FinYear, so the caller must supply the pairing of these rows with a
    /// master row.
    /// </summary>
    public class GetNormalisedSalesItemDetType
    {
        public int ItemId { get; set; }
        public decimal Rate { get; set; }
        public decimal Quantity { get; set; }
        public decimal FreeQty { get; set; }
        public decimal Mrp { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal SchemeAmount { get; set; }
        public decimal RplQty { get; set; }
    }

    public class GetNormalisedCustomerSupplierMasterType
    {
        public int LedgerId { get; set; }
        public string ListName { get; set; }
        public string LedgerName { get; set; }
        public string LedgerShortName { get; set; }
        public string GSTIN { get; set; }
    }

    public class GetNormalisedECOSellerMaster
    {
        public int ECOSellerId { get; set; }
        public string SellerGSTIN { get; set; }
        public string SellerFoodLicNo { get; set; }
        public string SellerPincode { get; set; }
    }
}
