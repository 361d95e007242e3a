/*
 * Wraps named server calls for business summaries, master summaries, per-ledger document
 * summaries, cart item and tax lists, cart reloads from earlier documents, report PDFs and
 * e-invoice data. Each method builds a query string from its arguments as key=value pairs joined
 * by '&', hands it with a call name and a group name to WebApiHandler, and returns that call's
 * result as it comes back. The methods read and write no fields, so no call here depends on an
 * earlier one. Errors reach the caller unchanged; only the four cart-reload methods log the
 * message before rethrowing.
 */
using TelmeVel.GeneralClasses;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;


namespace TelmeVel.DatabaseClasses
{
    #region CommonClasses
    public partial class FetchData
    {
        #region Online Business Summary
        /// <summary>
        /// Sends the date range as "FromDate=&lt;FromDate&gt;&amp;Todate=&lt;Todate&gt;", so
        /// FromDate "a" and Todate "b" give "FromDate=a&amp;Todate=b". The strings go in exactly as
        /// passed, with no parsing or format check here.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryReciept<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                // FromDate.ToString() on a null string throws NullReferenceException before any
                // request is made; the catch below rethrows it to the caller.
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryReciept", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so this catch passes every failure
                // through as if no try block were present.
                throw;
            }
            // Reached only when FetchService completed without throwing, so responseBody is always
            // assigned here.
            return responseBody;
        }

        /// <summary>
        /// Same date-range query shape as the receipt summary; only the call name
        /// "MobOnlineTrnSummarySalesOrder" differs, so the server side decides what the range
        /// selects.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummarySalesOrder<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummarySalesOrder", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Date-range query for the sales summary call; the key is spelled "Todate" with a
        /// lower-case d, and any rename changes the query text the server receives.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummarySales<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummarySales", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Date-range query for "MobOnlineTrnSummaryGoodsReceiptNote"; an empty FromDate still
        /// yields "FromDate=&amp;Todate=..." because nothing here rejects empty strings.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryGoodsReceiptNote<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryGoodsReceiptNote", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        /// <summary>
        /// Date-range query for the journal summary call, built and sent the same way as the other
        /// transaction summaries in this region.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryJournal<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryJournal", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Date-range query for the payment summary call; the awaited result is passed back without
        /// any filtering or counting.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryPayment<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryPayment", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Date-range query for the purchase summary call; a null Todate fails at Todate.ToString()
        /// before the request starts.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryPurchase<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryPurchase", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Date-range query for the purchase-order summary call, using the same "FetchData" group
        /// and false flag as its neighbours.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryPurchaseOrder<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryPurchaseOrder", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Date-range query for the stock-journal summary call; it differs from the others in this
        /// region only by the call name.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineTrnSummaryStockJournal<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineTrnSummaryStockJournal", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Takes no arguments, so an empty query string is sent and the server call alone decides
        /// what business summary comes back.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineBusinessSummaryReport<T>()
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                // ConfigureAwait(false) lets the method resume without the captured
                // synchronization context, so the return does not need to get back to a UI thread.
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineBusinessSummaryReport", "", "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion

        #region Online Master Summary
        /// <summary>
        /// Parameterless master-summary call; the empty query string means no customer filter is
        /// sent from this side.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineMasterSummaryCustomer<T>()
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineMasterSummaryCustomer", "", "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Parameterless call for the item master summary, built like the customer version with an
        /// empty query string.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineMasterSummaryItems<T>()
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineMasterSummaryItems", "", "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Parameterless call for the ledger master summary; the result type is chosen by the
        /// caller through T.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineMasterSummaryLedgers<T>()
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineMasterSummaryLedgers", "", "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Parameterless call for the supplier master summary, closing the master-summary group.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineMasterSummarySupplier<T>()
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineMasterSummarySupplier", "", "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        #endregion
        #region Online Purchase / Purchase Orders
        /// <summary>
        /// Sends "LedgerId=&lt;id&gt;"; for LedgerId 42 the query is "LedgerId=42". No check here
        /// rejects zero or negative ids, so they are sent as written, e.g. "LedgerId=0".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetSupplierWisePurchaseSummary<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                // The int is formatted with ToString() before concatenation, so the query carries
                // the decimal digits of LedgerId.
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetSupplierWisePurchaseSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query "LedgerId=&lt;id&gt;" for the supplier purchase-order summary; same
        /// shape as the purchase summary above.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetSupplierWisePurchaseOrderSummary<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetSupplierWisePurchaseOrderSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query for the supplier payment summary; the ledger id is the only filter this
        /// side supplies.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetSupplierWisePaymentSummary<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetSupplierWisePaymentSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion
        #region Purchase Cart
        /// <summary>
        /// Sends two ids as "PListId=&lt;p&gt;&amp;GodownId=&lt;g&gt;"; PListId 3 with GodownId 7
        /// gives "PListId=3&amp;GodownId=7". Argument order matters only for the text order of the
        /// keys.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetItemListPurchaseWithPrice<T>(int PListId, int GodownId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                // Both ids are formatted and joined in one expression, so the keys always appear
                // in the order PListId then GodownId.
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetItemListPurchaseWithPrice", "PListId=" + PListId.ToString() + "&GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query for the purchase cart's item details; the first of the purchase-cart
        /// calls that take only a ledger id.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemDETForPurchaseCart<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemDETForPurchaseCart", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query for the tax setup of the purchase cart, built with the same "LedgerId="
        /// key as the item-detail call so both can use one id.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemTaxConfigurationPurchaseCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemTaxConfigurationPurchaseCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query returning the current purchase cart lines, as typed by the caller's T.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPurchaseItemCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPurchaseItemCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Returns a plain string, not a sequence, and T is not used in the body, so callers must
        /// still supply a type argument. The query is "PurchaseId=&lt;id&gt;", e.g.
        /// "PurchaseId=15".
        /// </summary>
        public async Task<string> LoadPurchaseCartFromPreviousPurchase<T>(int PurchaseId)
        {
            string responseBody;
            try
            {
                // The result is requested as string, so FetchService's string response is returned
                // to the caller without further conversion.
                responseBody = await WebApiHandler.FetchService<string>("LoadPurchaseCartFromPreviousPurchase", "PurchaseId=" + PurchaseId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception ex)
            {
                // Logs the exception message with a "FullTypeName:MethodName" source tag before
                // rethrowing; inside an async method GetCurrentMethod may report the compiler-made
                // state machine method instead of this method's name.
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
            return responseBody;
        }

        #endregion
        #region Online CreditNote
        /// <summary>
        /// Per-ledger query for the customer credit-note summary; it is the only call in this
        /// region.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetCustomerWiseCreditNoteSummary<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetCustomerWiseCreditNoteSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion
        #region CreditNote Cart
        /// <summary>
        /// Per-ledger query returning the credit-note cart lines for that ledger.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCreditNoteItemCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCreditNoteItemCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query for the credit-note cart's tax setup, sharing the "LedgerId=" key with
        /// the cart list call.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemTaxConfigurationCreditNoteCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemTaxConfigurationCreditNoteCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Sends a ledger id and a date string as "LedgerId=&lt;id&gt;&amp;CurDate=&lt;date&gt;";
        /// LedgerId 5 with CurDate "d" gives "LedgerId=5&amp;CurDate=d".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCrItemListForCreditNoteItemCart<T>(int LedgerId, string CurDate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                // CurDate.ToString() on null throws before the request, and the rethrow hands that
                // NullReferenceException to the caller.
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCrItemListForCreditNoteItemCart", "LedgerId=" + LedgerId.ToString() + "&CurDate=" + CurDate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion
        #region Online DebitNote
        /// <summary>
        /// Per-ledger query for the supplier debit-note summary, built like the credit-note one.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetSupplierWiseDebitNoteSummary<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetSupplierWiseDebitNoteSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion
        #region DebitNote Cart
        /// <summary>
        /// Same two-key shape as the credit-note item list:
        /// "LedgerId=&lt;id&gt;&amp;CurDate=&lt;date&gt;", with the date string passed through
        /// unchanged.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDrItemListForDebitNoteItemCart<T>(int LedgerId, string CurDate)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDrItemListForDebitNoteItemCart", "LedgerId=" + LedgerId.ToString() + "&CurDate=" + CurDate.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query for the debit-note cart's tax setup.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemTaxConfigurationDebitNoteCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemTaxConfigurationDebitNoteCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query returning the debit-note cart lines.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDebitNoteItemCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDebitNoteItemCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion
        #region Online Goods Receipt Note
        /// <summary>
        /// Per-ledger query for the supplier goods-receipt summary.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetSupplierWiseGRNSummary<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetSupplierWiseGRNSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion
        #region GRN Cart
        /// <summary>
        /// Per-ledger query for item details shown in the goods-receipt cart.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemDetForGoodsReceiptCart<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemDetForGoodsReceiptCart", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query for the goods-receipt cart's tax setup.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemTaxConfigurationGoodsReceiptCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemTaxConfigurationGoodsReceiptCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query returning the goods-receipt cart lines.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetGoodsReceiptItemCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetGoodsReceiptItemCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// String-returning reload call with the key "GoodsReceiptId="; like the other reload
        /// methods, T is not used in the body.
        /// </summary>
        public async Task<string> LoadGRNCartFromPreviousGRN<T>(int GoodsReceiptId)
        {
            string responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<string>("LoadGRNCartFromPreviousGRN", "GoodsReceiptId=" + GoodsReceiptId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception ex)
            {
                // Writes the message and a "type:method" tag through Util.ErrLogger, then the bare
                // throw keeps the original exception for the caller.
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
            return responseBody;
        }
        #endregion
        #region Online  DeliveryNote
        /// <summary>
        /// Per-ledger query for the customer delivery-note summary.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobOnlineGetCustomerWiseDeliveryNoteSummary<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetCustomerWiseDeliveryNoteSummary", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion
        #region DeliveryNote Cart
        /// <summary>
        /// Sends "LedgerId=&lt;id&gt;&amp;GodownId=&lt;g&gt;"; LedgerId 9 with GodownId 2 gives
        /// "LedgerId=9&amp;GodownId=2", with both ids sent as given.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalableItemDetDeliveryNoteCart<T>(int LedgerId, int GodownId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalableItemDetDeliveryNoteCart", "LedgerId=" + LedgerId.ToString() + "&GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query for the delivery-note cart's tax setup.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemTaxConfigurationDeliveryNoteCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemTaxConfigurationDeliveryNoteCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query returning the delivery-note cart lines.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDeliveryNoteItemCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDeliveryNoteItemCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// String-returning reload call keyed by "DeliveryNoteId="; the string result goes back
        /// unchanged.
        /// </summary>
        public async Task<string> LoadDeliveryNoteCartFromPreviousDeliveryNote<T>(int DeliveryNoteId)
        {
            string responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<string>("LoadDeliveryNoteCartFromPreviousDeliveryNote", "DeliveryNoteId=" + DeliveryNoteId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception ex)
            {
                // Logging here runs only on failure and does not swallow the exception; the caller
                // still sees the same error.
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
            return responseBody;
        }
        #endregion
        #region Online PurchaseOrder
        /// <summary>
        /// Per-ledger query for item details in the purchase-order cart.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemDETForPurchaseOrderCart<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemDETForPurchaseOrderCart", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query for the purchase-order cart's tax setup.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemTaxConfigurationPurchaseOrderCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemTaxConfigurationPurchaseOrderCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Per-ledger query returning the purchase-order cart lines.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPurchaseOrderItemCartList<T>(int LedgerId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPurchaseOrderItemCartList", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// String-returning reload call keyed by "PurchaseOrderId=", the last of the four methods
        /// that log before rethrowing.
        /// </summary>
        public async Task<string> LoadPurchaseOrderCartFromPreviousPurchaseOrder<T>(int PurchaseOrderId)
        {
            string responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<string>("LoadPurchaseOrderCartFromPreviousPurchaseOrder", "PurchaseOrderId=" + PurchaseOrderId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception ex)
            {
                // Same logging as the other reload methods: message text plus the "type:method"
                // tag, then the original exception is rethrown.
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
            return responseBody;
        }
        #endregion

        #region Local Print

        #region Business Report Print
        /// <summary>
        /// Sends the whole Dat object through FetchService_File under the "PrintManagement" group
        /// instead of a query string, and returns the bytes that call yields.
        /// </summary>
        public async Task<byte[]> PrintStockReport_GetReportPdf(PrintStockReportProperties Dat)
        {
            byte[] responseBody;
            try
            {
                // The last argument is an empty string and the flag is false, the same values the
                // ledger-statement print passes.
                responseBody = await WebApiHandler.FetchService_File(Dat, "PrintStockReport_GetReportPdf", "PrintManagement", false, "").ConfigureAwait(false);
            }
            catch (Exception)
            {
                _ = new HUtil();
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Same request shape as the stock report print, but it takes a
        /// PrintLedgerStatementProperties object and uses its own call name.
        /// </summary>
        public async Task<byte[]> PrintLedgerStatement_GetReportPdf(PrintLedgerStatementProperties Dat)
        {
            byte[] responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService_File(Dat, "PrintLedgerStatement_GetReportPdf", "PrintManagement", false, "").ConfigureAwait(false);
            }
            catch (Exception)
            {
                _ = new HUtil();
                throw;
            }
            return responseBody;
        }

        #endregion
        #region StockJournal Cart
        /// <summary>
        /// Sends four ids joined as
        /// "SourceGodownId=&lt;s&gt;&amp;DestinationGodownId=&lt;d&gt;&amp;LedgerId=&lt;l&gt;&amp;PriceListId=&lt;p&gt;";
        /// 1, 2, 3, 4 give
        /// "SourceGodownId=1&amp;DestinationGodownId=2&amp;LedgerId=3&amp;PriceListId=4".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalableItemDETStockJournalCart<T>(int SourceGodownId, int DestinationGodownId, int LedgerId, int PriceListId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                // Nothing here stops source and destination godown ids from being equal; both are
                // sent as given.
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalableItemDETStockJournalCart", "SourceGodownId=" + SourceGodownId.ToString() + "&DestinationGodownId=" + DestinationGodownId.ToString() + "&LedgerId=" + LedgerId.ToString() + "&PriceListId=" + PriceListId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion
        #region EInvoice
        /// <summary>
        /// The sales id goes out under the key "Id", not "SalesID", so the query for 12 is "Id=12".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> EInvoiceGetSalesInvoiceHeader<T>(int SalesID)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                // The awaited result is returned as is, typed by the caller's T.
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("EInvoiceGetSalesInvoiceHeader", "Id=" + SalesID.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Takes the line detail as a string and turns it into a DataTable through
        /// Util.JSONToDataTableWithJSONNet, so unlike its neighbours it returns a table and is not
        /// generic.
        /// </summary>
        public async Task<System.Data.DataTable> EInvoiceGetSalesLineDetail(int SalesID)
        {
            System.Data.DataTable responseBody;
            try
            {
                // The conversion runs only after the awaited string arrives; an exception from
                // either the request or the conversion is rethrown unchanged.
                responseBody = Util.JSONToDataTableWithJSONNet(await WebApiHandler.FetchService<string>("EInvoiceGetSalesLineDetail", "Id=" + SalesID.ToString(), "FetchData", false).ConfigureAwait(false));
            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }

        /// <summary>
        /// Uses the same "Id=" key as the sales header call, here carrying the credit-note id, e.g.
        /// "Id=8".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> EInvoiceGetCreditNoteHeader<T>(int CreditId)
        {
            IAsyncEnumerable<T> responseBody;
            try
            {
                responseBody = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("EInvoiceGetCreditNoteHeader", "Id=" + CreditId.ToString(), "FetchData", false).ConfigureAwait(false);

            }
            catch (Exception)
            {
                throw;
            }
            return responseBody;
        }
        #endregion
        #endregion
    }
    #endregion
}
