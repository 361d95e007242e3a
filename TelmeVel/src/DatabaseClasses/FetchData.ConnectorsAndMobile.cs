/*
 * Wraps calls to named server methods of the FetchData service. Each method turns its arguments
 * into a query string, awaits WebApiHandler.FetchService with ConfigureAwait(false), and returns
 * either a DataTable parsed from the JSON reply or the typed async sequence exactly as received.
 * Every method before GetItemListGodownWise first reads the static SftInfo.RemoteLogin flag; when
 * it equals "FALSE", the fetch is skipped and the caller gets an empty DataTable or a null
 * sequence. The methods from GetItemListGodownWise to the end fetch on every call. The two SMS
 * methods also copy the fetched values into a message data object.
 */
using TelmeVel.GeneralClasses;
using CyveZo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading.Tasks;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        #region RptGetPLMonthWiseComparison
        /// <summary>
        /// Returns a DataTable built from the JSON text that server method
        /// GetRptGetPLMonthWiseComparison sends back. The three strings are appended without
        /// ToString, and a null string concatenates as empty, so a null FrmDate sends
        /// "FrmDate=&amp;ToDate=..." rather than throwing.
        /// </summary>
        public async Task<DataTable> GetRptGetPLMonthWiseComparison<T>(string FrmDate,string ToDate,string RPType)
        {
            // Starting with an empty table rather than null means the caller always gets a table,
            // even one with no columns, when the fetch is skipped.
            DataTable MfgList = new DataTable();
            try
            {
                // The comparison is ordinal and case-sensitive, so only the exact text FALSE skips
                // the fetch. "false", an empty string, null or any other value lets the request go
                // out.
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: FrmDate "a", ToDate "b" and RPType "M" send
                    // FrmDate=a&ToDate=b&RPType=M. ConfigureAwait(false) lets the rest of the
                    // method resume off the caller's context, so nothing after the await may touch
                    // UI objects.
                    string JSON = await WebApiHandler.FetchService<string>("GetRptGetPLMonthWiseComparison", "FrmDate=" + FrmDate + "&ToDate=" + ToDate + "&RPType=" + RPType, "FetchData", false).ConfigureAwait(false);
                    // The whole reply is parsed in one step, so the table's columns come from the
                    // server's JSON and not from any C# type.
                    MfgList = Util.JSONToDataTableWithJSONNet(JSON);
                }
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the same exception object with its stack trace, so callers
                // see a failure from FetchService or from the JSON parse unchanged.
                throw;
            }
            // When RemoteLogin is FALSE this is the column-less table created at the start, so
            // callers can test Rows.Count instead of null.
            return MfgList;
        }
        #endregion
        #region RptGetPLMonthWiseComparisonSummary
        /// <summary>
        /// Same request shape and parsing as GetRptGetPLMonthWiseComparison. Only the server method
        /// name differs, here the Summary variant.
        /// </summary>
        public async Task<DataTable> GetRptGetPLMonthWiseComparisonSummary<T>(string FrmDate, string ToDate, string RPType)
        {
            DataTable MfgList = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: FrmDate "a", ToDate "b" and RPType "S" give
                    // FrmDate=a&ToDate=b&RPType=S. Keys and values go out in this fixed order.
                    string JSON = await WebApiHandler.FetchService<string>("GetRptGetPLMonthWiseComparisonSummary", "FrmDate=" + FrmDate + "&ToDate=" + ToDate + "&RPType=" + RPType, "FetchData", false).ConfigureAwait(false);
                    MfgList = Util.JSONToDataTableWithJSONNet(JSON);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetItemBillingHistory
        /// <summary>
        /// Returns the server result as an async sequence of T and reads none of it here. When
        /// RemoteLogin is FALSE the result is null, not an empty sequence, so callers must
        /// null-check before await foreach.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemBillingHistory<T>(long LedgerId,long ItemId)
        {
            // Null stays the result whenever the fetch is skipped. No empty sequence is put in its
            // place.
            IAsyncEnumerable<T> iAsyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: LedgerId 12 and ItemId 340 give LedgerId=12&ItemId=340.
                    // long.ToString writes plain digits, with a leading minus for negative ids.
                    iAsyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemBillingHistory", "LedgerId=" + LedgerId.ToString() + "&ItemId=" + ItemId.ToString(), "FetchData",false).ConfigureAwait(false);
                    
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return iAsyncEnumerable;
        }
        #endregion

        #region GetMrpWiseStock
        /// <summary>
        /// Same pattern as GetItemBillingHistory with one ItemId. Unlike most methods here, it logs
        /// a failure before passing it on.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetMrpWiseStock<T>(long ItemId)
        {
            IAsyncEnumerable<T> iAsyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: ItemId 340 sends ItemId=340 to server method GetMrpWiseStock.
                    iAsyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMrpWiseStock", "ItemId=" + ItemId.ToString(), "FetchData",false).ConfigureAwait(false);

                }
            }
            catch (Exception ex)
            {
                // The log source is the instance's runtime type name and the reflected method
                // name, joined by a colon. The next line rethrows, so logging does not swallow the
                // exception.
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
            return iAsyncEnumerable;
        }
        #endregion
        #region GetItemBatchWiseStock
        /// <summary>
        /// The query carries both the item and the godown, e.g. ItemId 340 and GodownId 2 give
        /// ItemId=340&amp;GodownId=2. GodownId is an int while ItemId is a long.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemBatchWiseStock<T>(long ItemId,int GodownId)
        {
            IAsyncEnumerable<T> iAsyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    iAsyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemBatchWiseStock", "ItemId=" + ItemId.ToString() + "&GodownId=" + GodownId.ToString(), "FetchData",false).ConfigureAwait(false);

                }
            }
            catch (Exception ex)
            {
                // Same log-then-rethrow handling as GetMrpWiseStock, so a failure is recorded once
                // here and still reaches the caller.
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
            return iAsyncEnumerable;
        }
        #endregion
        #region GetItemBatchWiseIAsyncEnumerable
        /// <summary>
        /// The server method called is GetItemBatchWiseList, not this method's own name, so a
        /// search on the server side must use that name.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemBatchWiseIAsyncEnumerable<T>(long ItemID)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The key is sent as ItemID with a capital D, matching the parameter. Keys go
                    // out exactly as written.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemBatchWiseList", "ItemID=" + ItemID.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetItemPurchaseHistory
        /// <summary>
        /// Same LedgerId and ItemId query as GetItemBillingHistory, sent to GetItemPurchaseHistory.
        /// Null is returned when the fetch is skipped.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemPurchaseHistory<T>(long LedgerId, long ItemId)
        {
            IAsyncEnumerable<T> iAsyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    iAsyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemPurchaseHistory", "LedgerId=" + LedgerId.ToString() + "&ItemId=" + ItemId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return iAsyncEnumerable;
        }
        #endregion
        #region GetBillIdListToPrint
        /// <summary>
        /// Series must be non-null because ToString is called on it, and a null throws
        /// NullReferenceException, which the catch rethrows.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetBillIdListToPrint<T>(string Series,long FromVno,long ToVno)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: Series "A", FromVno 10 and ToVno 25 give
                    // Series=A&FromVno=10&ToVno=25. The range bounds are sent as given, and their
                    // order is left to the server.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetBillIdListToPrint", "Series=" + Series.ToString() + "&FromVno=" + FromVno.ToString() +"&ToVno=" + ToVno.ToString(), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetDlNoteIdListToPrint
        /// <summary>
        /// Same series and number-range query as GetBillIdListToPrint, aimed at server method
        /// GetDlNoteIdListToPrint. Series must also be non-null here.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDlNoteIdListToPrint<T>(string Series, long FromVno, long ToVno)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDlNoteIdListToPrint", "Series=" + Series.ToString() + "&FromVno=" + FromVno.ToString() + "&ToVno=" + ToVno.ToString(), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetSMSInfoSales
        /// <summary>
        /// Returns a SalesBillSMSData, never null. Any exception from the fetch propagates instead.
        /// </summary>
        public async Task<SalesBillSMSData> GetSMSInfoSales<T>(int SalesId)
        {
            // Null until a fetch happens. The null check below relies on this start value when
            // RemoteLogin is FALSE.
            IAsyncEnumerable<T> MfgList = null;
            SalesBillSMSData RetDet = new SalesBillSMSData();
            // Every field starts as an empty string, so a caller building message text meets no
            // null fields when the fetch is skipped.
            RetDet.BillType = ""; RetDet.Amount = ""; RetDet.BillNumber = ""; RetDet.OutStanding = ""; RetDet.PartyPhoneNo = ""; RetDet.PartyName = ""; RetDet.BillDate = "";
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: SalesId 7 sends SalesId=7 to server method GetSMSInfoSales.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSMSInfoSales", "SalesId=" + SalesId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
                // Guards the skipped-fetch case. await foreach on a null sequence would throw
                // NullReferenceException.
                if (MfgList != null)
                {
                    await foreach (var Row in MfgList)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return RetDet;
        }
        #endregion
        #region GetSMSInfoReceipt
        /// <summary>
        /// Fetches receipt SMS data as an async sequence, turns it into a DataTable and copies one
        /// row's columns into a ReceiptSMSData. The argument goes out under the key SalesId.
        /// </summary>
        public async Task<ReceiptSMSData> GetSMSInfoReceipt<T>(int SalesId)
        {
            // An empty table, not null, lets the Rows.Count test below run safely when the fetch
            // is skipped. In that case the empty-string defaults are returned.
            DataTable MfgList = new DataTable();
            ReceiptSMSData RetDet = new ReceiptSMSData();
            // Defaults are empty strings so the returned object has no null fields when no row
            // arrives.
            RetDet.PaymentType = ""; RetDet.Amount = ""; RetDet.ReceiptNumber = ""; RetDet.OutStanding = ""; RetDet.PartyPhoneNo = ""; RetDet.PartyName = "";
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    var asyncRecords = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSMSInfoReceipt", "SalesId=" + SalesId.ToString(), "FetchData", false).ConfigureAwait(false);
                    // Util.ToDataTable is awaited to drain the async sequence into a table, so the
                    // rows can be read by column name below.
                    MfgList = await Util.ToDataTable(asyncRecords);
                }
                if (MfgList.Rows.Count > 0)
                {
                    // If several rows arrive, each overwrites the fields in turn, so the last
                    // row's values are returned.
                    foreach (DataRow Row in MfgList.Rows)
                    {
                        // Server columns map onto differently named fields: RecptNumber to
                        // ReceiptNumber, BalAmt to OutStanding, Mobile to PartyPhoneNo, LedgerName
                        // to PartyName. Each value is trimmed, and a DBNull cell becomes an empty
                        // string through ToString. A missing column makes the indexer throw
                        // ArgumentException, which the catch rethrows.
                        RetDet.PaymentType = Row["PaymentType"].ToString().Trim(); RetDet.Amount = Row["Amount"].ToString().Trim(); RetDet.ReceiptNumber = Row["RecptNumber"].ToString().Trim(); RetDet.OutStanding = Row["BalAmt"].ToString().Trim(); RetDet.PartyPhoneNo = Row["Mobile"].ToString().Trim(); RetDet.PartyName = Row["LedgerName"].ToString().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return RetDet;
        }
        #endregion

        #region cnsGetRegistrationSyncRules
        /// <summary>
        /// Fetches the sync rules for one registration. Example: RegistrationId 5 sends
        /// RegistrationId=5.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> cnsGetRegistrationSyncRules<T>(int RegistrationId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("cnsGetRegistrationSyncRules", "RegistrationId=" + RegistrationId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region cnsGetRegistrationDetail
        /// <summary>
        /// Same RegistrationId query as cnsGetRegistrationSyncRules, sent to
        /// cnsGetRegistrationDetail. Null comes back when RemoteLogin is FALSE.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> cnsGetRegistrationDetail<T>(int RegistrationId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("cnsGetRegistrationDetail", "RegistrationId=" + RegistrationId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetConsoleAuthInfo
        /// <summary>
        /// Takes no arguments, so the request depends only on the server method name and on what
        /// WebApiHandler adds itself.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetConsoleAuthInfo<T>()
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // An empty string is passed as the query text, so no key-value pairs are sent.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetConsoleAuthInfo", "", "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region cnsGetSyncRuleforSync
        /// <summary>
        /// EmailId must be non-null, since ToString is called on it before concatenation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> cnsGetSyncRuleforSync<T>(string EmailId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: EmailId "x" sends EmailId=x. The value is not passed through
                    // Uri.EscapeDataString, unlike the names in GetPaymentTerminalInitiationData.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("cnsGetSyncRuleforSync", "EmailId=" + EmailId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion

        #region GetDrItemListInvoiceWisePreviousYr
        /// <summary>
        /// Both ids are int here, unlike the long ids of the history methods. Example: 12 and 88
        /// give LedgerId=12&amp;PurchaseId=88.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDrItemListInvoiceWisePreviousYr<T>(int LedgerId, int PurchaseId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDrItemListInvoiceWisePreviousYr", "LedgerId=" + LedgerId.ToString() + "&PurchaseId=" + PurchaseId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetPaymentTerminalInitiationData
        /// <summary>
        /// Example: SalesId 7 with LedgerName "A &amp; B" sends
        /// SalesId=7&amp;LedgerName=A%20%26%20B. EscapeDataString encodes the space and the
        /// ampersand that would otherwise split the query.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPaymentTerminalInitiationData<T>(int SalesId,string LedgerName)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // LedgerName is free text and is escaped for the query. A null name throws.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPaymentTerminalInitiationData", "SalesId=" + SalesId.ToString() + "&LedgerName=" + Uri.EscapeDataString(LedgerName.ToString()), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetRptSalesOrderItemwiseStatusReport
        /// <summary>
        /// Dates are sent as the caller's strings without parsing or reformatting, so the caller
        /// must use a format the server accepts. FromDate and ToDate must be non-null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptSalesOrderItemwiseStatusReport<T>(string FromDate, string ToDate,int LedgerId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: FromDate "a", ToDate "b" and LedgerId 12 give
                    // FromDate=a&ToDate=b&LedgerId=12.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptSalesOrderItemwiseStatusReport", "FromDate=" + FromDate.ToString() + "&ToDate=" + ToDate.ToString()+ "&LedgerId=" + LedgerId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetLedgerInfoForSalesConsoleClientId
        /// <summary>
        /// Looks up ledger data keyed by a console client id. Example: 3 sends ConsoleClientId=3.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLedgerInfoForSalesConsoleClientId<T>(int ConsoleClientId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLedgerInfoForSalesConsoleClientId", "ConsoleClientId=" + ConsoleClientId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetSalesOrderProcessingOrderQtyStockValidation
        /// <summary>
        /// Unlike the other methods, this one sends the item list as a payload instead of query
        /// text. It then parses the returned JSON into a DataTable.
        /// </summary>
        public async Task<DataTable> GetSalesOrderProcessingOrderQtyStockValidation<T>(List<ItemIdAndOrderQtyType> IDet)
        {
            DataTable MfgList = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // This FetchService form takes the data first and the server method name
                    // second. Its generic argument is the payload type, and the reply comes back
                    // as JSON text.
                    string JSON = await WebApiHandler.FetchService<List<ItemIdAndOrderQtyType>>(IDet,"GetSalesOrderProcessingOrderQtyStockValidation", "FetchData", false).ConfigureAwait(false);
                    // The table's columns are whatever the server's JSON holds for the stock
                    // validation result.
                    MfgList = Util.JSONToDataTableWithJSONNet(JSON);
                }
            }
            catch (Exception ex)
            {
                HUtil Util = new HUtil();
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetCollectionCustomerOutStanding
        /// <summary>
        /// AsOnDate must be non-null. The two ids and the flag are value types and always produce
        /// text.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCollectionCustomerOutStanding<T>(string AsOnDate, int AreaId, int RouteId, bool ShowCreditBal)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ShowCreditBal goes out as True or False, the capitalised text bool.ToString
                    // produces. Example: date "d", area 1, route 2, false give
                    // AsOnDate=d&AreaId=1&RouteId=2&ShowCreditBal=False.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCollectionCustomerOutStanding", "AsOnDate=" + AsOnDate.ToString() + "&AreaId=" + AreaId.ToString() + "&RouteId=" + RouteId.ToString() + "&ShowCreditBal=" + ShowCreditBal.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetCollectionCustomerOutStandingBillRef
        public async Task<IAsyncEnumerable<T>> GetCollectionCustomerOutStandingBillRef<T>(int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: AreaId 1 and RouteId 2 give AreaId=1&RouteId=2. There is no date or
                    // credit filter, unlike GetCollectionCustomerOutStanding.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCollectionCustomerOutStandingBillRef", "AreaId=" + AreaId.ToString() + "&RouteId=" + RouteId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetPriceListForPLUMachine
        /// <summary>
        /// Four filters are sent in the order PlistId, ItemId, CatId, GrpId.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPriceListForPLUMachine<T>(int PlistId,long ItemId,int CatId,int GrpId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: 1, 340, 5 and 9 give PlistId=1&ItemId=340&CatId=5&GrpId=9. Every
                    // filter is sent even when zero, and what zero means is up to the server.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPriceListForPLUMachine", "PlistId=" + PlistId.ToString() + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GrpId=" + GrpId.ToString(), "FetchData",false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region RptStockFlowBatchGodownWise
        /// <summary>
        /// All seven arguments always appear in the query. FromDate and ToDate must be non-null.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> RptStockFlowBatchGodownWise<T>(string FromDate, string ToDate, bool IsDamaged, bool IsFree, int CategoryId, int GroupId, int GodownId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // IsDamaged and IsFree go out as True or False. Example: flags true and false
                    // with ids 1, 2, 3 give
                    // ...&IsDamaged=True&IsFree=False&CategoryId=1&GroupId=2&GodownId=3.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("RptStockFlowBatchGodownWise", "FromDate=" + FromDate.ToString() + "&ToDate=" + ToDate.ToString() + "&IsDamaged=" + IsDamaged.ToString() + "&IsFree=" + IsFree.ToString() + "&CategoryId=" + CategoryId.ToString() + "&GroupId=" + GroupId.ToString() + "&GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region RptItemLedgerStatementGodownWise
        /// <summary>
        /// Same date, item and godown query as the batch variant below, but without BatchId.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> RptItemLedgerStatementGodownWise<T>(string FromDate, string ToDate, long ItemId, int GodownId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Example: dates "a" and "b", ItemId 340 and GodownId 2 give
                    // FromDate=a&ToDate=b&ItemId=340&GodownId=2.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("RptItemLedgerStatementGodownWise", "FromDate=" + FromDate.ToString() + "&ToDate=" + ToDate.ToString() + "&ItemId=" + ItemId.ToString() + "&GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region RptItemLedgerStatementGodownBatchWise
        /// <summary>
        /// Adds BatchId to the godown-wise query, so the statement covers a single batch.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> RptItemLedgerStatementGodownBatchWise<T>(string FromDate, string ToDate, long ItemId, int GodownId,int BatchId)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // BatchId is appended last, after GodownId. Example: ...&GodownId=2&BatchId=9.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("RptItemLedgerStatementGodownBatchWise", "FromDate=" + FromDate.ToString() + "&ToDate=" + ToDate.ToString() + "&ItemId=" + ItemId.ToString() + "&GodownId=" + GodownId.ToString() + "&BatchId=" + BatchId.ToString(), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region EcomConnectorGetProductMaster
        /// <summary>
        /// Identifies the price list, godown and ledger by name. The server resolves the names, so
        /// they must match its records as text.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> EcomConnectorGetProductMaster<T>(string PriceListName, string GodownName, string LedgerName)
        {
            IAsyncEnumerable<T> MfgList = null;
            DataTable TempList = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Price list, godown and ledger are sent by name, not by id, so each must be
                    // non-null. Each name is escaped for the query.
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("EcomConnectorGetProductMaster", "PriceListName=" + Uri.EscapeDataString(PriceListName.ToString()) + "&GodownName=" + Uri.EscapeDataString(GodownName.ToString()) + "&LedgerName=" + Uri.EscapeDataString(LedgerName.ToString()), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region EcomConnectorGetSalesOrderItemDet
        /// <summary>
        /// Not async: the method builds its result synchronously and wraps it in a task.
        /// </summary>
        public Task<DataTable> EcomConnectorGetSalesOrderItemDet(string PriceListName, string GodownName, string LedgerName,DataTable ProductList)
        {
            DataTable MfgList = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                }
            }
            catch (Exception ex)
            {
                HUtil Util = new HUtil();
                throw;
            }
            // Task.FromResult wraps the local table in an already completed task, so the caller's
            // await finishes at once.
            return Task.FromResult(MfgList); ;
        }
        #endregion
        #region EcomConnectorGetSalesOrderStatus
        /// <summary>
        /// Same synchronous Task.FromResult shape as EcomConnectorGetSalesOrderItemDet.
        /// </summary>
        public Task<DataTable> EcomConnectorGetSalesOrderStatus(DataTable OrderNumberList)
        {
            DataTable MfgList = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                }
            }
            catch (Exception ex)
            {
                HUtil Util = new HUtil();
                throw;
            }
            // Returns a completed task holding the table created at the start of the method.
            return Task.FromResult(MfgList); ;
        }
        #endregion
        #region EcomConnectorGetFullfilledOrders
        /// <summary>
        /// BillDate must be non-null and is sent as given. Example: "d" sends BillDate=d.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> EcomConnectorGetFullfilledOrders<T>(string BillDate)
        {
            IAsyncEnumerable<T> MfgList = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("EcomConnectorGetFullfilledOrders", "BillDate=" + BillDate.ToString(), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region GetItemListGodownWise
        /// <summary>
        /// Typed to GetItemListGodownWiseType rather than a caller-chosen T. There is no
        /// RemoteLogin check, so the fetch runs on every call.
        /// </summary>
        public async Task<IAsyncEnumerable<GetItemListGodownWiseType>> GetItemListGodownWise(int GodownId)
        {
            // The null start value is always replaced, since the try either assigns the result or
            // rethrows.
            IAsyncEnumerable<GetItemListGodownWiseType> MfgList = null;
            try
            {
                // Example: GodownId 2 sends GodownId=2 to GetItemListGodownWise.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<GetItemListGodownWiseType>>("GetItemListGodownWise", "GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region MobOnlineGetRouteCustomerList
        public async Task<IAsyncEnumerable<T>> MobOnlineGetRouteCustomerList<T>(int RouteId)
        {
            // No initial value is needed: the try either assigns it or the catch rethrows, so the
            // return is reached only after assignment.
            IAsyncEnumerable<T> MfgList;
            try
            {
                // Like every method from here to the end, this one fetches without checking
                // RemoteLogin. Example: RouteId 4 sends RouteId=4.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetRouteCustomerList", "RouteId=" + RouteId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region MobOnlineGetCustomerPendingSalesOrder
        public async Task<IAsyncEnumerable<T>> MobOnlineGetCustomerPendingSalesOrder<T>(int LedgerId)
        {
            IAsyncEnumerable<T> MfgList;
            try
            {
                // Example: LedgerId 12 sends LedgerId=12. Pending sales orders are selected by the
                // server for that ledger.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetCustomerPendingSalesOrder", "LedgerId=" + LedgerId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region MobOnlineGetItemListWithPrice
        public async Task<IAsyncEnumerable<T>> MobOnlineGetItemListWithPrice<T>(int PListId, int GodownId)
        {
            IAsyncEnumerable<T> MfgList;
            try
            {
                // The key keeps the capital L in PListId as written. Example: 1 and 2 give
                // PListId=1&GodownId=2.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetItemListWithPrice", "PListId=" + PListId.ToString() + "&GodownId=" + GodownId.ToString() , "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region MobOnlineGetCustomerNonBilledItemListWithPrice
        public async Task<IAsyncEnumerable<T>> MobOnlineGetCustomerNonBilledItemListWithPrice<T>(int PListId,int CustomerId, int GodownId)
        {
            IAsyncEnumerable<T> MfgList;
            try
            {
                // Three ids in the order PListId, CustomerId, GodownId, e.g.
                // PListId=1&CustomerId=8&GodownId=2.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetCustomerNonBilledItemListWithPrice", "PListId=" + PListId.ToString() + "&CustomerId=" + CustomerId.ToString() + "&GodownId=" + GodownId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region MobOnlineGetCustomerTopBilledItemListWithPrice
        public async Task<IAsyncEnumerable<T>> MobOnlineGetCustomerTopBilledItemListWithPrice<T>(int CustomerId, int GodownId)
        {
            IAsyncEnumerable<T> MfgList;
            try
            {
                // Same customer and godown keys as the non-billed list, but with no price list id.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineGetCustomerTopBilledItemListWithPrice", "CustomerId=" + CustomerId.ToString() + "&GodownId=" + GodownId.ToString() , "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region MobOnlineRptItemStockAndOrders
        public async Task<IAsyncEnumerable<T>> MobOnlineRptItemStockAndOrders<T>(int GodownId)
        {
            IAsyncEnumerable<T> MfgList;
            try
            {
                // Only the godown filters this report. Example: GodownId 2 sends GodownId=2.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineRptItemStockAndOrders", "GodownId=" + GodownId.ToString() , "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region MobOnlineRptOrders
        public async Task<IAsyncEnumerable<T>> MobOnlineRptOrders<T>(string FromDate,string Todate,int SalesManId)
        {
            IAsyncEnumerable<T> MfgList;
            try
            {
                // The key here is Todate with a lowercase d, unlike ToDate in the report methods
                // above. Keys go out exactly as written, so changing the case changes the request.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineRptOrders", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString() + "&SalesManId=" + SalesManId.ToString(), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region MobOnlineCEODashBoardRptOrders
        public async Task<IAsyncEnumerable<T>> MobOnlineCEODashBoardRptOrders<T>(string FromDate, string Todate)
        {
            IAsyncEnumerable<T> MfgList;
            try
            {
                // Same FromDate and Todate pair as MobOnlineRptOrders, with no salesman filter.
                // Both strings must be non-null.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineCEODashBoardRptOrders", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString(),"FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
        #region MobOnlineRptCollection
        public async Task<IAsyncEnumerable<T>> MobOnlineRptCollection<T>(string FromDate, string Todate, int SalesManId)
        {
            IAsyncEnumerable<T> MfgList;
            try
            {
                // Same query keys and order as MobOnlineRptOrders, including the lowercase Todate,
                // sent to MobOnlineRptCollection.
                MfgList = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobOnlineRptCollection", "FromDate=" + FromDate.ToString() + "&Todate=" + Todate.ToString() + "&SalesManId=" + SalesManId.ToString(),"FetchData", false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return MfgList;
        }
        #endregion
    }
}
