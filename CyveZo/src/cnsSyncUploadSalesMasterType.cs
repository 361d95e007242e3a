/*
 * Holds one sales bill for upload in the same two shapes as the delivery note payload. Header
 * properties are tagged with a parameter name and SqlDbType. Item and ledger lines travel in JSON
 * as lists and are rebuilt into Structured DataTables by the IDet and AccountDet getters on every
 * read. The sales item projection copies more from each line than the delivery note one, including
 * SalesMargin, the delivery-note link fields, BatchId and IsReverseCharge, and it writes four
 * further columns as fixed 0 or false. The two line classes at the end give the shapes the lists
 * deserialize into and that the projections read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace CyveZo
{
    /// <summary>
    /// There are no purchase-order fields here, unlike the delivery note payload, and SalesId feeds
    /// ClientTransactionId. The defaults SaveMode "SAVE", UserId 1 and an empty MachineName hold
    /// unless a JSON body or the caller sets them.
    /// </summary>
    public class cnsSyncUploadSalesMasterType
    {
        /// <summary>
        /// DbProcName
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [ObjectPropertyAttributes("cnsSaveSales")]
        public string DbProcName
        {
            // Returns the same fixed text given to the attribute. JsonIgnore and the absent setter
            // keep it out of serialization in both directions.
            get
            {
                return "cnsSaveSales";
            }
        }
        /// <summary>
        /// @SaveMode
        /// </summary>
        [ObjectPropertyAttributes("@SaveMode", System.Data.SqlDbType.NVarChar)]
        public string SaveMode { get; set; } = "SAVE";

        /// <summary>
        /// @UserId
        /// </summary>
        [ObjectPropertyAttributes("@UserId", System.Data.SqlDbType.Int)]
        public int UserId { get; set; } = 1;

        /// <summary>
        /// @MachineName
        /// </summary>
        [ObjectPropertyAttributes("@MachineName", System.Data.SqlDbType.NVarChar)]
        public string MachineName { get; set; } = "";

        /// <summary>
        /// @SalesId
        /// </summary>
        [ObjectPropertyAttributes("@SalesId", System.Data.SqlDbType.Int)]
        public long SalesId { get; set; }

        /// <summary>
        /// @Series
        /// </summary>
        [ObjectPropertyAttributes("@Series", System.Data.SqlDbType.NVarChar)]
        public string Series { get; set; }

        /// <summary>
        /// @Vno
        /// </summary>
        [ObjectPropertyAttributes("@Vno", System.Data.SqlDbType.Int)]
        public int Vno { get; set; }

        /// <summary>
        /// @FinYear
        /// </summary>
        [ObjectPropertyAttributes("@FinYear", System.Data.SqlDbType.Int)]
        public int FinYear { get; set; }

        /// <summary>
        /// @BillDate
        /// </summary>
        [ObjectPropertyAttributes("@BillDate", System.Data.SqlDbType.Date)]
        public DateTime BillDate { get; set; }

        /// <summary>
        /// @LedgerId
        /// </summary>
        [ObjectPropertyAttributes("@LedgerId", System.Data.SqlDbType.Int)]
        public int LedgerId { get; set; }

        /// <summary>
        /// @AgnstSeries
        /// </summary>
        [ObjectPropertyAttributes("@AgnstSeries", System.Data.SqlDbType.NVarChar)]
        public string AgnstSeries { get; set; }

        /// <summary>
        /// @AgnstVno
        /// </summary>
        [ObjectPropertyAttributes("@AgnstVno", System.Data.SqlDbType.Int)]
        public int AgnstVno { get; set; }

        /// <summary>
        /// @AgnstFinYear
        /// </summary>
        [ObjectPropertyAttributes("@AgnstFinYear", System.Data.SqlDbType.Int)]
        public int AgnstFinYear { get; set; }

        /// <summary>
        /// @ItemTotal
        /// </summary>
        [ObjectPropertyAttributes("@ItemTotal", System.Data.SqlDbType.Decimal)]
        public decimal ItemTotal { get; set; }

        /// <summary>
        /// @TaxAbleAmt
        /// </summary>
        [ObjectPropertyAttributes("@TaxAbleAmt", System.Data.SqlDbType.Decimal)]
        public decimal TaxAbleAmt { get; set; }

        /// <summary>
        /// @SalesAccountVal
        /// </summary>
        [ObjectPropertyAttributes("@SalesAccountVal", System.Data.SqlDbType.Decimal)]
        public decimal SalesAccountVal { get; set; }

        /// <summary>
        /// @TaxTotal
        /// </summary>
        [ObjectPropertyAttributes("@TaxTotal", System.Data.SqlDbType.Decimal)]
        public decimal TaxTotal { get; set; }

        /// <summary>
        /// @LineDiscountTotalAmt
        /// </summary>
        [ObjectPropertyAttributes("@LineDiscountTotalAmt", System.Data.SqlDbType.Decimal)]
        public decimal LineDiscountTotalAmt { get; set; }

        /// <summary>
        /// @LineSchemeTotalAmt
        /// </summary>
        [ObjectPropertyAttributes("@LineSchemeTotalAmt", System.Data.SqlDbType.Decimal)]
        public decimal LineSchemeTotalAmt { get; set; }

        /// <summary>
        /// @DiscAftTaxAmt
        /// </summary>
        [ObjectPropertyAttributes("@DiscAftTaxAmt", System.Data.SqlDbType.Decimal)]
        public decimal DiscAftTaxAmt { get; set; }

        /// <summary>
        /// @GrandTotal
        /// </summary>
        [ObjectPropertyAttributes("@GrandTotal", System.Data.SqlDbType.Decimal)]
        public decimal GrandTotal { get; set; }

        /// <summary>
        /// @RoundOff
        /// </summary>
        [ObjectPropertyAttributes("@RoundOff", System.Data.SqlDbType.Decimal)]
        public decimal RoundOff { get; set; }

        /// <summary>
        /// @Narration
        /// </summary>
        [ObjectPropertyAttributes("@Narration", System.Data.SqlDbType.NVarChar)]
        public string Narration { get; set; }

        /// <summary>
        /// @DispatchThrough
        /// </summary>
        [ObjectPropertyAttributes("@DispatchThrough", System.Data.SqlDbType.NVarChar)]
        public string DispatchThrough { get; set; }
        /// <summary>
        /// @VehicleNumber
        /// </summary>
        [ObjectPropertyAttributes("@VehicleNumber", System.Data.SqlDbType.NVarChar)]
        public string VehicleNumber { get; set; }
        /// <summary>
        /// @DriverName
        /// </summary>
        [ObjectPropertyAttributes("@DriverName", System.Data.SqlDbType.NVarChar)]
        public string DriverName { get; set; }
        /// <summary>
        /// @BillCashDiscPer
        /// </summary>
        [ObjectPropertyAttributes("@BillCashDiscPer", System.Data.SqlDbType.Decimal)]
        public decimal BillCashDiscPer { get; set; }

        /// <summary>
        /// @OtherDiscounts
        /// </summary>
        [ObjectPropertyAttributes("@OtherDiscounts", System.Data.SqlDbType.Decimal)]
        public decimal OtherDiscounts { get; set; }

        /// <summary>
        /// @OtherCharges
        /// </summary>
        [ObjectPropertyAttributes("@OtherCharges", System.Data.SqlDbType.Decimal)]
        public decimal OtherCharges { get; set; }

        /// <summary>
        /// @TransportMode
        /// </summary>
        [ObjectPropertyAttributes("@TransportMode", System.Data.SqlDbType.Int)]
        public int TransportMode { get; set; }

        /// <summary>
        /// @TransportDistance
        /// </summary>
        [ObjectPropertyAttributes("@TransportDistance", System.Data.SqlDbType.Int)]
        public int TransportDistance { get; set; }

        /// <summary>
        /// @TransporterName
        /// </summary>
        [ObjectPropertyAttributes("@TransporterName", System.Data.SqlDbType.NVarChar)]
        public string TransporterName { get; set; }

        /// <summary>
        /// @TransportDocNumber
        /// </summary>
        [ObjectPropertyAttributes("@TransportDocNumber", System.Data.SqlDbType.NVarChar)]
        public string TransportDocNumber { get; set; }

        /// <summary>
        /// @TransportDocDate
        /// </summary>
        [ObjectPropertyAttributes("@TransportDocDate", System.Data.SqlDbType.Date)]
        public DateTime TransportDocDate { get; set; }

        /// <summary>
        /// @EwayBillNo
        /// </summary>
        [ObjectPropertyAttributes("@EwayBillNo", System.Data.SqlDbType.NVarChar)]
        public string EwayBillNo { get; set; }

        /// <summary>
        /// @ConsoleClientId
        /// </summary>
        [ObjectPropertyAttributes("@ConsoleClientId", System.Data.SqlDbType.Int)]
        public int ConsoleClientId { get; set; }

        /// <summary>
        /// @DestinationConsoleClientId
        /// </summary>
        [ObjectPropertyAttributes("@DestinationConsoleClientId", System.Data.SqlDbType.Int)]
        public int DestinationConsoleClientId { get; set; }

        /// <summary>
        /// BillItemDet
        /// </summary>
        public List<cnsSyncUploadSalesItemDetType> BillItemDet { get; set; }
        /// <summary>
        /// BillLedgerDet
        /// </summary>
        public List<cnsSyncUploadSalesAccountDetailType> BillLedgerDet { get; set; }


        /// <summary>
        /// TranId
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public int TranId { get; set; }
        /// <summary>
        /// @ItemDet
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [ObjectPropertyAttributes("@ItemDet", System.Data.SqlDbType.Structured)]
        public DataTable IDet
        {
            // Built anew by GetItemDet on every read, so two reads give two distinct tables. A
            // null BillItemDet throws here, and JsonIgnore keeps the table out of the JSON body.
            get
            {
                return GetItemDet();
            }
        }

        /// <summary>
        /// @AccountDet
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [ObjectPropertyAttributes("@AccountDet", System.Data.SqlDbType.Structured)]
        public DataTable AccountDet
        {
            // Each read converts BillLedgerDet through GetAccountDet into a new table. This needs
            // BillLedgerDet to be set, and an empty list gives an empty table.
            get
            {
                return GetAccountDet();
            }
        }

        /// <summary>
        /// @ClientTransactionId
        /// </summary>
        [ObjectPropertyAttributes("@ClientTransactionId", System.Data.SqlDbType.Int)]
        public long ClientTransactionId
        {
            // Mirrors SalesId and has no setter, so it is written to JSON output but never read
            // from input. A bill with SalesId 1001 reports 1001.
            get
            {
                return SalesId;
            }
        }

        /// <summary>
        /// Filters out lines whose ItemId is 0 and projects the rest into anonymous rows for
        /// Util.ToDataTable. Where checks its source immediately, so a null BillItemDet throws
        /// ArgumentNullException. Slno values are copied without renumbering: items with Slno 1, 2,
        /// 3 and ItemIds 0, 8, 9 produce rows with Slno 2 and 3.
        /// </summary>
        private DataTable GetItemDet()
        {
            DataTable dten = new DataTable();
            var newItemDet = from b in BillItemDet.AsEnumerable().Where(b => b.ItemId != 0)
                             select new
                             {
                                 // SalesMargin, AgainstDelNote, DelNoteId and DelNoteVno come from
                                 // the line here, whereas the delivery note projection fixes them.
                                 // ExcessSupply and MarginMismatch are written as integer 0
                                 // regardless of the line's bool values. AgainstJIS is false, and
                                 // DelNoteItemUID, JISItemId and PackingSlipItemId are 0 on every
                                 // row, so the line's DelNoteItemUID is not used.
                                 b.Slno,
                                 b.ItemId,
                                 b.MRP,
                                 b.Unit,
                                 b.Qty,
                                 b.InputRate,
                                 b.LineDiscountPercent,
                                 b.LineDiscountAmount,
                                 b.BillCashDiscPerAmt,
                                 b.LineSchemePercent,
                                 b.LineSchemeAmount,
                                 b.ItemTotal,
                                 b.LineDiscountAmountTot,
                                 b.LineSchemeAmountTot,
                                 b.Taxable,
                                 b.TaxTot,
                                 b.LineTotal,
                                 b.SellinPriceOnLc,
                                 b.SellinPriceOnMrp,
                                 b.ItemBaseUnitId,
                                 b.ItemTaxConfId,
                                 b.SalesMargin,
                                 b.MarginOnMrp,
                                 b.OuterPerCase,
                                 b.NosPerOuter,
                                 b.MaintainBatch,
                                 b.MaintainPartNo,
                                 b.MrpTax,
                                 b.MrpInclOfTax,
                                 OrdSeries = b.OrdSeries ?? string.Empty,
                                 b.OrdVno,
                                 b.OrdFinYear,
                                 b.OrderMrp,
                                 b.OrderQty,
                                 b.OrderRate,
                                 b.OuterRate,
                                 b.CaseRate,
                                 b.BaseUnitRate,
                                 b.BaseUnitQty,
                                 b.OuterQty,
                                 b.CaseQty,
                                 b.TaxableInclusiveOfScheme,
                                 ExcessSupply = 0,
                                 MarginMismatch = 0,
                                 b.LandingCost,
                                 b.FreeQty,
                                 b.RplQty,
                                 b.PriceListId,
                                 b.SchemeId,
                                 b.AgainstDelNote,
                                 b.DelNoteId,
                                 b.DelNoteVno,
                                 b.BatchId,
                                 b.IsReverseCharge,
                                 b.AddlDiscription,
                                 b.SalesOrderItemUID,
                                 AgainstJIS = false,
                                 DelNoteItemUID = 0,
                                 JISItemId=0,
                                 PackingSlipItemId = 0
                             };
            // Runs the deferred filter and projection once per IDet read, then replaces the empty
            // DataTable created above with the converted result.
            dten = Util.ToDataTable(newItemDet.ToList());
            return dten;
        }

        /// <summary>
        /// Copies every ledger line without filtering, adding LedgerName as an empty string after
        /// LedgerId. The query's Select throws ArgumentNullException at once if BillLedgerDet is
        /// null.
        /// </summary>
        private DataTable GetAccountDet()
        {
            DataTable dtac = new DataTable();
            var newAcntDet = from b in BillLedgerDet.AsEnumerable()
                             select new
                             {
                                 b.Slno,
                                 b.LedgerId,
                                 LedgerName = "",
                                 b.Amount,
                                 b.ValueConverter,
                                 b.FinalAmount,
                                 b.AcGridDat,
                                 b.IsSurcharge,
                                 b.SurchargeParentLedger,
                                 b.SurchargePercent,
                             };
            // Materializes the rows once per AccountDet read; an empty BillLedgerDet gives an
            // empty list.
            dtac = Util.ToDataTable(newAcntDet.ToList());
            return dtac;
        }

        /// <summary>
        /// Instance field created at construction and used by both table builders; readonly, so it
        /// cannot be reassigned later.
        /// </summary>
        readonly HUtil Util = new HUtil();
       
    
}

    //SyncedSalesDetails



    public class cnsSyncUploadSalesItemDetType
    {


        /// <summary>
        /// Copied unchanged into the row; GetItemDet does not renumber it after dropping lines.
        /// </summary>
        public int Slno { get; set; }
        /// <summary>
        /// A line with ItemId 0 is dropped by GetItemDet and produces no row at all.
        /// </summary>
        public int ItemId { get; set; }
        public decimal MRP { get; set; }
        public string Unit { get; set; }
        public decimal Qty { get; set; }
        public decimal InputRate { get; set; }
        public decimal LineDiscountPercent { get; set; }
        public decimal LineDiscountAmount { get; set; }
        public decimal BillCashDiscPerAmt { get; set; }
        public decimal LineSchemePercent { get; set; }
        public decimal LineSchemeAmount { get; set; }
        public decimal ItemTotal { get; set; }
        public decimal LineDiscountAmountTot { get; set; }
        public decimal LineSchemeAmountTot { get; set; }
        public decimal Taxable { get; set; }
        public decimal TaxTot { get; set; }
       
        public decimal LineTotal { get; set; }
        public decimal SellinPriceOnLc { get; set; }
        public decimal SellinPriceOnMrp { get; set; }

        public int ItemBaseUnitId { get; set; }
        public int ItemTaxConfId { get; set; }
        /// <summary>
        /// Copied into the sales item table; the delivery note projection writes 0 in its place.
        /// </summary>
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpInclOfTax { get; set; }
        /// <summary>
        /// A null value becomes an empty string in the projected row; any other value is copied as
        /// is.
        /// </summary>
        public string OrdSeries { get; set; }
        public int OrdVno { get; set; }
        public int OrdFinYear { get; set; }
        public decimal OrderMrp { get; set; }
        public decimal OrderQty { get; set; }
        public decimal OrderRate { get; set; }
        public decimal OuterRate { get; set; }
        public decimal CaseRate { get; set; }
        public decimal BaseUnitRate { get; set; }
        public decimal BaseUnitQty { get; set; }
        public int OuterQty { get; set; }
        public int CaseQty { get; set; }
        public bool TaxableInclusiveOfScheme { get; set; }

        /// <summary>
        /// These two flags are not read by GetItemDet, which writes integer 0 for both columns, so
        /// values set here do not reach the table.
        /// </summary>
        public bool ExcessSupply { get; set; }
        public bool MarginMismatch { get; set; }
        public decimal LandingCost { get; set; }

        public decimal FreeQty { get; set; }
        public decimal RplQty { get; set; }
        public int PriceListId { get; set; }
        public int SchemeId { get; set; }

        /// <summary>
        /// These delivery-note link fields (AgainstDelNote, DelNoteId and DelNoteVno) are copied
        /// into each sales row as given.
        /// </summary>
        public bool AgainstDelNote { get; set; }
        public int DelNoteId { get; set; }
        /// <summary>
        /// Held as text and copied as text, while the delivery note projection writes integer 0 in
        /// this column.
        /// </summary>
        public string DelNoteVno { get; set; }
        public int SalesOrderItemUID { get; set; }
        /// <summary>
        /// Not read by GetItemDet: the DelNoteItemUID column is written as 0 on every row.
        /// </summary>
        public int DelNoteItemUID { get; set; }
        public int BatchId { get; set; }
        /// <summary>
        /// Copied into the sales item table only; the delivery note projection has no such column.
        /// </summary>
        public bool IsReverseCharge { get; set; }
        public string AddlDiscription { get; set; }
    }


    /// <summary>
    /// Line shape for BillLedgerDet. GetAccountDet copies each property below into a row, inserting
    /// an empty LedgerName after LedgerId.
    /// </summary>
    public class cnsSyncUploadSalesAccountDetailType
    {

        public int Slno { get; set; }
        
        public int LedgerId { get; set; }
        public decimal Amount { get; set; }
        public decimal ValueConverter { get; set; }
        public decimal FinalAmount { get; set; }

        /// <summary>
        /// Copied as a bool into the row.
        /// </summary>
        public bool AcGridDat { get; set; }

        /// <summary>
        /// These three surcharge properties are integers and are copied as they are, so
        /// SurchargePercent can hold only whole numbers such as 5, not 2.5.
        /// </summary>
        public int IsSurcharge { get; set; }
        public int SurchargeParentLedger { get; set; }
        public int SurchargePercent { get; set; }
        
    }
    //End of SyncedSalesDetails

}
