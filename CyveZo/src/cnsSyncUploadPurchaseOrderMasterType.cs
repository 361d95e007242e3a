/*
 * Carries a purchase order's header, totals and item lines. Each header property is tagged with an
 * '@'-prefixed name and a SqlDbType through ObjectPropertyAttributes. The item list itself is
 * untagged; reading IDet filters and reshapes it through HUtil.ToDataTable into a value tagged
 * Structured @ItemDet. OrderItemDet must be set before IDet is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json.Serialization;
using CyveZo;

namespace CyveZo
{
	public class cnsSyncUploadPurchaseOrderMasterType
	{
        /// <summary>
        /// One HUtil per instance, used only by GetItemDet.
        /// </summary>
        private readonly HUtil Util = new HUtil();

        /// <summary>
        /// JsonIgnore keeps this fixed name out of JSON; its tag, unlike the parameter tags below,
        /// has no '@' prefix.
        /// </summary>
        [JsonIgnore]
        [ObjectPropertyAttributes("cnsSavePurchaseOrder")]
        public string DbProcName { get { return "cnsSavePurchaseOrder"; } }

        [ObjectPropertyAttributes("@PurchaseId", System.Data.SqlDbType.Int)]
        public long PurchaseId { get; set; }

        [ObjectPropertyAttributes("@Series", System.Data.SqlDbType.NVarChar)]
        public string Series { get; set; }

        [ObjectPropertyAttributes("@Vno", System.Data.SqlDbType.Int)]
        public int Vno { get; set; }

        [ObjectPropertyAttributes("@FinYear", System.Data.SqlDbType.Int)]
        public int FinYear { get; set; }

        /// <summary>
        /// SqlDbType.Date holds no time of day, so any time part in BillDate is lost under this
        /// type.
        /// </summary>
        [ObjectPropertyAttributes("@BillDate", System.Data.SqlDbType.Date)]
        public DateTime BillDate { get; set; }

        [ObjectPropertyAttributes("@LedgerId", System.Data.SqlDbType.Int)]
        public int LedgerId { get; set; }

        [ObjectPropertyAttributes("@ItemTotal", System.Data.SqlDbType.Decimal)]
        public decimal ItemTotal { get; set; }

        [ObjectPropertyAttributes("@TaxAbleAmt", System.Data.SqlDbType.Decimal)]
        public decimal TaxAbleAmt { get; set; }

        [ObjectPropertyAttributes("@PurchaseAccountVal", System.Data.SqlDbType.Decimal)]
        public decimal PurchaseAccountVal { get; set; }

        [ObjectPropertyAttributes("@TaxTotal", System.Data.SqlDbType.Decimal)]
        public decimal TaxTotal { get; set; }

        [ObjectPropertyAttributes("@LineDiscountTotalAmt", System.Data.SqlDbType.Decimal)]
        public decimal LineDiscountTotalAmt { get; set; }

        [ObjectPropertyAttributes("@LineSchemeTotalAmt", System.Data.SqlDbType.Decimal)]
        public decimal LineSchemeTotalAmt { get; set; }

        [ObjectPropertyAttributes("@DiscAftTaxAmt", System.Data.SqlDbType.Decimal)]
        public decimal DiscAftTaxAmt { get; set; }

        [ObjectPropertyAttributes("@GrandTotal", System.Data.SqlDbType.Decimal)]
        public decimal GrandTotal { get; set; }

        [ObjectPropertyAttributes("@RoundOff", System.Data.SqlDbType.Decimal)]
        public decimal RoundOff { get; set; }

        [ObjectPropertyAttributes("@Narration", System.Data.SqlDbType.NVarChar)]
        public string Narration { get; set; }

        [ObjectPropertyAttributes("@ConsoleClientId", System.Data.SqlDbType.Int)]
        public int ConsoleClientId { get; set; }

        [ObjectPropertyAttributes("@DestinationConsoleClientId", System.Data.SqlDbType.Int)]
        public int DestinationConsoleClientId { get; set; }

        public List<cnsSyncUploadPurchaseOrderItemDetType> OrderItemDet { get; set; }

        /// <summary>
        /// SaveMode and UserId start as "SAVE" and 1 and keep those values when incoming JSON omits
        /// them.
        /// </summary>
        [ObjectPropertyAttributes("@SaveMode", System.Data.SqlDbType.NVarChar)]
        public string SaveMode { get; set; } = "SAVE";
        [ObjectPropertyAttributes("@UserId", System.Data.SqlDbType.Int)]
        public int UserId { get; set; } = 1;
        [ObjectPropertyAttributes("@MachineName", System.Data.SqlDbType.NVarChar)]
        public string MachineName { get; set; } = "";
        [JsonIgnore]
        public int TranId { get; set; }
        /// <summary>
        /// Each read runs GetItemDet and builds a new table; JsonIgnore keeps serialization from
        /// doing that work or throwing on a null OrderItemDet.
        /// </summary>
        [JsonIgnore]
        [ObjectPropertyAttributes("@ItemDet", System.Data.SqlDbType.Structured)]
        public DataTable IDet   
        { get { return GetItemDet(); } }

        /// <summary>
        /// Mirrors PurchaseId and has no setter; it is not JsonIgnored, so it appears in JSON
        /// output.
        /// </summary>
        [ObjectPropertyAttributes("@ClientTransactionId", System.Data.SqlDbType.Int)]
        public long ClientTransactionId { get { return this.PurchaseId; } }
        /// <summary>
        /// A null OrderItemDet makes Where throw ArgumentNullException.
        /// </summary>
        private DataTable GetItemDet()
        {
            var dt = new DataTable();

            // Example: items with ItemId 5, 0 and 7 give two rows, for 5 and 7. OrdSeries null
            // becomes an empty string. ExcessSupply and MarginMismatch are fixed at int 0 whatever
            // the item holds. PurchaseOrderItemUid is left out.
            var res = OrderItemDet.AsEnumerable().Where(b => b.ItemId != 0)
                                .Select(b => new
                                {
                                    b.Slno, b.ItemId, b.MRP, b.Unit, b.Qty, b.InputRate, b.LineDiscountPercent, b.LineDiscountAmount, b.LineSchemePercent,
                                    b.LineSchemeAmount, b.ItemTotal, b.LineDiscountAmountTot, b.LineSchemeAmountTot, b.Taxable, b.TaxTot, b.LineTotal,
                                    b.SellinPriceOnLc, b.SellinPriceOnMrp, b.ItemBaseUnitId, b.ItemTaxConfId, b.SalesMargin, b.MarginOnMrp, b.OuterPerCase,
                                    b.NosPerOuter, b.MaintainBatch,b.MaintainPartNo,b.MrpTax,b.MrpInclOfTax,OrdSeries= b.OrdSeries==null?"":b.OrdSeries, b.OrdVno, b.OrdFinYear,
                                    b.OrderMrp, b.OrderQty, b.OrderRate,b.OuterRate,b.CaseRate,b.BaseUnitRate,b.BaseUnitQty,b.OuterQty,b.CaseQty,b.TaxableInclusiveOfScheme, ExcessSupply=0,MarginMismatch=0,
                                    b.LandingCost,b.FreeQty,b.RplQty
                                }).ToList();
            // The anonymous type's member names and order are all that ToDataTable receives, so
            // editing the projection above changes what goes to @ItemDet.
            return Util.ToDataTable(res);
        }

    }          
}
