/*
 * Passes dashboard, report, tax-configuration, cart, print and stock-transfer requests to a remote
 * service through WebApiHandler, with one public method for each server operation. Each method
 * builds a query string of name=value pairs joined by "&". It then calls
 * WebApiHandler.FetchService with the operation name, that string, the literal "FetchData" and
 * false, and returns the result typed as the caller asks. The methods keep no state of their own,
 * so they can be called in any order and each call stands alone. Errors go back to the caller:
 * most catch blocks rethrow unchanged, while the four cart-loading methods first report through
 * Util.ErrLogger. For the generic methods, the caller's T must match the rows the service returns
 * for that operation.
 */
using TelmeVel;
using TelmeVel.GeneralClasses;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardRptCollection<T>(string FromDate, string Todate)
        {
            // A catch that only does "throw;" keeps the original exception object and stack trace,
            // so callers see whatever FetchService raised, unchanged. Most methods below repeat
            // this pattern, so a failure in any one of them reaches the caller in the same way.
            try
            {
                // The dates are inserted exactly as given, with no parsing, validation or escaping
                // here, so callers must pass them already in the form the service expects. A null
                // date throws NullReferenceException at ToString before any request is made.
                // ConfigureAwait(false) lets the code after the await run without going back to
                // the caller's synchronization context.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardRptCollection", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineRptOutStanding<T>(string FromDate, string Todate,int SalesManId)
        {
            try
            {
                // The pairs always appear in the order FromDate, Todate, SalesManId. For example,
                // SalesManId 7 makes the query end in "&SalesManId=7", and the int is formatted
                // with its own ToString.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineRptOutStanding", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString() + "&SalesManId=" + SalesManId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardRptOutStanding<T>(string FromDate, string Todate)
        {
            try
            {
                // Same date-range query as the collection dashboard call above, sent under a
                // different operation name, with no salesman filter.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardRptOutStanding", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineRptSales<T>(string FromDate, string Todate, int SalesManId)
        {
            try
            {
                // Per-salesman sales report, which builds its query exactly like
                // MobOnlineRptOutStanding: the dates first, then SalesManId.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineRptSales", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString() + "&SalesManId=" + SalesManId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardRptSales<T>(string FromDate, string Todate)
        {
            try
            {
                // Dashboard-wide sales for the date range, with no salesman pair in the query.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardRptSales", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardRoutwiseSalesCollectionAnalysis<T>(string FromDate, string Todate)
        {
            try
            {
                // Date range only. The operation name is passed exactly as written, so it must
                // match the name the server expects, letter for letter.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardRoutwiseSalesCollectionAnalysis", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardRoutwiseSupplyAnalysis<T>(string FromDate, string Todate)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardRoutwiseSupplyAnalysis", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardItemStockVsSalesAnalysis<T>(string FromDate, string Todate)
        {
            try
            {
                // Only FromDate and Todate are sent; any filtering by item is left to the service
                // or the caller.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardItemStockVsSalesAnalysis", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardBillWiseProfit<T>(string FromDate, string Todate)
        {
            try
            {
                // Bill-wise profit list for the date range.
                // MobOnlineCEODashBoardBillWiseProfitItemSummary below takes a single sales id
                // instead.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardBillWiseProfit", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardBillWiseProfitItemSummary<T>(int SalesId)
        {
            try
            {
                // Keyed by one sales bill rather than a date range; for example, SalesId 42
                // produces the query "SalesId=42".
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardBillWiseProfitItemSummary", "SalesId=" + SalesId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardItemWiseProfitBillSummary<T>(string FromDate, string Todate, int ItemId)
        {
            try
            {
                // ItemId is appended as the third pair, after the dates. For example, ItemId 15
                // adds "&ItemId=15".
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardItemWiseProfitBillSummary", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString() + "&ItemId=" + ItemId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardItemWiseProfit<T>(string FromDate, string Todate)
        {
            try
            {
                // Item-wise profit for the date range. The per-item bill breakdown comes from the
                // method just above.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardItemWiseProfit", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }


        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineDashBoardSummaryInfo<T>(int SalesManId)
        {
            try
            {
                // The query is the single pair SalesManId=value, with no dates, so the date window
                // is whatever the service applies for this operation.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineDashBoardSummaryInfo", "SalesManId=" + SalesManId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineDashBoardOverdueBills<T>(int SalesManId)
        {
            try
            {
                // Overdue bills for one salesman, with the same single-pair query as the summary
                // call above.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineDashBoardOverdueBills", "SalesManId=" + SalesManId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardOverdueBills<T>()
        {
            try
            {
                // This operation takes no parameters, so an empty string is passed as the query
                // rather than null.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardOverdueBills", "", "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineDashBoardNonBilledCounters<T>(int SalesManId)
        {
            try
            {
                // Salesman-filtered counterpart of the parameterless CEO call that follows.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineDashBoardNonBilledCounters", "SalesManId=" + SalesManId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardNonBilledCounters<T>()
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardNonBilledCounters", "", "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardCustomerPerformance<T>()
        {
            try
            {
                // No parameters; like the other CEO calls without arguments, it passes an empty
                // query string.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardCustomerPerformance", "", "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return one result
        public async Task<IAsyncEnumerable<GetDebitNoteItemTaxConfDataType>> GetDebitNoteItemTaxConfData(int DebitNoteId)
        {
            // Res starts as null, but every path either assigns it from FetchService or rethrows,
            // so this initial null is never what the method itself returns.
            IAsyncEnumerable<GetDebitNoteItemTaxConfDataType> Res = null;
            try
            {
                // The element type here is fixed to GetDebitNoteItemTaxConfDataType rather than a
                // caller-supplied T, so callers cannot choose the row shape.
                Res = await WebApiHandler.FetchService<IAsyncEnumerable<GetDebitNoteItemTaxConfDataType>>("GetDebitNoteItemTaxConfData", "DebitNoteId=" + DebitNoteId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
            // Reached only when the awaited call completed without an exception.
            return Res;
        }
        //should return one result
        public async Task<IAsyncEnumerable<GetCreditNoteItemTaxConfDataType>> GetCreditNoteItemTaxConfData(int CreditNoteId)
        {
            IAsyncEnumerable<GetCreditNoteItemTaxConfDataType> Res = null;
            try
            {
                Res = await WebApiHandler.FetchService<IAsyncEnumerable<GetCreditNoteItemTaxConfDataType>>("GetCreditNoteItemTaxConfData", "CreditNoteId=" + CreditNoteId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
            return Res;
        }
        //should return one result
        public async Task<IAsyncEnumerable<GetGoodsReceiptItemTaxConfDataType>> GetGoodsReceiptItemTaxConfData(int GoodsReceiptId)
        {
            // No initializer is needed. The catch always ends in throw, so the language's
            // definite-assignment rules know the return can only be reached after the assignment
            // has run.
            IAsyncEnumerable<GetGoodsReceiptItemTaxConfDataType> Res;
            try
            {
                // Keyed by GoodsReceiptId; for example, 9 gives the query "GoodsReceiptId=9".
                Res = await WebApiHandler.FetchService<IAsyncEnumerable<GetGoodsReceiptItemTaxConfDataType>>("GetGoodsReceiptItemTaxConfData", "GoodsReceiptId=" + GoodsReceiptId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
            return Res;
        }
        //should return one result
        public async Task<IAsyncEnumerable<GetDeliveryNoteItemTaxConfDataType>> GetDeliveryNoteItemTaxConfData(int DeliveryNoteId)
        {
            IAsyncEnumerable<GetDeliveryNoteItemTaxConfDataType> Res = null;
            try
            {
                // Same fixed-type lookup as the debit and credit note versions, keyed by
                // DeliveryNoteId.
                Res = await WebApiHandler.FetchService<IAsyncEnumerable<GetDeliveryNoteItemTaxConfDataType>>("GetDeliveryNoteItemTaxConfData", "DeliveryNoteId=" + DeliveryNoteId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
            return Res;
        }
      
        //should return one result
        public async Task<IAsyncEnumerable<GetPurchaseOrderItemTaxConfDataType>> GetPurchaseOrderItemTaxConfData(int PurchaseId)
        {
            IAsyncEnumerable<GetPurchaseOrderItemTaxConfDataType> Res;
            try
            {
                // The parameter is named PurchaseId but goes to the purchase-order operation. The
                // next method sends the same pair name to the purchase operation.
                Res = await WebApiHandler.FetchService<IAsyncEnumerable<GetPurchaseOrderItemTaxConfDataType>>("GetPurchaseOrderItemTaxConfData", "PurchaseId=" + PurchaseId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
            return Res;
        }

        //should return one result
        public async Task<IAsyncEnumerable<GetPurchaseItemTaxConfDataType>> GetPurchaseItemTaxConfData(int PurchaseId)
        {
            IAsyncEnumerable<GetPurchaseItemTaxConfDataType> Res;
            try
            {
                // Same query key as the purchase-order lookup above; only the operation name and
                // the result type differ.
                Res = await WebApiHandler.FetchService<IAsyncEnumerable<GetPurchaseItemTaxConfDataType>>("GetPurchaseItemTaxConfData", "PurchaseId=" + PurchaseId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
            return Res;
        }
        //should return one result
        public async Task<IAsyncEnumerable<GetSalesOrderItemTaxConfDataType>> GetSalesOrderItemTaxConfData(int SalesOrderId)
        {
            IAsyncEnumerable<GetSalesOrderItemTaxConfDataType> Res = null;
            try
            {
                // Keyed by SalesOrderId and typed to GetSalesOrderItemTaxConfDataType.
                Res = await WebApiHandler.FetchService<IAsyncEnumerable<GetSalesOrderItemTaxConfDataType>>("GetSalesOrderItemTaxConfData", "SalesOrderId=" + SalesOrderId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
            return Res;
        }

        /// <summary>
        /// Follows the fixed-type tax-configuration pattern above, keyed by SalesId, with Res left
        /// unassigned until the call succeeds.
        /// </summary>
        public async Task<IAsyncEnumerable<GetSalesItemTaxConfDataType>> GetSalesItemTaxConfData(int SalesId)
        {
            IAsyncEnumerable<GetSalesItemTaxConfDataType> Res;
            try
            {
                Res = await WebApiHandler.FetchService<IAsyncEnumerable<GetSalesItemTaxConfDataType>>("GetSalesItemTaxConfData", "SalesId=" + SalesId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
            return Res;
        }
        /// <summary>
        /// The operation sent is "GetSalesOrderItemCartList", not the method's own name. Search for
        /// that string when matching this method to server logs or endpoints.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalesOrderItemCartIAsyncEnumerable<T>(int LedgerId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalesOrderItemCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        /// <summary>
        /// All three ids are sent in a fixed order. For example, PListId 3, LedgerId 12 and
        /// GodownId 5 give "PListId=3&amp;LedgerId=12&amp;GodownId=5".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalableItemDETOrderCart<T>(int PListId, int LedgerId, int GodownId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalableItemDETOrderCart", "PListId=" + PListId.ToString() + "&LedgerId=" + LedgerId.ToString() + "&GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        /// <summary>
        /// Order-cart tax configuration for one ledger. The bill-cart version further down uses the
        /// same LedgerId key with a different operation name.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemTaxConfigurationOrderCartList<T>(int LedgerId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemTaxConfigurationOrderCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        public async Task<IAsyncEnumerable<T>> GetSalableItemDETBillCart<T>(int PListId, int LedgerId, int GodownId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalableItemDETBillCart", "LedgerId=" + LedgerId.ToString() + "&GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        /// <summary>
        /// Bill-cart counterpart of GetItemTaxConfigurationOrderCartList, with the same single
        /// LedgerId pair.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemTaxConfigurationBillCartList<T>(int LedgerId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemTaxConfigurationBillCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        /// <summary>
        /// The customer-wise summaries here and in the next two methods all take only LedgerId;
        /// they differ only in the operation name.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetCustomerWiseBillSummary<T>(int LedgerId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetCustomerWiseBillSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        /// <summary>
        /// Receipts summary for one ledger, built the same way as the bill summary above.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetCustomerWiseReceiptsSummary<T>(int LedgerId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetCustomerWiseReceiptsSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }

        /// <summary>
        /// Order summary for one ledger; the query is again just LedgerId=value.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetCustomerWiseOrderSummary<T>(int LedgerId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetCustomerWiseOrderSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }


        /// <summary>
        /// Returns the service's response as a plain string rather than a sequence of rows. T is
        /// not used in the signature or the body, so callers must still name it explicitly, because
        /// it cannot be inferred from the arguments. On failure, the message is sent to
        /// Util.ErrLogger with the instance's runtime type name joined to the method name by ":"
        /// and true, and then the exception is rethrown, so it is both logged and propagated.
        /// </summary>
        public async Task<string> LoadOrderCartFromPreviousOrder<T>(int SalesOrderId)
        {
            try
            {
                return await WebApiHandler.FetchService<string>("LoadOrderCartFromPreviousOrder", "SalesOrderId=" + SalesOrderId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex) { Util.ErrLogger(ex.Message.ToString(),GetType().FullName.ToString()+":"+MethodBase.GetCurrentMethod().Name,true); throw; };
        }

        /// <summary>
        /// Same string result, logging and rethrow as LoadOrderCartFromPreviousOrder, but keyed by
        /// LedgerId instead of a previous order id.
        /// </summary>
        public async Task<string> LoadOrderCartAutoGenerate<T>(int LedgerId)
        {
            try
            {
                return await WebApiHandler.FetchService<string>("LoadOrderCartAutoGenerate", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex) { Util.ErrLogger(ex.Message.ToString(),GetType().FullName.ToString()+":"+MethodBase.GetCurrentMethod().Name,true); throw; };
        }

        /// <summary>
        /// Bill-cart counterpart of LoadOrderCartFromPreviousOrder, keyed by a previous SalesId,
        /// with the same log-then-rethrow handling.
        /// </summary>
        public async Task<string> LoadBillCartFromPreviousBill<T>(int SalesId)
        {
            try
            {
                return await WebApiHandler.FetchService<string>("LoadBillCartFromPreviousBill", "SalesId=" + SalesId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex) { Util.ErrLogger(ex.Message.ToString(),GetType().FullName.ToString()+":"+MethodBase.GetCurrentMethod().Name,true); throw; };
        }
        /// <summary>
        /// Bill-cart counterpart of LoadOrderCartAutoGenerate; again T must be given explicitly
        /// even though nothing uses it.
        /// </summary>
        public async Task<string> LoadBillCartAutoGenerate<T>(int LedgerId)
        {
            try
            {
                return await WebApiHandler.FetchService<string>("LoadBillCartAutoGenerate", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex) { Util.ErrLogger(ex.Message.ToString(),GetType().FullName.ToString()+":"+MethodBase.GetCurrentMethod().Name,true); throw; };
        }

        
        /// <summary>
        /// Unlike the other methods, this one builds no query string. It passes the whole Dat
        /// object to FetchService_File, along with the operation name, "FetchData", false and an
        /// empty final string.
        /// </summary>
        public async Task<Byte[]> PrintManager_GetTransactionPDF(GetTransactionPrintPDFType Dat)
        {
            Byte[] ABC;
            try
            {
                 // The bytes returned by FetchService_File are handed back unchanged; nothing here
                 // checks their length or content.
                 ABC = await WebApiHandler.FetchService_File(Dat, "PrintManager_GetTransactionPDF", "FetchData", false, "").ConfigureAwait(false);
                return ABC;
            }
            catch (Exception) { new HUtil();throw; };
        }

        /// <summary>
        /// Outgoing stock transfers for one godown; the query is the single pair GodownId=value.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetStockTransferOutList<T>(int GodownId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetStockTransferOutList", "GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }

        /// <summary>
        /// Incoming counterpart of the outgoing transfer list, with the same GodownId key.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetStockTransferInList<T>(int GodownId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetStockTransferInList", "GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }

        /// <summary>
        /// Godown-wise payments summary; the receipts version below has the same shape.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetGodownWisePaymentsSummary<T>(int GodownId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetGodownWisePaymentsSummary", "GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        /// <summary>
        /// Same single GodownId pair as the payments summary, sent to the receipts operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetGodownWiseReceiptsSummary<T>(int GodownId)
        {
            try
            {
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetGodownWiseReceiptsSummary", "GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }

        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryCreditNote<T>(string FromDate, string Todate)
        {
            try
            {
                // Transaction summaries for credit notes, debit notes and delivery notes share one
                // date-range query and differ only in the operation name.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryCreditNote", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryDebitNote<T>(string FromDate, string Todate)
        {
            try
            {
                // Debit-note summary for the date range, built exactly like the credit-note one.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryDebitNote", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }
        //should return multiple result
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryDeliveryNote<T>(string FromDate, string Todate)
        {
            try
            {
                // Delivery-note summary; as in the other date-range calls, the dates must be
                // non-null and already formatted for the service.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryDeliveryNote", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception) { throw; };
        }

    }
}
