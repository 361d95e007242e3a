/*
 * Holds one delivery note for upload in two shapes: a JSON body, and a set of database command
 * parameters. Each parameter is described by an ObjectPropertyAttributes entry carrying a
 * parameter name and a SqlDbType. Header values are plain properties. The item and ledger lines
 * travel in JSON as BillItemDet and BillLedgerDet, and the JSON-ignored IDet and AccountDet
 * getters rebuild them into fresh DataTables through HUtil.ToDataTable on each read, tagged
 * Structured. Item lines with ItemId 0 are dropped on the way, and several item columns are
 * written with fixed zero or false values. Both line lists must be set before either table is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace CyveZo
{
    //SyncedDeliveryNoteDetailsSaveMode
    public class cnsSyncUploadDeliveryNoteMasterType
    {
        /// <summary>
        /// DbProcName
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [ObjectPropertyAttributes("cnsSaveDeliveryNote")]
        public string DbProcName
        {
            // JsonIgnore plus the missing setter keep this out of serialized output and out of
            // deserialization. The attribute argument and the returned text are two separate
            // literals, so editing one leaves the other unchanged.
            get
            {
                return "cnsSaveDeliveryNote";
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
        /// @DeliveryNoteId
        /// </summary>
        [ObjectPropertyAttributes("@DeliveryNoteId", System.Data.SqlDbType.Int)]
        public long DeliveryNoteId { get; set; }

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
        /// @DeliveryNoteAccountVal
        /// </summary>
        [ObjectPropertyAttributes("@DeliveryNoteAccountVal", System.Data.SqlDbType.Decimal)]
        public decimal DeliveryNoteAccountVal { get; set; }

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
        /// @PurchaseOrderDate
        /// </summary>
        [ObjectPropertyAttributes("@PurchaseOrderDate", System.Data.SqlDbType.Date)]
        public DateTime PurchaseOrderDate { get; set; }

        /// <summary>
        /// @PurchaseOrderNumber
        /// </summary>
        [ObjectPropertyAttributes("@PurchaseOrderNumber", System.Data.SqlDbType.NVarChar)]
        public string PurchaseOrderNumber { get; set; }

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
        public List<cnsSyncUploadDeliveryNoteItemDetType> BillItemDet { get; set; }
        /// <summary>
        /// BillLedgerDet
        /// </summary>
        public List<cnsSyncUploadDeliveryNoteAccountDetailType> BillLedgerDet { get; set; }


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
            // There is no backing field, so every read runs GetItemDet again and returns a new
            // DataTable. Edits made to a table returned earlier are not seen by later reads, while
            // changes to BillItemDet appear on the next read. JsonIgnore keeps this derived view
            // out of JSON, where BillItemDet already carries the same lines.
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
            // Follows the same pattern as IDet for the ledger lines: each read builds a new table
            // from BillLedgerDet through GetAccountDet. A null BillLedgerDet therefore makes this
            // getter throw rather than return an empty table.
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
            // This is a read-only mirror of DeliveryNoteId with no JsonIgnore. System.Text.Json
            // writes it to output but has no setter to fill from input. A note with DeliveryNoteId
            // 42 reports 42 here.
            get
            {
                return DeliveryNoteId;
            }
        }

        /// <summary>
        /// Projects each kept item line into an anonymous row, and that shape is what
        /// Util.ToDataTable receives. Where checks its source immediately, so a null BillItemDet
        /// throws ArgumentNullException here, while an empty list gives an empty projection.
        /// Skipped lines are not renumbered: lines with Slno 1, 2, 3 and ItemIds 5, 0, 7 give two
        /// rows with Slno 1 and 3.
        /// </summary>
        private DataTable GetItemDet()
        {
            DataTable dten = new DataTable();
            var newItemDet = from b in BillItemDet.AsEnumerable().Where(b => b.ItemId != 0)
                             select new
                             {
                                 // Item fields are copied as they are, and OrdSeries is turned
                                 // from null into an empty string. The entries with fixed values
                                 // write the same value on every row whatever the line holds:
                                 // SalesMargin, ExcessSupply, MarginMismatch, DelNoteId and
                                 // DelNoteVno are integer 0, and AgainstDelNote is false.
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
                                 SalesMargin = 0,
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
                                 AgainstDelNote=false,
                                 DelNoteId=0,
                                 DelNoteVno=0,
                                 AddlDiscription=b.AddlDiscription,
                                 BatchId=b.BatchId,
                                 b.SalesOrderItemUID
                             };
            // The deferred query, filter included, runs at ToList, once per IDet read. The
            // DataTable assigned above is replaced by the converted result.
            dten = Util.ToDataTable(newItemDet.ToList());
            return dten;
        }

        /// <summary>
        /// Copies every ledger line, with no filter, into rows for Util.ToDataTable. LedgerName is
        /// an empty string on each row. The query expression compiles to a Select call, which
        /// throws ArgumentNullException at once if BillLedgerDet is null.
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
            // The projection runs here, once per AccountDet read; an empty BillLedgerDet gives an
            // empty list to convert.
            dtac = Util.ToDataTable(newAcntDet.ToList());
            return dtac;
        }

        /// <summary>
        /// Created with each instance and used by both table builders; readonly, so it cannot be
        /// replaced after construction.
        /// </summary>
        readonly HUtil Util = new HUtil();
        

    }
    //End of SyncedDeliveryNoteDetailsSaveMode


}
