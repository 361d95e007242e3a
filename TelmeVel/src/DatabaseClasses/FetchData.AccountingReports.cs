/*
 * Wraps report and master-data requests to a remote web API as async methods of the partial
 * FetchData class. Each method first checks SftInfo.RemoteLogin. Only when that value differs from
 * "FALSE" does it build a query string from its parameters and call WebApiHandler.FetchService,
 * passing a service name equal to the method name and the fixed label "FetchData". Four methods
 * ask for a JSON string and convert it with Util.JSONToDataTableWithJSONNet into a DataTable. The
 * rest ask FetchService for an IAsyncEnumerable<T> and return it without reading it. The methods
 * keep no state of their own and need no particular call order.
 */
using TelmeVel.GeneralClasses;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Threading.Tasks;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        /// <summary>
        /// Sends FrmDate, ToDate and LedgerId as a query string and turns the JSON reply into a
        /// DataTable. Both dates are inserted exactly as given, with no reformatting, so the caller
        /// must supply them in the form the service expects. With FrmDate "A", ToDate "B" and
        /// LedgerId 7 the query is "FrmDate=A&amp;ToDate=B&amp;LedgerId=7". A null ToDate here is
        /// sent as an empty value, because string concatenation treats null as "".
        /// </summary>
        public async Task<DataTable> GetRptPurchaseStatLedgerWise<T>(string FrmDate, string ToDate, int LedgerId)
        {
            // Starts as an empty table with no columns or rows. When RemoteLogin is "FALSE", this
            // empty table is what the caller receives, so callers see zero rows rather than null.
            DataTable Detail = new DataTable();
            // The catch only rethrows with throw;, so any exception from the web call or the JSON
            // conversion reaches the caller with its original stack trace.
            try
            {
                // The test is an ordinal, case-sensitive string comparison. Only the exact text
                // "FALSE" skips the call; "False", "false", an empty string or null all take the
                // remote path.
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ConfigureAwait(false) lets the rest of this method run without returning to
                    // the caller's synchronization context. The caller's own await still resumes
                    // on its own context.
                    var JsonString = await WebApiHandler.FetchService<string>("GetRptPurchaseStatLedgerWise", "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate + "&LedgerId=" + LedgerId
                        , "FetchData").ConfigureAwait(false);
                    // Replaces the empty table with the converted result, so the column set comes
                    // from the JSON reply and not from any schema defined here.
                    Detail = Util.JSONToDataTableWithJSONNet(JsonString);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same flow as the ledger-wise method, but carries five int flags after the dates. Each
        /// flag is written with int.ToString(). For example, IsInterState 1, IsBranch 0, IsForm45
        /// 0, IsTaxExempted 1 and AllVouchers 1 append
        /// "&amp;IsInterState=1&amp;IsBranch=0&amp;IsForm45=0&amp;IsTaxExempted=1&amp;AllVouchers=1".
        /// The values are passed as given, and their meaning is decided by the service.
        /// </summary>
        public async Task<DataTable> GetRptPurchaseStatSummary<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch, int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable Detail = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ToDate.ToString() on a string returns the same text, but it throws
                    // NullReferenceException when ToDate is null, before any request is sent.
                    // FrmDate is concatenated directly, so a null FrmDate is sent as an empty
                    // value instead.
                    var JsonString = await WebApiHandler.FetchService<string>("GetRptPurchaseStatSummary", "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate.ToString() + "&IsInterState=" + IsInterState.ToString() +
                        "&IsBranch=" + IsBranch.ToString() + "&IsForm45=" + IsForm45.ToString() +
                        "&IsTaxExempted=" + IsTaxExempted.ToString() + "&AllVouchers=" + AllVouchers.ToString()
                        , "FetchData").ConfigureAwait(false);
                    // Conversion happens only on the remote path, and this service's reply
                    // determines the table's columns.
                    Detail = Util.JSONToDataTableWithJSONNet(JsonString);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }

        /// <summary>
        /// Uses the same seven parameters and query layout as GetRptPurchaseStatSummary and
        /// GetRptDebitNoteStat; only the service name differs. A change to this parameter set has
        /// to be repeated in each copy.
        /// </summary>
        public async Task<DataTable> GetRptCreditNoteStatStat<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch, int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable Detail = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    var JsonString = await WebApiHandler.FetchService<string>("GetRptCreditNoteStatStat", "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate.ToString() + "&IsInterState=" + IsInterState.ToString() +
                        "&IsBranch=" + IsBranch.ToString() + "&IsForm45=" + IsForm45.ToString() +
                        "&IsTaxExempted=" + IsTaxExempted.ToString() + "&AllVouchers=" + AllVouchers.ToString()
                        , "FetchData").ConfigureAwait(false);
                    Detail = Util.JSONToDataTableWithJSONNet(JsonString);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }

        /// <summary>
        /// Third DataTable variant with the same query layout. It returns an empty DataTable when
        /// RemoteLogin is "FALSE" and the converted JSON reply otherwise.
        /// </summary>
        public async Task<DataTable> GetRptDebitNoteStat<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch, int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable Detail = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    var JsonString = await WebApiHandler.FetchService<string>("GetRptDebitNoteStat", "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate.ToString() + "&IsInterState=" + IsInterState.ToString() +
                        "&IsBranch=" + IsBranch.ToString() + "&IsForm45=" + IsForm45.ToString() +
                        "&IsTaxExempted=" + IsTaxExempted.ToString() + "&AllVouchers=" + AllVouchers.ToString()
                        , "FetchData").ConfigureAwait(false);
                    Detail = Util.JSONToDataTableWithJSONNet(JsonString);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }

        /// <summary>
        /// First of the methods that ask FetchService for an IAsyncEnumerable&lt;T&gt; directly
        /// instead of a JSON string. No DataTable conversion happens here, and T decides the
        /// element type of the reply. The query string matches the purchase summary layout with the
        /// five int flags.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptRecieptStat<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch, int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            // Stays null when RemoteLogin is "FALSE". Unlike the DataTable methods there is no
            // empty default, so callers must check for null before enumerating with await foreach.
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The sequence returned by FetchService is stored as is. This method never
                    // enumerates it, so iterating it is left to the caller.
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptRecieptStat", "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate.ToString() + "&IsInterState=" + IsInterState.ToString() +
                        "&IsBranch=" + IsBranch.ToString() + "&IsForm45=" + IsForm45.ToString() +
                        "&IsTaxExempted=" + IsTaxExempted.ToString() + "&AllVouchers=" + AllVouchers.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Sends only the date range. With FrmDate "A" and ToDate "B" the query is
        /// "FrmDate=A&amp;ToDate=B". A null ToDate throws from ToString(), while a null FrmDate is
        /// sent as an empty value.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptDayBook<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptDayBook", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same two-date query as GetRptDayBook, sent to the GetRptGetTrialNew service. Unlike
        /// GetRptGetTrial, it also carries a start date.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetTrialNew<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetTrialNew", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Two-date query to GetRptDayBookSum. It returns null rather than an empty sequence when
        /// RemoteLogin is "FALSE".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptDayBookSum<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptDayBookSum", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same date-range pattern. No category or other filter is sent, so any narrowing beyond
        /// the dates is up to the service or the caller.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptCatwizeSalDelIncentive<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptCatwizeSalDelIncentive", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Sends the identical two-date query; only the service name distinguishes it from
        /// GetRptCatwizeSalDelIncentive.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptCatwizeSalDelIncentiveBillWise<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptCatwizeSalDelIncentiveBillWise", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Two-date query to GetRptCashBook. The returned sequence is passed through without being
        /// read.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptCashBook<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptCashBook", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Two-date query to GetRptGetEmployeeCashSatement. No employee filter is sent, only the
        /// period.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetEmployeeCashSatement<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetEmployeeCashSatement", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Two-date query to GetRptConsolidatedLedgerStatement. No ledger id is sent, unlike
        /// GetRptPurchaseStatLedgerWise, which adds LedgerId.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptConsolidatedLedgerStatement<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptConsolidatedLedgerStatement", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }

        /// <summary>
        /// Two-date query to GetRptGetLedgerTransSum. It returns null when RemoteLogin is "FALSE".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetLedgerTransSum<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetLedgerTransSum", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Sends only ToDate, so the query is "ToDate=B" with no leading '&amp;', and no start date
        /// is transmitted.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetTrial<T>(string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetTrial", "ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same single-parameter query as GetRptGetTrial, sent to the summary service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetTrialSummary<T>(string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetTrialSummary", "ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Adds RPType after the dates. RPType.ToString() throws on a null RPType, so callers must
        /// pass a string; an empty one yields "&amp;RPType=".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetBalanceSheet<T>(string FrmDate, string ToDate, string RPType)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetBalanceSheet", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString() +
                         "&RPType=" + RPType.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same five flag parameters and query layout as the statement methods above, but it
        /// returns IAsyncEnumerable&lt;T&gt; like GetRptRecieptStat instead of a DataTable.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptPaymentStat<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch, int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptPaymentStat", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&IsInterState=" + IsInterState.ToString() +
                         "&IsBranch=" + IsBranch.ToString() + "&IsForm45=" + IsForm45.ToString() +
                         "&IsTaxExempted=" + IsTaxExempted.ToString() + "&AllVouchers=" + AllVouchers.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Area and route filters follow the dates: AreaId 3 and RouteId 0 give
        /// "&amp;AreaId=3&amp;RouteId=0". Both are always sent, and what a 0 selects is decided by
        /// the service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetNonBilledCustomers<T>(string FrmDate, string ToDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetNonBilledCustomers", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&AreaId=" + AreaId.ToString() + "&RouteId=" + RouteId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same date, area and route query as GetRptGetNonBilledCustomers, sent to the retailer
        /// collection service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetRoutwiseWiseRetailerCollection<T>(string FrmDate, string ToDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetRoutwiseWiseRetailerCollection", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&AreaId=" + AreaId.ToString() + "&RouteId=" + RouteId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Summary counterpart with the identical query; only the service name changes.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetRoutwiseWiseCollectionSummary<T>(string FrmDate, string ToDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetRoutwiseWiseCollectionSummary", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&AreaId=" + AreaId.ToString() + "&RouteId=" + RouteId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same four-parameter date, area and route query, sent to the bill-wise profitability
        /// service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetBillWiseProfitablity<T>(string FrmDate, string ToDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetBillWiseProfitablity", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&AreaId=" + AreaId.ToString() + "&RouteId=" + RouteId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same query layout as the bill-wise method; only the service name differs.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetDayWiseProfitablity<T>(string FrmDate, string ToDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetDayWiseProfitablity", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&AreaId=" + AreaId.ToString() + "&RouteId=" + RouteId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same date, area and route query, sent to GetRptCustomerNetSalesItemWise.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptCustomerNetSalesItemWise<T>(string FrmDate, string ToDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptCustomerNetSalesItemWise", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&AreaId=" + AreaId.ToString() + "&RouteId=" + RouteId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same date, area and route query, sent to GetRptCustomerNetSalesAndOutStanding.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptCustomerNetSalesAndOutStanding<T>(string FrmDate, string ToDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptCustomerNetSalesAndOutStanding", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&AreaId=" + AreaId.ToString() + "&RouteId=" + RouteId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Two-date query only; no supplier id is sent.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptSupplierWisePurchaseStatement<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptSupplierWisePurchaseStatement", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Category and group filters replace area and route: CatId 5 and GroupId 2 give
        /// "&amp;CatId=5&amp;GroupId=2" after the dates.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetItemWiseProfitablity<T>(string FrmDate, string ToDate, int CatId, int GroupId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetItemWiseProfitablity", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same date, category and group query as GetRptGetItemWiseProfitablity.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetNonBilledItems<T>(string FrmDate, string ToDate, int CatId, int GroupId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetNonBilledItems", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same date, category and group query, sent to GetRptItemMovementAnalysis.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptItemMovementAnalysis<T>(string FrmDate, string ToDate, int CatId, int GroupId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptItemMovementAnalysis", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Adds ItemId between ToDate and CatId. ItemId is concatenated without ToString(), which
        /// gives the same text for an int. So ItemId 12, CatId 0 and GroupId 0 yield
        /// "&amp;ItemId=12&amp;CatId=0&amp;GroupId=0".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptStockSummary<T>(string FrmDate, string ToDate, int ItemId, int CatId, int GroupId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptStockSummary", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&ItemId=" + ItemId + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same five-parameter layout as GetRptStockSummary, including ItemId before CatId.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptItemWiseStockTransfer<T>(string FrmDate, string ToDate, int ItemId, int CatId, int GroupId)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptItemWiseStockTransfer", "FrmDate=" + FrmDate +
                         "&ToDate=" + ToDate.ToString() + "&ItemId=" + ItemId + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }

        /// <summary>
        /// Passes an empty query string, so the request carries no parameters and the reply depends
        /// only on the service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemsDefinitionData<T>()
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemsDefinitionData", "", "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same parameterless call as GetItemsDefinitionData, using the GetLedgerssDefinitionData
        /// service name exactly as spelled.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLedgerssDefinitionData<T>()
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLedgerssDefinitionData", "", "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// The bool flags are written by bool.ToString() as "True" or "False" with a capital first
        /// letter, so IsDamaged true and IsFree false give "&amp;IsDamaged=True&amp;IsFree=False".
        /// CatId and GroupId default to 0 and are sent even when omitted, as
        /// "&amp;CatId=0&amp;GroupId=0".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptStockFlow<T>(string FrmDate, string ToDate, bool IsDamaged, bool IsFree, int CatId = 0, int GroupId = 0)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptStockFlow", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                    + "&IsDamaged=" + IsDamaged.ToString() + "&IsFree=" + IsFree.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// Same as GetRptStockFlow, with GodownId appended last. Omitted optional values are sent
        /// as 0, so a call with only the dates and flags ends in
        /// "&amp;CatId=0&amp;GroupId=0&amp;GodownId=0".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptStockFlowGodownWise<T>(string FrmDate, string ToDate, bool IsDamaged, bool IsFree, int CatId = 0, int GroupId = 0, int GodownId=0)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptStockFlowGodownWise", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()
                    + "&IsDamaged=" + IsDamaged.ToString() + "&IsFree=" + IsFree.ToString() + "&CatId=" + CatId.ToString() + "&GroupId=" + GroupId.ToString() + "&GodownId=" + GodownId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// PlistId defaults to 1, so a call with no argument sends "PlistId=1". Unlike the report
        /// methods, the query starts with PlistId and carries no dates.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemListWithPrice<T>(int PlistId=1)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemListWithPrice", "PlistId="+ PlistId.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
        /// <summary>
        /// All three parameters are required. Mrp is written by double.ToString(), which uses the
        /// current culture, so the decimal separator in the query follows that culture. Under a
        /// culture using '.', PlistId 1, ItemId 40 and Mrp 25.5 give
        /// "PlistId=1&amp;ItemId=40&amp;Mrp=25.5", and a whole value such as 25.0 is written "25".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemMRPWiseListRate<T>(int PlistId,int ItemId, double Mrp)
        {
            IAsyncEnumerable<T> Detail = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    Detail = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemMRPWiseListRate", "PlistId="+ PlistId.ToString()+"&ItemId="+ItemId.ToString()+"&Mrp="+Mrp.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception) { throw; }
            return Detail;
        }
    }
}
