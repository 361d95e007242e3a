/*
 * Fetches report data from a remote web API through one wrapper per report, each sending a service
 * action named after the method. Every method first checks SftInfo.RemoteLogin. Unless it is
 * exactly "FALSE", the method joins name=value pairs with "&" into a query string and awaits
 * WebApiHandler.FetchService with the action, that query and the controller name "FetchData",
 * without resuming on the caller's context. DataTable methods ask for the raw JSON string and
 * convert it with Util.JSONToDataTableWithJSONNet; the others ask FetchService for an
 * IAsyncEnumerable<T> directly. When the check fails, no request is made and the result is an
 * empty DataTable or null. Exceptions are rethrown unchanged, and only GetRptEmplWiseReciepts logs
 * them first.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using TelmeVel.GeneralClasses;
using System.Reflection;
using CyveZo;
using System.Collections.Generic;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        /// <summary>
        /// Sends ItemId, CatId and GroupId to the "GetRptMonthlyCreditNoteBreakUp" action and
        /// returns the rows as a DataTable. The result is a DataTable whatever T is, but callers
        /// must still name T explicitly, since it cannot be inferred from the int arguments.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyCreditNoteBreakUp<T>(int ItemId, int CatId, int GroupId)
        {
            // Starts as a table with no columns and no rows. When no request is made, callers get
            // this non-null empty table and can bind or iterate it without a null check.
            DataTable dataTable = new DataTable();
            try
            {
                // String inequality here is ordinal and case-sensitive, so only the exact text
                // "FALSE" keeps the call local. "false", an empty string or null all fall through
                // to the remote request.
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The query is plain concatenation. For example, ItemId 5, CatId 2 and GroupId
                    // 0 give "ItemId=5&CatId=2&GroupId=0". The third argument selects the
                    // "FetchData" controller, which every method in this class shares.
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptMonthlyCreditNoteBreakUp", "ItemId=" + ItemId.ToString() + 
                        "&CatId=" + CatId.ToString() +
                        "&GroupId=" + GroupId.ToString(),
                        "FetchData").ConfigureAwait(false);
                    // The response is taken to be JSON text describing rows. Its shape decides the
                    // table's columns, so a change on the service side changes the columns callers
                    // see.
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception object with its original stack trace.
                // The caller's awaited task faults with exactly what FetchService or the JSON
                // conversion raised.
                throw;
            }
            // Reached only when no exception occurred. It returns either the converted table or
            // the untouched empty one from the local path.
            return dataTable;
        }
        /// <summary>
        /// Same flow as the monthly credit note breakup, but it calls the
        /// "GetRptMonthlySalesLedgerWise" action with the same three integer keys in the same
        /// order.
        /// </summary>
        public async Task<DataTable> GetRptMonthlySalesLedgerWise<T>(int ItemId, int CatId, int GroupId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The keys ItemId, CatId and GroupId must match what the service action reads.
                    // Renaming a C# parameter does not change the query, but editing these
                    // literals does.
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptMonthlySalesLedgerWise", "ItemId=" + ItemId.ToString() +
                        "&CatId=" + CatId.ToString() +
                        "&GroupId=" + GroupId.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Fetches the monthly purchase figures from "GetRptMonthlyPurchaseLedgerWise" as a
        /// DataTable. The filter ids are passed through unchanged, so a zero or negative id is sent
        /// as is, for example "GroupId=-1".
        /// </summary>
        public async Task<DataTable> GetRptMonthlyPurchaseLedgerWise<T>(int ItemId, int CatId, int GroupId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptMonthlyPurchaseLedgerWise", "ItemId=" + ItemId.ToString() +
                        "&CatId=" + CatId.ToString() +
                        "&GroupId=" + GroupId.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Monthly debit note report from "GetRptMonthlyDebitNoteLedgerWise". Like its siblings, it
        /// returns an empty table rather than null when the remote login check fails.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyDebitNoteLedgerWise<T>(int ItemId, int CatId, int GroupId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptMonthlyDebitNoteLedgerWise", "ItemId=" + ItemId.ToString() +
                        "&CatId=" + CatId.ToString() +
                        "&GroupId=" + GroupId.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Monthly credit note report from "GetRptMonthlyCreditNoteLedgerWise". It follows the same
        /// request, convert and rethrow sequence as the other DataTable methods.
        /// </summary>
        public async Task<DataTable> GetRptMonthlyCreditNoteLedgerWise<T>(int ItemId, int CatId, int GroupId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptMonthlyCreditNoteLedgerWise", "ItemId=" + ItemId.ToString() +
                        "&CatId=" + CatId.ToString() +
                        "&GroupId=" + GroupId.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }


        /// <summary>
        /// Returns the item ledger statement as an IAsyncEnumerable&lt;T&gt;, with T chosen by the
        /// caller as the row type that FetchService deserializes into. The dates travel as text
        /// exactly as the caller formats them.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptItemLedgerStatement<T>(string FrmDate, string ToDate, int ItemId)
        {
            // Left null when no request is made. Callers must test for null before an await
            // foreach, because enumerating a null sequence throws.
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // FrmDate.ToString() on a null string throws NullReferenceException before any
                    // request is sent; the catch rethrows it. For example, FrmDate "a", ToDate "b"
                    // and ItemId 7 give "FrmDate=a&ToDate=b&ItemId=7".
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptItemLedgerStatement", "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString() +
                        "&ItemId=" + ItemId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Godown-level item ledger. Unlike the item ledger method, it uses the key "FromDate"
        /// rather than "FrmDate", and it takes ItemId as a long, so ids beyond the int range can be
        /// sent.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptItemGodownLedgerStatement<T>(string FromDate, string ToDate, long ItemId, int GodownId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Four pairs are joined in a fixed order. Because the service reads by key
                    // name, the order matters only for readability, provided each key is spelled
                    // as the action expects.
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptItemGodownLedgerStatement", "FromDate=" + FromDate.ToString() +
                        "&ToDate=" + ToDate.ToString() +
                        "&ItemId=" + ItemId.ToString() +
                        "&GodownId=" + GodownId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Fetches the "GetRptEmplWiseReciepts" report as an IAsyncEnumerable&lt;T&gt; from a date
        /// range and an ItemId. It is the only method here whose catch block does more than
        /// rethrow.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptEmplWiseReciepts<T>(string FrmDate, string ToDate, int ItemId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptEmplWiseReciepts", "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString() +
                        "&ItemId=" + ItemId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // Records the exception message along with this object's runtime type name and the
                // current method name, joined by ":", before the rethrow below. The caller still
                // receives the exception.
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Takes a single LedgerId, so the query has no "&amp;", for example "LedgerId=12". The
        /// supplier-wise stock rows come back as an IAsyncEnumerable&lt;T&gt;, or null on the local
        /// path.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetSupplierWiseStock<T>(int LedgerId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetSupplierWiseStock", "LedgerId=" + LedgerId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Ledger statement for a date range. The id is sent under the key "ItemId", and the
        /// service action must read that name for the filter to apply.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptLedgerStatement<T>(string FrmDate, string ToDate, int ItemId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptLedgerStatement", "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString() + "&ItemId=" + ItemId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Fetches the ledger summary of one transaction, identified by TrnId and TrnType. For
        /// example, TrnId 40 and TrnType 3 give "TrnId=40&amp;TrnType=3".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetTransactionLedgerSummary<T>(int TrnId, int TrnType)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetTransactionLedgerSummary", "TrnId=" + TrnId.ToString() +
                        "&TrnType=" + TrnType.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Delivery note item status for one ledger over a date range. A null FrmDate or ToDate
        /// throws inside the try because ToString is called on it, and the exception reaches the
        /// caller.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptDelNoteItemwiseStatusReport<T>(string FrmDate, string ToDate, int LedgerId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptDelNoteItemwiseStatusReport",
                        "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString() +
                        "&LedgerId=" + LedgerId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Goods receipt note item status, with the same three keys as the delivery note report.
        /// Both return null rather than an empty sequence when the remote check fails.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGRNItemwiseStatusReport<T>(string FrmDate, string ToDate, int LedgerId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGRNItemwiseStatusReport",
                        "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString() +
                        "&LedgerId=" + LedgerId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Customer outstanding as of one date, filtered by area and route. ShowCreditBal is an int
        /// sent as its digits, so 1 becomes "&amp;ShowCreditBal=1". The service decides how each
        /// value is read.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetCustomerWiseOutstanding<T>(string AsOnDate, int AreaId, int RouteId, int ShowCreditBal)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetCustomerWiseOutstanding",
                        "AsOnDate=" + AsOnDate.ToString() +
                        "&AreaId=" + AreaId.ToString() +
                        "&RouteId=" + RouteId.ToString() +
                        "&ShowCreditBal=" + ShowCreditBal.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Sends only AsOnDate to "GetGetCashCollectionStat". The doubled "Get" is part of the
        /// action name and must stay as written to reach the same endpoint.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetGetCashCollectionStat<T>(string AsOnDate)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetGetCashCollectionStat", "AsOnDate=" + AsOnDate.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Bill-wise customer outstanding, with the same AsOnDate, AreaId and RouteId keys as the
        /// customer-wise report but without ShowCreditBal.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetCustomerWiseBillOutstanding<T>(string AsOnDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetCustomerWiseBillOutstanding",
                        "AsOnDate=" + AsOnDate.ToString() +
                        "&AreaId=" + AreaId.ToString() +
                        "&RouteId=" + RouteId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Supplier-wise outstanding, with the same three keys as the customer reports. The result
        /// type T is whatever the caller expects each supplier row to deserialize into.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetSupplierWiseOutstanding<T>(string AsOnDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetSupplierWiseOutstanding",
                        "AsOnDate=" + AsOnDate.ToString() +
                        "&AreaId=" + AreaId.ToString() +
                        "&RouteId=" + RouteId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Bill-wise supplier outstanding. Only the action name differs from the supplier-wise
        /// method, so both must be kept in step if the shared keys change.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetSupplierBillWiseOutstanding<T>(string AsOnDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetSupplierBillWiseOutstanding",
                        "AsOnDate=" + AsOnDate.ToString() +
                        "&AreaId=" + AreaId.ToString() +
                        "&RouteId=" + RouteId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Customer bill-wise ageing as of a date. The result comes back as an
        /// IAsyncEnumerable&lt;T&gt; from FetchService, with no conversion step in between.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetCustomerBillWiseAgeing<T>(string AsOnDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetCustomerBillWiseAgeing",
                        "AsOnDate=" + AsOnDate.ToString() +
                        "&AreaId=" + AreaId.ToString() +
                        "&RouteId=" + RouteId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Second ageing variant, sent to the distinct action "GetRptGetCustomerBillWiseAgeing2"
        /// with the same arguments as the first. Which one a screen calls decides which layout it
        /// receives.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptGetCustomerBillWiseAgeing2<T>(string AsOnDate, int AreaId, int RouteId)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptGetCustomerBillWiseAgeing2",
                        "AsOnDate=" + AsOnDate.ToString() +
                        "&AreaId=" + AreaId.ToString() +
                        "&RouteId=" + RouteId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Sales statistics over a date range with five integer switches, each sent as its decimal
        /// text. For example, IsInterState 1 and the rest 0 add
        /// "&amp;IsInterState=1&amp;IsBranch=0&amp;IsForm45=0&amp;IsTaxExempted=0&amp;AllVouchers=0"
        /// after the dates.
        /// </summary>
        public async Task<DataTable> GetRptSaleStat<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch,
            int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Seven pairs in one query. Any new filter has to be added both to the
                    // signature and to this string, or the service never sees it.
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptSaleStat", "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString() +
                        "&IsInterState=" + IsInterState.ToString() +
                        "&IsBranch=" + IsBranch.ToString() +
                        "&IsForm45=" + IsForm45.ToString() +
                        "&IsTaxExempted=" + IsTaxExempted.ToString() +
                        "&AllVouchers=" + AllVouchers.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Delivery note statistics with exactly the same seven keys as the sales statistics. The
        /// reply is converted to a DataTable, which is empty when the remote check fails.
        /// </summary>
        public async Task<DataTable> GetRptDeliveryNoteStat<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch,
                            int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptDeliveryNoteStat", "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString() +
                        "&IsInterState=" + IsInterState.ToString() +
                        "&IsBranch=" + IsBranch.ToString() +
                        "&IsForm45=" + IsForm45.ToString() +
                        "&IsTaxExempted=" + IsTaxExempted.ToString() +
                        "&AllVouchers=" + AllVouchers.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Goods receipt statistics, again with the seven-key query. Callers relying on particular
        /// columns depend on the JSON the "GetRptGoodsReceiptStat" action returns.
        /// </summary>
        public async Task<DataTable> GetRptGoodsReceiptStat<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch,
                            int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptGoodsReceiptStat", "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString() +
                        "&IsInterState=" + IsInterState.ToString() +
                        "&IsBranch=" + IsBranch.ToString() +
                        "&IsForm45=" + IsForm45.ToString() +
                        "&IsTaxExempted=" + IsTaxExempted.ToString() +
                        "&AllVouchers=" + AllVouchers.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Item-wise sales statistics, with the same filters as GetRptSaleStat but a different
        /// action, so the rows are grouped as that action returns them.
        /// </summary>
        public async Task<DataTable> GetRptSalesStatItemwise<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch,
                            int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptSalesStatItemwise", "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString() +
                        "&IsInterState=" + IsInterState.ToString() +
                        "&IsBranch=" + IsBranch.ToString() +
                        "&IsForm45=" + IsForm45.ToString() +
                        "&IsTaxExempted=" + IsTaxExempted.ToString() +
                        "&AllVouchers=" + AllVouchers.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Receipt statistics for one ledger. The dates are concatenated without ToString here, so
        /// a null date becomes empty text, for example "FrmDate=&amp;ToDate=&amp;LedgerId=3",
        /// instead of throwing.
        /// </summary>
        public async Task<DataTable> GetRecieptStatLedgerWise<T>(string FrmDate, string ToDate, int LedgerId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The controller name sits on the same line as the last key. It is still the
                    // separate third argument to FetchService, not part of the query.
                    string stringRes = await WebApiHandler.FetchService<string>("GetRecieptStatLedgerWise",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate +
                        "&LedgerId=" + LedgerId.ToString(),"FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Ledger-wise sales statistics. Like the receipt report, a null date is sent as an empty
        /// value rather than raising an exception before the request.
        /// </summary>
        public async Task<DataTable> GetRptSalesStatLedgerWise<T>(string FrmDate, string ToDate, int LedgerId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptSalesStatLedgerWise",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate +
                        "&LedgerId=" + LedgerId.ToString(), "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Ledger-wise debit note statistics, built and converted like the other ledger-wise
        /// DataTable reports.
        /// </summary>
        public async Task<DataTable> GetRptDebitNoteStatLedgerWise<T>(string FrmDate, string ToDate, int LedgerId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptDebitNoteStatLedgerWise",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate +
                        "&LedgerId=" + LedgerId.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Ledger-wise credit note statistics. It shares the three keys, and the null-date
        /// behaviour, with the debit note method above.
        /// </summary>
        public async Task<DataTable> GetRptCreditNoteStatLedgerWise<T>(string FrmDate, string ToDate, int LedgerId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptCreditNoteStatLedgerWise",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate +
                        "&LedgerId=" + LedgerId.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Ledger-wise payment statistics. The empty DataTable returned on the local path has no
        /// columns, so code that reads named columns must check the column count or row count
        /// first.
        /// </summary>
        public async Task<DataTable> GetRptPaymentStatLedgerWise<T>(string FrmDate, string ToDate, int LedgerId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptPaymentStatLedgerWise",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate +
                        "&LedgerId=" + LedgerId.ToString(),
                        "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }

        /// <summary>
        /// Journal statistics for a date range, returned as an IAsyncEnumerable&lt;T&gt;. ToString
        /// is called on both dates, so a null either way throws before the request.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptJournalStat<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptJournalStat", "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }      
        /// <summary>
        /// Stock journal statistics, with the same two keys and the same null-on-local result as
        /// the journal report.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptStockJournalStat<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptStockJournalStat", "FrmDate=" + FrmDate.ToString() +
                        "&ToDate=" + ToDate.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }        
        /// <summary>
        /// Manufacturing voucher statistics. The action name has no "Get" prefix, and the query
        /// uses "FromDate" rather than "FrmDate", for example "FromDate=a&amp;ToDate=b".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> RptManufacturingVoucherStat<T>(string FromDate, string ToDate)
        {
            IAsyncEnumerable<T> asyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    asyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("RptManufacturingVoucherStat",
                        "FromDate=" + FromDate.ToString() + "&ToDate=" + ToDate.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return asyncEnumerable;
        }
        /// <summary>
        /// Ledger-wise sales summary as a DataTable, sent with FrmDate, ToDate and LedgerId. A null
        /// date is sent as an empty value.
        /// </summary>
        public async Task<DataTable> GetRptSalesStatSummaryLedgerWise<T>(string FrmDate, string ToDate, int LedgerId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptSalesStatSummaryLedgerWise",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate +
                        "&LedgerId=" + LedgerId.ToString(), "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Ledger-wise purchase summary, the purchase counterpart of the sales summary, with the
        /// same keys.
        /// </summary>
        public async Task<DataTable> GetRptPurchaseStatSummaryLedgerWise<T>(string FrmDate, string ToDate, int LedgerId)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptPurchaseStatSummaryLedgerWise",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate +
                        "&LedgerId=" + LedgerId.ToString(), "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// Invoice-wise sales tax for a date range. It sends only the two dates, so the whole query
        /// is "FrmDate=...&amp;ToDate=..." with no id.
        /// </summary>
        public async Task<DataTable> GetRptSalesInvoiceWiseTax<T>(string FrmDate, string ToDate)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Since the dates are appended as text, their format must match what the
                    // service parses. Nothing here validates them, so an unparseable date surfaces
                    // only as a service-side failure.
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptSalesInvoiceWiseTax",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// GST sales figures split by invoice and tax percentage, fetched with only a date range
        /// and returned as a DataTable.
        /// </summary>
        public async Task<DataTable> GetRptGSTSalesInvoiceWiseTaxPercentageWise<T>(string FrmDate, string ToDate)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptGSTSalesInvoiceWiseTaxPercentageWise",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
        /// <summary>
        /// GST purchase figures split by invoice and tax percentage, the purchase-side twin of the
        /// sales method. It returns an empty table when remote login is off.
        /// </summary>
        public async Task<DataTable> GetRptGSTPurchaseInvoiceWiseTaxPercentageWise<T>(string FrmDate, string ToDate)
        {
            DataTable dataTable = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string stringRes = await WebApiHandler.FetchService<string>("GetRptGSTPurchaseInvoiceWiseTaxPercentageWise",
                        "FrmDate=" + FrmDate +
                        "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    // Conversion errors, such as a reply that is not valid row JSON, are caught
                    // below and rethrown unchanged like every other failure in this class.
                    dataTable = Util.JSONToDataTableWithJSONNet(stringRes);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dataTable;
        }
    }
}
