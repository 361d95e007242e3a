/*
 * Wraps named web-service calls that return voucher history summaries, pending orders, item lists,
 * user rights, voucher numbers and print data, each gated on the SftInfo.RemoteLogin flag. Most
 * methods share one shape: they start with a null result, and only when RemoteLogin differs from
 * the exact string "FALSE" do they await WebApiHandler.FetchService with an endpoint name and an
 * optional query string built from their arguments; otherwise the null, or an empty DataSet for
 * the print methods, goes back to the caller. The GetPrn methods block on the fetch with .Result
 * and turn a typed print object into a DataSet through GetAsDataSet. A few methods never contact
 * the service and return a null, an empty DataSet or a one-row placeholder table. Exceptions are
 * rethrown unchanged, and only GetCustomerBillWiseRef logs before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Reflection;
using TelmeVel.GeneralClasses;
using CyveZo;
using System.Threading.Tasks;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        /// <summary>
        /// Returns the collection deserialized from the "GetCompConfig" endpoint, sent with no
        /// query string. When RemoteLogin is exactly "FALSE", the task completes with null rather
        /// than an empty sequence, so callers must test for null before enumerating.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCompConfig<T>()
        {
            IAsyncEnumerable<T> CompConfigAsynCol = null;
            try
            {
                // The comparison is ordinal and case-sensitive, so "false", "False", an empty
                // string or a null flag all count as remote and trigger the call.
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ConfigureAwait(false) lets the continuation run off the caller's
                    // synchronization context. Nothing after the await touches caller state; the
                    // method only hands back the value.
                    CompConfigAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCompConfig").ConfigureAwait(false);
                }
                return CompConfigAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The query string is "UserId=" followed by the decimal id, so user 5 sends "UserId=5" to
        /// "GetUserSplRights". The null-on-local-login rule is the same as in GetCompConfig.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetUserSplRights<T>(int UserId)
        {
            IAsyncEnumerable<T> UserSplRightsAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    UserSplRightsAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetUserSplRights", "UserId=" + UserId.ToString()).ConfigureAwait(false);
                }
                return UserSplRightsAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// ItemId goes out as "ItemId=&lt;n&gt;" to "GetItemOpeningStock". The method returns null
        /// on local login, and failures from FetchService propagate unchanged.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemOpeningStock<T>(int ItemId)
        {
            IAsyncEnumerable<T> GetItemOpeningStockAscynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GetItemOpeningStockAscynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemOpeningStock", "ItemId=" + ItemId.ToString()).ConfigureAwait(false);
                }
                return GetItemOpeningStockAscynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This method never calls the service. The returned task is already complete and always
        /// carries null, whatever RemoteLogin holds.
        /// </summary>
        public Task<IAsyncEnumerable<T>> GetNewItemOpenigStock<T>()
        {
            IAsyncEnumerable<T> GetItemOpeningStockAscynCol = null;
            return Task.FromResult(GetItemOpeningStockAscynCol);
        }




        /// <summary>
        /// Builds a one-row DataTable shaped like GetEmptyRefRecordType and returns it as a
        /// completed task, with no remote call. In that row every numeric field is zero, Series is
        /// empty and IsAdjusted is true.
        /// </summary>
        public Task<DataTable> GetEmptyRefRecord()
        {
            DataTable GetEmptyRefRecordDt = new();
            try
            {
                List<GetEmptyRefRecordType> GetEmptyRef = new();
                // BillDate is today's date formatted with the current culture's short date
                // pattern, so its text differs between machine locales. The Convert calls on
                // literal zeros just give 0 of each field's declared type.
                var ListGetEmptyRefRecordType = new GetEmptyRefRecordType { Series = "", Vno = 0, FinYear = 0, BillDate = DateTime.Now.ToShortDateString(), Balance = Convert.ToDecimal(0), Trn = Convert.ToInt32(0), LedgId = Convert.ToInt32(0), ReferenceID = Convert.ToInt32(0), AdjAmt = Convert.ToDecimal(0), BalAmt = Convert.ToDecimal(0), IsAdjusted = true };
                GetEmptyRef.Add(ListGetEmptyRefRecordType);
                // Util.ToDataTable turns the one-element list into a table, replacing the empty
                // table created at the top of the method.
                GetEmptyRefRecordDt = Util.ToDataTable(GetEmptyRef);
                return Task.FromResult(GetEmptyRefRecordDt);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// ScreenName.ToString() throws NullReferenceException for a null name. This happens only
        /// on the remote path, because the call sits inside the RemoteLogin check; on local login a
        /// null name simply returns null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> ScreenAccountHeads<T>(string ScreenName)
        {
            IAsyncEnumerable<T> ScreenAccountHeadsAscynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    ScreenAccountHeadsAscynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("ScreenAccountHeads", "ScreenName=" + ScreenName.ToString()).ConfigureAwait(false);
                }
                return ScreenAccountHeadsAscynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The endpoint is "PurchaseWindowItemList", which differs from the method name; no
        /// parameters are sent.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> PurchaseWindowItemIAsyncEnumerable<T>()
        {
            IAsyncEnumerable<T> PurchaseWindowItemAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    PurchaseWindowItemAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("PurchaseWindowItemList").ConfigureAwait(false);
                }
                return PurchaseWindowItemAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This is a parameterless request to "ItemListWithBarCode"; local login yields null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> ItemListWithBarCode<T>()
        {
            IAsyncEnumerable<T> ItemListWithBarCodeAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    ItemListWithBarCodeAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("ItemListWithBarCode").ConfigureAwait(false);
                }
                return ItemListWithBarCodeAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The query is "LedgerId=&lt;n&gt;&amp;CurDate=&lt;text&gt;", so LedgerId 12 sends
        /// "LedgerId=12&amp;CurDate=" followed by the string. CurDate is passed through as given,
        /// so its format must be one the endpoint accepts, and a null CurDate throws before any
        /// request.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> CreditNoteWindowItemIAsyncEnumerable<T>(int LedgerId, string CurDate)
        {
            IAsyncEnumerable<T> CreditNoteWindowItemAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    CreditNoteWindowItemAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("CreditNoteWindowItemList", "LedgerId=" + LedgerId.ToString() + "&CurDate=" + CurDate.ToString()).ConfigureAwait(false);
                }
                return CreditNoteWindowItemAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// TrnId is inserted between LedgerId and CurDate. For example, LedgerId 12 and TrnId 7
        /// send "LedgerId=12&amp;TrnId=7&amp;CurDate=..." to "CreditNoteWindowItemInvoiceWiseList".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> CreditNoteWindowItemInvoiceWiseIAsyncEnumerable<T>(int LedgerId, int TrnId, string CurDate)
        {
            IAsyncEnumerable<T> CreditNoteWindowItemInvoiceWiseAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    CreditNoteWindowItemInvoiceWiseAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("CreditNoteWindowItemInvoiceWiseList", "LedgerId=" + LedgerId.ToString() + "&TrnId=" + TrnId.ToString() + "&CurDate=" + CurDate.ToString()).ConfigureAwait(false);
                }
                return CreditNoteWindowItemInvoiceWiseAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This uses the same LedgerId and TrnId pair as the invoice-wise credit note list but
        /// sends no date, so the query for 12 and 7 is "LedgerId=12&amp;TrnId=7".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> CrItemListInvoiceWisePreviousYr<T>(int LedgerId, int TrnId)
        {
            IAsyncEnumerable<T> CrItemListInvoiceWisePreviousYrAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    CrItemListInvoiceWisePreviousYrAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("CrItemListInvoiceWisePreviousYr", "LedgerId=" + LedgerId.ToString() + "&TrnId=" + TrnId.ToString()).ConfigureAwait(false);
                }
                return CrItemListInvoiceWisePreviousYrAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// TrnId goes out under the parameter name PurchaseId, and the endpoint has a Get prefix.
        /// LedgerId 12 and TrnId 7 send "LedgerId=12&amp;PurchaseId=7" to
        /// "GetDrItemListInvoiceWisePreviousYr".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> DrItemListInvoiceWisePreviousYr<T>(int LedgerId, int TrnId)
        {
            IAsyncEnumerable<T> DrItemListInvoiceWisePreviousYrAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    DrItemListInvoiceWisePreviousYrAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDrItemListInvoiceWisePreviousYr", "LedgerId=" + LedgerId.ToString() + "&PurchaseId=" + TrnId.ToString()).ConfigureAwait(false);
                }
                return DrItemListInvoiceWisePreviousYrAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This is the debit-side counterpart of CreditNoteWindowItemInvoiceWiseIAsyncEnumerable,
        /// with the same three parameters in the same order and the same query layout.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> DebitNoteWindowItemInvoiceWiseIAsyncEnumerable<T>(int LedgerId, int TrnId, string CurDate)
        {
            IAsyncEnumerable<T> DebitNoteWindowItemInvoiceWiseAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    DebitNoteWindowItemInvoiceWiseAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("DebitNoteWindowItemInvoiceWiseList", "LedgerId=" + LedgerId.ToString() + "&TrnId=" + TrnId.ToString() + "&CurDate=" + CurDate.ToString()).ConfigureAwait(false);
                }
                return DebitNoteWindowItemInvoiceWiseAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// It calls "DebitNoteWindowItemInvoiceWiseList" with only LedgerId and CurDate, so the
        /// query carries no TrnId; LedgerId 12 yields "LedgerId=12&amp;CurDate=...".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> DebitNoteWindowItemIAsyncEnumerable<T>(int LedgerId, string CurDate)
        {
            IAsyncEnumerable<T> DebitNoteWindowItemAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    DebitNoteWindowItemAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("DebitNoteWindowItemInvoiceWiseList", "LedgerId=" + LedgerId.ToString() + "&CurDate=" + CurDate.ToString()).ConfigureAwait(false);
                }
                return DebitNoteWindowItemAsynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// DelManId and CurDate form "DelManId=&lt;n&gt;&amp;CurDate=&lt;text&gt;". A null CurDate
        /// throws on the remote path before anything is sent.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDelManWiseBillDet<T>(int DelManId, string CurDate)
        {
            IAsyncEnumerable<T> GetDelManWiseBillDetAsynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GetDelManWiseBillDetAsynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDelManWiseBillDet", "DelManId=" + DelManId.ToString() + "&CurDate=" + CurDate.ToString()).ConfigureAwait(false);
                }
                return GetDelManWiseBillDetAsynCol;
            }
            catch (Exception) { throw; }
        }


        /// <summary>
        /// SalesId is a long, so ids beyond the int range are sent in full as "SalesId=&lt;n&gt;"
        /// to "GetBillWiseLoadingQty".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetBillWiseLoadingQty<T>(long SalesId)
        {
            IAsyncEnumerable<T> GetBillWiseLoadingQtyCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GetBillWiseLoadingQtyCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetBillWiseLoadingQty", "SalesId=" + SalesId.ToString()).ConfigureAwait(false);
                }
                return GetBillWiseLoadingQtyCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This counterpart of GetBillWiseLoadingQty is keyed by a long CrnId and sends
        /// "CrnId=&lt;n&gt;" to "GetCRWiseLoadingQty".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCRWiseLoadingQty<T>(long CrnId)
        {
            IAsyncEnumerable<T> GetCRWiseLoadingQtyCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GetCRWiseLoadingQtyCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCRWiseLoadingQty", "CrnId=" + CrnId.ToString()).ConfigureAwait(false);
                }
                return GetCRWiseLoadingQtyCol;
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// PurchaseHistorySummary through DeliveryNoteHistorySummary each call an endpoint named
        /// exactly like the method, send no query string, and return null on local login.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> PurchaseHistorySummary<T>()
        {
            IAsyncEnumerable<T> GetPurchaseHisSumAscynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GetPurchaseHisSumAscynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("PurchaseHistorySummary").ConfigureAwait(false);
                }
                return GetPurchaseHisSumAscynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The endpoint string "GoodsReceiptHistorySummary" is matched by the server, so renaming
        /// the method must not change the literal.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GoodsReceiptHistorySummary<T>()
        {
            IAsyncEnumerable<T> GoodsReceiptHistorySummaryAscynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GoodsReceiptHistorySummaryAscynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GoodsReceiptHistorySummary").ConfigureAwait(false);
                }
                return GoodsReceiptHistorySummaryAscynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Any filtering of the returned sales summaries has to happen on the returned sequence,
        /// because no arguments are sent.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> SalesHistorySummary<T>()
        {
            IAsyncEnumerable<T> SalesHistorySummaryAscynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    SalesHistorySummaryAscynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("SalesHistorySummary").ConfigureAwait(false);
                }
                return SalesHistorySummaryAscynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The delivery note summary follows the same flag check and null default as the other
        /// summaries.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> DeliveryNoteHistorySummary<T>()
        {
            IAsyncEnumerable<T> DeliveryNoteHistorySummaryAscynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    DeliveryNoteHistorySummaryAscynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("DeliveryNoteHistorySummary").ConfigureAwait(false);
                }
                return DeliveryNoteHistorySummaryAscynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// No filter arguments are sent, so the set of stock adjustment vouchers is decided
        /// entirely by the "SearchPhysicalStkAdjVoucher" endpoint.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> SearchPhysicalStkAdjVoucher<T>()
        {
            IAsyncEnumerable<T> SearchPhysicalStkAdjVoucherAscynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    SearchPhysicalStkAdjVoucherAscynCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("SearchPhysicalStkAdjVoucher").ConfigureAwait(false);
                }
                return SearchPhysicalStkAdjVoucherAscynCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// It sends "LedgerId=&lt;n&gt;" to "TransactionHistory", so ledger 12 gives "LedgerId=12".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> TransactionHistory<T>(int LedgerId)
        {
            IAsyncEnumerable<T> TransactionHistoryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TransactionHistoryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("TransactionHistory", "LedgerId=" + LedgerId.ToString()).ConfigureAwait(false);
                }
                return TransactionHistoryCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This is the only method here that logs. On any exception it passes the message and a
        /// "TypeFullName:MethodName" source label to Util.ErrLogger, with true as the third
        /// argument, before rethrowing.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCustomerBillWiseRef<T>(int LedgerId)
        {
            IAsyncEnumerable<T> GetCustomerBillWiseRefCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GetCustomerBillWiseRefCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCustomerBillWiseRef", "LedgerId=" + LedgerId.ToString()).ConfigureAwait(false);
                }
                return GetCustomerBillWiseRefCol;
            }
            catch (Exception ex)
            {
                // GetType() returns the runtime type, so a derived class would be named in the log
                // instead of FetchData.
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + MethodInfo.GetCurrentMethod().Name, true);

                // A bare throw keeps the original exception and its stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// It sends "LedgerId=&lt;n&gt;" to "GetSupplierWisePurchOrdList". The local variable's
        /// name matches the one in GetCustomerBillWiseRef, but here it holds the supplier purchase
        /// order list.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSupplierWisePurchOrdIAsyncEnumerable<T>(int LedgerId)
        {
            IAsyncEnumerable<T> GetCustomerBillWiseRefCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GetCustomerBillWiseRefCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSupplierWisePurchOrdList", "LedgerId=" + LedgerId.ToString()).ConfigureAwait(false);
                }
                return GetCustomerBillWiseRefCol;
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// This parameterless call goes to "CreditNoteHistorySummary"; local login returns null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> CreditNoteHistorySummary<T>()
        {
            IAsyncEnumerable<T> CreditNoteHistorySummaryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    CreditNoteHistorySummaryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("CreditNoteHistorySummary").ConfigureAwait(false);
                }
                return CreditNoteHistorySummaryCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This parameterless call goes to "DebitNoteHistorySummary"; local login returns null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> DebitNoteHistorySummary<T>()
        {
            IAsyncEnumerable<T> DebitNoteHistorySummaryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    DebitNoteHistorySummaryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("DebitNoteHistorySummary").ConfigureAwait(false);
                }
                return DebitNoteHistorySummaryCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The journal summary endpoint takes no arguments; any failure propagates unchanged
        /// through the rethrow.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> JournalHistorySummary<T>()
        {
            IAsyncEnumerable<T> JournalHistorySummaryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    JournalHistorySummaryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("JournalHistorySummary").ConfigureAwait(false);
                }
                return JournalHistorySummaryCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Stock journal summaries come from "StkJournalHistorySummary", with no query string.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> StkJournalHistorySummary<T>()
        {
            IAsyncEnumerable<T> StkJournalHistorySummaryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    StkJournalHistorySummaryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("StkJournalHistorySummary").ConfigureAwait(false);
                }
                return StkJournalHistorySummaryCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The endpoint "ManufacturingVchHistorySummary" matches the method name; only the local
        /// variable uses the Mfg abbreviation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> ManufacturingVchHistorySummary<T>()
        {
            IAsyncEnumerable<T> GetMfgEntrySummaryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GetMfgEntrySummaryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("ManufacturingVchHistorySummary").ConfigureAwait(false);
                }
                return GetMfgEntrySummaryCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The spelling "Reciept" in the endpoint string is what the server receives, so the
        /// literal must be kept as written even if the method is renamed.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> RecieptHistorySummary<T>()
        {
            IAsyncEnumerable<T> RecieptHistorySummaryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    RecieptHistorySummaryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("RecieptHistorySummary").ConfigureAwait(false);
                }
                return RecieptHistorySummaryCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Schemes are fetched with no search arguments, so the endpoint returns whatever set it
        /// chooses.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> SearchScheme<T>()
        {
            IAsyncEnumerable<T> SearchSchemeCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    SearchSchemeCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("SearchScheme").ConfigureAwait(false);
                }
                return SearchSchemeCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This parameterless call goes to "PaymentHistorySummary"; local login returns null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> PaymentHistorySummary<T>()
        {
            IAsyncEnumerable<T> PaymentHistorySummaryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    PaymentHistorySummaryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("PaymentHistorySummary").ConfigureAwait(false);
                }
                return PaymentHistorySummaryCol;
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// This parameterless call goes to "SalesOrderHistorySummary"; local login returns null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> SalesOrderHistorySummary<T>()
        {
            IAsyncEnumerable<T> SalesOrderHistorySummaryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    SalesOrderHistorySummaryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("SalesOrderHistorySummary").ConfigureAwait(false);
                }
                return SalesOrderHistorySummaryCol;
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// Pending purchase orders come from a parameterless call; callers receive null when
        /// RemoteLogin is "FALSE".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> PendingPurchaseOrder<T>() 
        {
            IAsyncEnumerable<T> PendingPurchaseOrderCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    PendingPurchaseOrderCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("PendingPurchaseOrder").ConfigureAwait(false);
                }
                return PendingPurchaseOrderCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This parameterless call goes to "PendingSaleseOrder"; the endpoint literal keeps that
        /// spelling.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> PendingSaleseOrder<T>()
        {
            IAsyncEnumerable<T> PendingSaleseOrderCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    PendingSaleseOrderCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("PendingSaleseOrder").ConfigureAwait(false);
                }
                return PendingSaleseOrderCol;
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// It sends a parameterless request to "GetPendingDeliveryNotes". The local variable name
        /// is shared with PendingSaleseOrder, but here it holds delivery notes.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPendingDeliveryNotes<T>()
        {
            IAsyncEnumerable<T> PendingSaleseOrderCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    PendingSaleseOrderCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPendingDeliveryNotes").ConfigureAwait(false);
                }
                return PendingSaleseOrderCol;
            }
            catch (Exception) { throw; }
        }

        public async Task<IAsyncEnumerable<T>> PendingSaleseOrder<T>(int RouteId)
        {
            IAsyncEnumerable<T> PendingSaleseOrderCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    PendingSaleseOrderCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("PendingSaleseOrder").ConfigureAwait(false);
                }
                return PendingSaleseOrderCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This parameterless call goes to "PurchaseOrderHistorySummary"; local login returns null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> PurchaseOrderHistorySummary<T>()
        {
            IAsyncEnumerable<T> PurchaseOrderHistorySummaryCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    PurchaseOrderHistorySummaryCol = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("PurchaseOrderHistorySummary").ConfigureAwait(false);
                }
                return PurchaseOrderHistorySummaryCol;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This method is not generic and always deserializes into GetVoucherNoType. The query is
        /// "Series=&lt;s&gt;&amp;TrnCode=&lt;n&gt;&amp;FinYear=&lt;n&gt;", so Series "A", TrnCode 3
        /// and FinYear 5 give "Series=A&amp;TrnCode=3&amp;FinYear=5"; a null Series throws on the
        /// remote path.
        /// </summary>
        public async Task<IAsyncEnumerable<GetVoucherNoType>> GetVoucherNo(string Series, int TrnCode, int FinYear)
        {
            IAsyncEnumerable<GetVoucherNoType> GetVoucherNoTypeAscynCol = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    GetVoucherNoTypeAscynCol = await WebApiHandler.FetchService<IAsyncEnumerable<GetVoucherNoType>>("GetVoucherNo", "Series=" + Series.ToString() + "&TrnCode=" + TrnCode.ToString() + "&FinYear=" + FinYear.ToString()).ConfigureAwait(false);
                }
                return GetVoucherNoTypeAscynCol;
            }
            catch (Exception) { throw; }
        }


        /// <summary>
        /// Returns a completed task holding a new DataSet with no tables, without calling the
        /// service.
        /// </summary>
        public Task<DataSet> GetFMSalesOrderMasterToConvert()
        {

            DataSet dataSet = new();
            return Task.FromResult(dataSet);
        }

        /// <summary>
        /// Always returns a completed task with an empty DataSet, without calling the service and
        /// regardless of RemoteLogin.
        /// </summary>
        public Task<DataSet> RptGetForm10<T>(string FromDate, string ToDate)
        {
            DataSet dataSet = new();
            return Task.FromResult(dataSet);
        }

        /// <summary>
        /// This method is not async: it blocks on FetchService through .Result, converts the
        /// PrnObj_Sales through GetAsDataSet and wraps the set in a completed task. On local login,
        /// the empty DataSet created first is returned instead.
        /// </summary>
        public Task<DataSet> GetPrnSalesBillDet<T>(long Id)
        {
            DataSet dataSet = new();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Because .Result is used instead of await, a failed fetch surfaces as an
                    // AggregateException wrapping the original error, and the catch rethrows that
                    // wrapper.
                    dataSet = WebApiHandler.FetchService<PrnObj_Sales>("GetPrnSalesBillDet", "Id=" + Id.ToString()).Result.GetAsDataSet();
                }
                return Task.FromResult(dataSet);

            }
            catch (Exception) { throw; }

        }
        /// <summary>
        /// The stock journal print data has the same blocking shape as GetPrnSalesBillDet, but the
        /// Id here is an int and the payload is PrnObj_StockJournal.
        /// </summary>
        public Task<DataSet> GetPrnStockJournal<T>(int Id)
        {

            DataSet dataSet = new();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    dataSet = WebApiHandler.FetchService<PrnObj_StockJournal>("GetPrnStockJournal", "Id=" + Id.ToString()).Result.GetAsDataSet();
                }
                return Task.FromResult(dataSet);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The manufacturing voucher print takes an int Id; the endpoint literal
        /// "GetPrnMaunfacturingVoucher" must keep its spelling to match the server.
        /// </summary>
        public Task<DataSet> GetPrnMaunfacturingVoucher<T>(int Id)
        {
            DataSet dataSet = new();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    dataSet = WebApiHandler.FetchService<PrnObj_MaunfacturingVoucher>("GetPrnMaunfacturingVoucher", "Id=" + Id.ToString()).Result.GetAsDataSet();
                }
                return Task.FromResult(dataSet);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The delivery note print takes a long Id, sent as "Id=&lt;n&gt;". On local login the
        /// result is an empty DataSet rather than null.
        /// </summary>
        public Task<DataSet> GetPrnDeliveryNoteDet<T>(long Id)
        {

            DataSet dataSet = new();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    dataSet = WebApiHandler.FetchService<PrnObj_DeliveryNote>("GetPrnDeliveryNoteDet", "Id=" + Id.ToString()).Result.GetAsDataSet();
                }
                return Task.FromResult(dataSet);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The journal voucher print blocks on the fetch and converts PrnObj_JournalVoucher to a
        /// DataSet, keyed by a long Id.
        /// </summary>
        public Task<DataSet> GetPrnJournalVoucher<T>(long Id)
        {
            DataSet dataSet = new();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    dataSet = WebApiHandler.FetchService<PrnObj_JournalVoucher>("GetPrnJournalVoucher", "Id=" + Id.ToString()).Result.GetAsDataSet();
                }
                return Task.FromResult(dataSet);
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// The receipt print takes an int Id and returns an empty DataSet when RemoteLogin is
        /// "FALSE"; fetch errors arrive wrapped by .Result.
        /// </summary>
        public Task<DataSet> GetPrnRecieptDet<T>(int Id)
        {
            DataSet dataSet = new();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    dataSet = WebApiHandler.FetchService<PrnObj_Reciept>("GetPrnRecieptDet", "Id=" + Id.ToString()).Result.GetAsDataSet();
                }
                return Task.FromResult(dataSet);
            }
            catch (Exception) { throw; }
        }
    }
}
