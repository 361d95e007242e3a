/*
 * Fetches loading-sheet, sales-order, stock, scheme and report data from a remote service. Each
 * call goes through WebApiHandler.FetchService with an operation name and "FetchData", and most
 * run only when SftInfo.RemoteLogin is not the exact string "FALSE". There are three shapes of
 * method: generic ones return the service's IAsyncEnumerable<T> unchanged, bulk ones send a list
 * and buffer the reply into a List with ToListAsync, and report ones receive a JSON string and
 * turn it into a DataTable with Util.JSONToDataTableWithJSONNet. When the remote check fails, the
 * generic shape yields null while the list and table shapes yield an empty object.
 */
using TelmeVel.GeneralClasses;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        /// <summary>
        /// Builds a query of three key=value pairs joined by "&amp;", so LoadingSheetId 12, TrniD
        /// 345 and ISInvoice 1 are sent as "LoadingSheetId=12&amp;TrniD=345&amp;ISInvoice=1". The
        /// sequence is returned without being enumerated, so the caller does the reading. The
        /// result is null when RemoteLogin equals "FALSE".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLoadingSheetEntryWiseItemDet<T>(int LoadingSheetId, long TrniD, int ISInvoice)
        {
            // Stays null unless the remote branch runs, so callers must check for null before
            // enumerating.
            IAsyncEnumerable<T> Temp = null;
            try
            {
                // The comparison is ordinal and case-sensitive, so only the exact text "FALSE"
                // skips the call; "false", "False" or a null value all let the request go ahead.
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLoadingSheetEntryWiseItemDet", "LoadingSheetId=" + LoadingSheetId.ToString() + "&TrniD=" + TrniD.ToString() + "&ISInvoice=" + ISInvoice.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }


        /// <summary>
        /// Sends the whole id list in one request and awaits twice: first for the IAsyncEnumerable
        /// that FetchService produces, then for ToListAsync to pull every row into memory. Unlike
        /// the methods after it, it has no RemoteLogin check, so the request is made whatever that
        /// setting holds.
        /// </summary>
        public async Task<List<GetSalesOrderAccountsDETBulkType>> GetSalesOrderAccountsDETBulk(List<long> SalesOrderIdLst)
        {
            DataTable TempDataTable = new DataTable();
            // Created before the try so that a failure during the request or the enumeration still
            // returns an empty list rather than null.
            List<GetSalesOrderAccountsDETBulkType> Temp = new List<GetSalesOrderAccountsDETBulkType>();
            try
            {
                Temp = await (await WebApiHandler.FetchService<IAsyncEnumerable<GetSalesOrderAccountsDETBulkType>>(SalesOrderIdLst, "GetSalesOrderAccountsDETBulk", "FetchData", false)).ToListAsync();

            }
            catch (Exception ex)
            {
                // The exception is logged with the method name and then swallowed, so a caller
                // cannot tell a failed request from one that found no rows; both give an empty
                // list.
                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + " : Error Msg", true);
            }
            return Temp;
        }




        /// <summary>
        /// Follows the same bulk pattern, posting SalesOrderIdLst, but reads the flag through
        /// EnvironmentValues.SftInfo. When that flag equals "FALSE", the empty list created up
        /// front is returned untouched.
        /// </summary>
        public async Task<List<GetSalesOrderItemTaxConfDataBulkType>> GetSalesOrderItemTaxConfDataBulk(List<long> SalesOrderIdLst)
        {
            List<GetSalesOrderItemTaxConfDataBulkType> Temp = new List<GetSalesOrderItemTaxConfDataBulkType>();
            DataTable TempDataTable = new DataTable();
            try
            {
                if (EnvironmentValues.SftInfo.RemoteLogin != "FALSE")
                {
                    // ToListAsync runs inside the try, so an error raised while rows are still
                    // arriving is caught and logged, and Temp keeps its earlier empty value.
                    Temp = await (await WebApiHandler.FetchService<IAsyncEnumerable<GetSalesOrderItemTaxConfDataBulkType>>(SalesOrderIdLst, "GetSalesOrderItemTaxConfDataBulk", "FetchData", false)).ToListAsync();
                }
            }
            catch (Exception ex)
            {

                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + " : Error Msg", true);
            }
            return Temp;
        }




        /// <summary>
        /// Fetches item detail rows for many sales orders in one round trip. It returns an empty
        /// list both in local mode and after a logged failure.
        /// </summary>
        public async Task<List<GetSalesOrderItemDetBulkType>> GetSalesOrderItemDetBulk(List<long> SalesOrderIdLst)
        {

            DataTable TempDataTable = new DataTable();
            List<GetSalesOrderItemDetBulkType> Temp = new List<GetSalesOrderItemDetBulkType>();
            try
            {
                if (EnvironmentValues.SftInfo.RemoteLogin != "FALSE")
                {
                    Temp = await (await WebApiHandler.FetchService<IAsyncEnumerable<GetSalesOrderItemDetBulkType>>(SalesOrderIdLst, "GetSalesOrderItemDetBulk", "FetchData", false)).ToListAsync();
                }
            }
            catch (Exception ex)
            {

                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + " : Error Msg", true);
            }
            return Temp;
        }





        /// <summary>
        /// Passes an empty query string, so the service alone decides which orders are returned.
        /// The rows are buffered into a list before the method completes.
        /// </summary>
        public async Task<List<GetSalesOrderMasterDETPendingOrdersType>> GetSalesOrderMasterDETPendingOrders()
        {
            DataTable TempDataTable = new DataTable();
            List<GetSalesOrderMasterDETPendingOrdersType> Temp = new List<GetSalesOrderMasterDETPendingOrdersType>();
            try
            {
                if (EnvironmentValues.SftInfo.RemoteLogin != "FALSE")
                {
                    Temp = await (await WebApiHandler.FetchService<IAsyncEnumerable<GetSalesOrderMasterDETPendingOrdersType>>("GetSalesOrderMasterDETPendingOrders", "", "FetchData", false)).ToListAsync();
                }
            }
            catch (Exception ex)
            {

                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + " : Error Msg", true);
            }
            return Temp;
        }





        /// <summary>
        /// Sends only the route filter, so RouteId 7 becomes the query "RouteId=7". The reply has
        /// the same row type as GetSalesOrderMasterDETPendingOrders.
        /// </summary>
        public async Task<List<GetSalesOrderMasterDETPendingOrdersType>> GetSalesOrderMasterDETPendingOrdersRouteWise(int RouteId)
        {
            DataTable TempDataTable = new DataTable();
            List<GetSalesOrderMasterDETPendingOrdersType> Temp = new List<GetSalesOrderMasterDETPendingOrdersType>();
            try
            {
                if (EnvironmentValues.SftInfo.RemoteLogin != "FALSE")
                {
                    Temp = await (await WebApiHandler.FetchService<IAsyncEnumerable<GetSalesOrderMasterDETPendingOrdersType>>("GetSalesOrderMasterDETPendingOrdersRouteWise", "RouteId=" + RouteId.ToString(), "FetchData", false)).ToListAsync();
                }
            }
            catch (Exception ex)
            {

                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + " : Error Msg", true);
            }
            return Temp;
        }




        /// <summary>
        /// Posts the IDet list of item, quantity and godown entries for a stock check. This is the
        /// only list method here that both logs and rethrows, so a failed check reaches the caller
        /// instead of looking like an empty result.
        /// </summary>
        public async Task<List<GetSalesOrderProcessingOrderQtyStockValidationGodownWiseType>> GetSalesOrderProcessingOrderQtyStockValidationGodownWise(List<ItemIdAndOrderQtyGodownWiseType> IDet)
        {
            DataTable TempDataTable = new DataTable();
            List<GetSalesOrderProcessingOrderQtyStockValidationGodownWiseType> Temp = new List<GetSalesOrderProcessingOrderQtyStockValidationGodownWiseType>();
            try
            {
                if (EnvironmentValues.SftInfo.RemoteLogin != "FALSE")
                {
                    Temp = await (await WebApiHandler.FetchService<IAsyncEnumerable<GetSalesOrderProcessingOrderQtyStockValidationGodownWiseType>>(IDet, "GetSalesOrderProcessingOrderQtyStockValidationGodownWise", "FetchData", false)).ToListAsync();
                }
            }
            catch (Exception ex)
            {

                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + " : Error Msg", true);
                // The bare throw keeps the original stack trace. Returning Temp instead would hand
                // back an empty list that a caller could read as nothing being wrong.
                throw;
            }
            return Temp;
        }





        /// <summary>
        /// Sends a single LoadingSheetId pair to the GetUnloadingStatement operation. Any exception
        /// passes through unchanged, and the result is null in local mode.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetUnloadingStatement<T>(int LoadingSheetId)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                // ConfigureAwait(false) lets the continuation run without returning to the
                // caller's synchronization context; nothing after the await here needs that
                // context.
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetUnloadingStatement", "LoadingSheetId=" + LoadingSheetId.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Uses the same single-parameter query as GetUnloadingStatement but targets the
        /// GetPrnLoadingSheet operation, with the same null result in local mode.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPrnLoadingSheet<T>(int LoadingSheetId)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPrnLoadingSheet", "LoadingSheetId=" + LoadingSheetId.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Targets GetPrnVanStatement with the one LoadingSheetId pair; the row type is chosen by
        /// the caller through T.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPrnVanStatement<T>(int LoadingSheetId)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPrnVanStatement", "LoadingSheetId=" + LoadingSheetId.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Sends six parameters in a fixed order, ending with GodownId. FrmDate and ToDate are
        /// inserted as given, so their text format must match what the service parses. Calling
        /// ToString on a null FrmDate or ToDate throws NullReferenceException before any request is
        /// made, and the rethrow hands it to the caller.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptStockReportGodownWise<T>(string FrmDate, string ToDate, int ItemId, int CatId, int GroupId, int GodownId)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptStockReportGodownWise", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString() + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString() + "&GodownId=" + GodownId.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }




        /// <summary>
        /// Uses the godown-wise query without GodownId, so ItemId 5, CatId 0 and GroupId 2 end the
        /// string with "&amp;ItemId=5&amp;CatId=0&amp;GroupId=2".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptStockReport<T>(string FrmDate, string ToDate, int ItemId, int CatId, int GroupId)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptStockReport", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString() + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Builds the same five-parameter query as GetRptStockReport and differs only in the
        /// operation name sent.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptStockReportBatchWise<T>(string FrmDate, string ToDate, int ItemId, int CatId, int GroupId)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptStockReportBatchWise", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString() + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }


        public Task<IAsyncEnumerable<T>> GetRptStockBatchWiseReport<T>(string FrmDate, string ToDate, int ItemId, int CatId, int GroupId)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                bool IsRemoteLogin = SftInfo.RemoteLogin != "FALSE";
            }
            catch (Exception)
            { throw; }
            return Task.FromResult(Temp);
        }




        /// <summary>
        /// Appends a fixed "&amp;UserId=1" after LedgerId, so this method cannot send any other
        /// user id.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptSupplierWiseClStockReport<T>(string FrmDate, string ToDate, int LedgerId)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptSupplierWiseClStockReport", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString() + "&LedgerId=" + LedgerId.ToString() + "&UserId=1", "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }




        /// <summary>
        /// The service answers with a JSON string rather than a typed sequence, and the helper
        /// turns it into a DataTable whose columns come from that JSON. ToDate is concatenated
        /// without ToString, so a null ToDate becomes an empty value instead of throwing. In local
        /// mode the result is a DataTable with no columns and no rows.
        /// </summary>
        public async Task<DataTable> GetRptMonthlySalesLedgerWiseSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlySalesLedgerWiseSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    // Conversion starts only after the whole string has arrived, and any exception
                    // the helper raises reaches the caller through the rethrow.
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }




        /// <summary>
        /// Shares the ToDate, ItemId, CatId and GroupId query of the monthly sales ledger report
        /// and changes only the operation name.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyPurchaseLedgerWiseSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlyPurchaseLedgerWiseSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Uses the same four-parameter query as the other monthly ledger reports; the table's
        /// columns depend entirely on the returned JSON.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyDebitNoteLedgerWiseSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlyDebitNoteLedgerWiseSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }


        /// <summary>
        /// Returns the credit note break-up as a DataTable; the local-mode result is empty rather
        /// than null, so callers can bind it without a null check.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyCreditNoteBreakUpSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlyCreditNoteBreakUpSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }

        /// <summary>
        /// Uses the same four-parameter query pattern as the monthly credit note break-up, sent to
        /// its own ledger-wise operation.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyCreditNoteLedgerWiseSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlyCreditNoteLedgerWiseSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Sends ItemId, CatId and GroupId as ints; for example 0, 3 and 0 yield
        /// "&amp;ItemId=0&amp;CatId=3&amp;GroupId=0" after the ToDate pair.
        /// </summary>
        public async Task<DataTable> GetRptMonthlySalesBreakUpSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlySalesBreakUpSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// A day-wise variant that takes exactly the same inputs as
        /// GetRptMonthlySalesBreakUpSummary, so only the operation name sets it apart.
        /// </summary>
        public async Task<DataTable> GetRptDayWiseMonthlySalesBreakUpSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptDayWiseMonthlySalesBreakUpSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Mirrors the day-wise sales method for purchases. Its exceptions are passed up unchanged
        /// and are not logged here.
        /// </summary>
        public async Task<DataTable> GetRptDayWiseMonthlyPurchaseBreakUpSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptDayWiseMonthlyPurchaseBreakUpSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Sends only FromDate and ToDate, concatenated without ToString, so a null value becomes
        /// an empty parameter rather than an exception.
        /// </summary>
        public async Task<DataTable> GetRptUserSalesStat<T>(string FromDate, string ToDate)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptUserSalesStat", "FromDate=" + FromDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }

        /// <summary>
        /// OpeningCash is a double formatted with the current culture, so under a culture using a
        /// comma decimal separator 1500.5 is sent as "1500,5"; the service must read it the same
        /// way. FromDate and ToDate use ToString and throw NullReferenceException when null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDailyCashSettlementStatement<T>(string FromDate, string ToDate, int UserId, double OpeningCash)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDailyCashSettlementStatement", "FromDate=" + FromDate.ToString() + "&ToDate=" + ToDate.ToString() + "&UserId=" + UserId.ToString() + "&OpeningCash=" + OpeningCash.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }





        /// <summary>
        /// Uses the four-parameter ToDate query and returns a DataTable; its operation name is
        /// GetRptDayWisePurchaseBreakUpSummary.
        /// </summary>
        public async Task<DataTable> GetRptDayWisePurchaseBreakUpSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptDayWisePurchaseBreakUpSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Sales counterpart of GetRptDayWisePurchaseBreakUpSummary, with an identical query layout
        /// and an identical empty-table result in local mode.
        /// </summary>
        public async Task<DataTable> GetRptDayWiseSalesBreakUpSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptDayWiseSalesBreakUpSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }





        /// <summary>
        /// Sends the ToDate, ItemId, CatId and GroupId query to GetRptMonthlyPurchaseBreakUpSummary
        /// and converts the JSON reply into a table.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyPurchaseBreakUpSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlyPurchaseBreakUpSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }




        /// <summary>
        /// Uses the same query layout as the monthly debit note ledger-wise report; only the
        /// operation name differs.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyDebitNoteBreakUpSummary<T>(string ToDate, int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlyDebitNoteBreakUpSummary", "ToDate=" + ToDate + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// SchemeId is a long, so values beyond int range pass through intact; for example,
        /// 5000000000 is sent as "SchemeId=5000000000".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSchemeDetForEdit<T>(long SchemeId)
        {
            IAsyncEnumerable<T> Temp = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Temp = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSchemeDetForEdit", "SchemeId=" + SchemeId.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception)
            { throw; }
            return Temp;
        }






        /// <summary>
        /// Sends no date at all, only ItemId, CatId and GroupId, so the period the figures cover is
        /// decided by the service.
        /// </summary>
        public async Task<DataTable> GetRptMonthlySalesBreakUp<T>(int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlySalesBreakUp", "ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }



        /// <summary>
        /// Purchase counterpart of GetRptMonthlySalesBreakUp, with the same dateless
        /// three-parameter query.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyPurchaseBreakUp<T>(int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlyPurchaseBreakUp", "ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }





        /// <summary>
        /// Completes the dateless break-up set for debit notes. Like the other table methods, it
        /// yields an empty DataTable in local mode and rethrows any failure.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyDebitNoteBreakUp<T>(int ItemId, int CatId, int GroupId)
        {
            DataTable Temp = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string JsonStr = await WebApiHandler.FetchService<string>("GetRptMonthlyDebitNoteBreakUp", "ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString(), "FetchData").ConfigureAwait(false);
                    Temp = Util.JSONToDataTableWithJSONNet(JsonStr);
                }
            }
            catch (Exception)
            { throw; }
            return Temp;
        }
    }
}
