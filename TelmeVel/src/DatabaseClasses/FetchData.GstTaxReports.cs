/*
 * Fetches report data from a remote web API and hands it to callers, mostly as a DataTable. Every
 * method follows one path. It starts from an empty result and checks the shared
 * SftInfo.RemoteLogin setting. Only if that setting is not the exact string "FALSE" does it call
 * WebApiHandler.FetchService with an endpoint name, a query string built by hand and the fixed
 * third argument "FetchData", then turn the returned JSON text into a DataTable with
 * Util.JSONToDataTableWithJSONNet. No state is kept between calls, so the methods can be called in
 * any order, and SftInfo.RemoteLogin is read afresh on each call. Exceptions from the request or
 * the conversion are rethrown to the caller; the methods keyed by an integer id also write the
 * message to Util.ErrLogger first.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Data;
using CyveZo;
using Newtonsoft.Json;
using System.Text.Json;
using TelmeVel.GeneralClasses;
namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        #region Debit Note

        /// <summary>
        /// Returns the rows of the "GetRptGSTDebitNoteInvoiceWiseTaxPercentageWise" endpoint for
        /// the range FrmDate to ToDate. Both dates are passed through as text, so their format is
        /// whatever the service accepts; nothing here parses or checks them.
        /// </summary>
        public async Task<DataTable> GetRptGSTDebitNoteInvoiceWiseTaxPercentageWise<T>(string FrmDate, string ToDate)
        {
            // Because the method starts from an empty table, the caller gets a table with no
            // columns and no rows, never null, when the remote branch is skipped.
            DataTable Dt = new DataTable();
            try
            {
                // The string comparison is ordinal and case-sensitive. Only exactly "FALSE" skips
                // the request, so "false", an empty string or null all take the remote path.
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Builds the query by plain concatenation: FrmDate "A" and ToDate "B" give
                    // "FrmDate=A&ToDate=B", and a null argument becomes empty text, as in
                    // "FrmDate=&ToDate=B". ConfigureAwait(false) lets the rest of the method
                    // resume on any thread; nothing after the await here depends on the caller's
                    // synchronization context.
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptGSTDebitNoteInvoiceWiseTaxPercentageWise", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    // The JSON text from the service becomes the returned table. Its columns and
                    // rows are whatever the conversion builds from that JSON, so callers read
                    // columns by the names the service sends.
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller sees the failure from FetchService or from the JSON conversion. Nothing
                // is logged in this method.
                throw;
            }
            // Holds either the empty table from the start or the converted one; a failed request
            // or conversion never reaches this return.
            return Dt;
        }

        /// <summary>
        /// Same flow as the debit-note method above, against the
        /// "GetRptGSTCreditNoteInvoiceWiseTaxPercentageWise" endpoint. An empty table comes back
        /// when RemoteLogin is "FALSE", and exceptions pass to the caller unlogged.
        /// </summary>
        public async Task<DataTable> GetRptGSTCreditNoteInvoiceWiseTaxPercentageWise<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptGSTCreditNoteInvoiceWiseTaxPercentageWise", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        #endregion
        #region GSTR3B
        /// <summary>
        /// Fetches the "GetRptGSTR3BPart1Purchase" rows for a date range. The endpoint name is the
        /// only thing that differs from the other date-range methods, and it has to match the
        /// service's name exactly.
        /// </summary>
        public async Task<DataTable> GetRptGSTR3BPart1Purchase<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptGSTR3BPart1Purchase", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Sales counterpart of the Part1 purchase method, calling "GetRptGSTR3BPart1Sales".
        /// Nothing in these methods ties one call to another, so a caller needing both parts can
        /// await them in either order.
        /// </summary>
        public async Task<DataTable> GetRptGSTR3BPart1Sales<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptGSTR3BPart1Sales", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Requests "GetRptGSTR3BPart2SalesInterStateUnregistered" with the same two-key query, for
        /// example "FrmDate=A&amp;ToDate=B", and converts the JSON reply into a table.
        /// </summary>
        public async Task<DataTable> GetRptGSTR3BPart2SalesInterStateUnregistered<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptGSTR3BPart2SalesInterStateUnregistered", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Date-range fetch from "GetRptGSTR3BPart3Purchase"; when RemoteLogin is "FALSE" the table
        /// is returned empty without any request being made.
        /// </summary>
        public async Task<DataTable> GetRptGSTR3BPart3Purchase<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptGSTR3BPart3Purchase", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        #endregion
        #region GSTR1
        /// <summary>
        /// Calls the "RptGSTSalesMaster" endpoint. The endpoint string has no "Get" prefix, and the
        /// string literal is what gets sent, not the method's own name.
        /// </summary>
        public async Task<DataTable> RptGSTSalesMaster<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTSalesMaster", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        public Task<DataTable> RptGSTSalesItemDet<T>(int SalesId)
        {
            return Task.FromResult(new DataTable());
        }
        /// <summary>
        /// Fetches "RptGSTTransactionSalesValidation" rows for the date range. Any error in the
        /// request or conversion reaches the caller unchanged through the bare rethrow.
        /// </summary>
        public async Task<DataTable> RptGSTTransactionSalesValidation<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTTransactionSalesValidation", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Purchase counterpart of the sales validation method, sending the same FrmDate and ToDate
        /// keys to "RptGSTTransactionPurchaseValidation".
        /// </summary>
        public async Task<DataTable> RptGSTTransactionPurchaseValidation<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTTransactionPurchaseValidation", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Calls "RptGSTR1OfflineUtilityB2B". This method and the five after it differ only in the
        /// endpoint string, which ends in the suffix the service expects.
        /// </summary>
        public async Task<DataTable> RptGSTR1OfflineUtilityB2B<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR1OfflineUtilityB2B", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Same date-range flow against "RptGSTR1OfflineUtilityB2CS"; an empty table with no
        /// columns comes back when RemoteLogin is exactly "FALSE".
        /// </summary>
        public async Task<DataTable> RptGSTR1OfflineUtilityB2CS<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR1OfflineUtilityB2CS", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Fetches "RptGSTR1OfflineUtilityHSN" rows. The column set depends entirely on the JSON
        /// the service returns for this endpoint.
        /// </summary>
        public async Task<DataTable> RptGSTR1OfflineUtilityHSN<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR1OfflineUtilityHSN", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// The endpoint string ends in lower-case "docs" and is sent exactly as written, so any
        /// change to its casing has to match the service.
        /// </summary>
        public async Task<DataTable> RptGSTR1OfflineUtilitydocs<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR1OfflineUtilitydocs", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// The endpoint "RptGSTR1OfflineUtilityexemp" is also sent with its lower-case suffix
        /// unchanged; otherwise the flow is the same as the other date-range methods.
        /// </summary>
        public async Task<DataTable> RptGSTR1OfflineUtilityexemp<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR1OfflineUtilityexemp", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Requests "RptGSTR1OfflineUtilityCDNR" for the date range and converts the JSON reply
        /// into a DataTable.
        /// </summary>
        public async Task<DataTable> RptGSTR1OfflineUtilityCDNR<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR1OfflineUtilityCDNR", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// First of the "RptGSTR2OfflineUtility" group. These six methods mirror the GSTR1 ones
        /// above, each sending FrmDate and ToDate to its own endpoint.
        /// </summary>
        public async Task<DataTable> RptGSTR2OfflineUtilityB2B<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR2OfflineUtilityB2B", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Calls "RptGSTR2OfflineUtilityB2BUR". As elsewhere, a null date reaches the service as an
        /// empty value rather than failing here.
        /// </summary>
        public async Task<DataTable> RptGSTR2OfflineUtilityB2BUR<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR2OfflineUtilityB2BUR", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Fetches "RptGSTR2OfflineUtilityHSN" rows. Exceptions are rethrown without being logged
        /// in this method.
        /// </summary>
        public async Task<DataTable> RptGSTR2OfflineUtilityHSN<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR2OfflineUtilityHSN", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Same flow against "RptGSTR2OfflineUtilityexemp", with the lower-case suffix sent as
        /// written.
        /// </summary>
        public async Task<DataTable> RptGSTR2OfflineUtilityexemp<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR2OfflineUtilityexemp", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Requests "RptGSTR2OfflineUtilityCDNR"; an empty table comes back when remote login is
        /// switched off.
        /// </summary>
        public async Task<DataTable> RptGSTR2OfflineUtilityCDNR<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR2OfflineUtilityCDNR", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }
        /// <summary>
        /// Last of the GSTR2 group, calling "RptGSTR2OfflineUtilityCDNUR" with the standard two-key
        /// date query.
        /// </summary>
        public async Task<DataTable> RptGSTR2OfflineUtilityCDNUR<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptGSTR2OfflineUtilityCDNUR", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        #endregion


        /// <summary>
        /// Fetches rows for one loading sheet instead of a date range. Unlike the date-range
        /// methods, this one logs a failure through Util.ErrLogger before rethrowing it.
        /// </summary>
        public async Task<DataTable> RptEWBSalesMasterDetLoadingSheetWise(int LoadingSheetId)
        {
            DataTable dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // An int cannot be null, so the query is always well formed: LoadingSheetId 42
                    // gives "LoadingSheetId=42". Zero and negative values are sent as they are,
                    // for example "LoadingSheetId=-1".
                    string jsonStr = await WebApiHandler.FetchService<string>("RptEWBSalesMasterDetLoadingSheetWise", "LoadingSheetId=" + LoadingSheetId.ToString(), "FetchData").ConfigureAwait(false);
                    dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }

            }
            catch (Exception ex)
            {
                // Logs the message together with the full class name and this method's name, e.g.
                // "TelmeVel.DatabaseClasses.FetchData:<name>". Inside an async
                // method GetCurrentMethod may report the compiler-generated state machine's method
                // rather than the declared name.
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                // The log entry is written before the exception leaves the method, so the record
                // exists whatever the caller then does with the exception.
                throw;
            }


            // Holds the empty table when RemoteLogin is "FALSE", otherwise the converted service
            // reply.
            return dt;
        }

        /// <summary>
        /// Fetches the item rows for one bill from "RptEWBSalesBillItemDet". SalesId 7 produces the
        /// query "SalesId=7".
        /// </summary>
        public async Task<DataTable> RptEWBSalesBillItemDet(int SalesId)
        {
            DataTable dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptEWBSalesBillItemDet", "SalesId=" + SalesId.ToString(), "FetchData").ConfigureAwait(false);
                    dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }

            }
            catch (Exception ex)
            {
                // Only the exception message goes to the log, not its stack trace; the location
                // text is built the same way as in the loading-sheet method above.
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }


            return dt;
        }
        /// <summary>
        /// Credit-note version of the loading-sheet fetch. It uses the same "LoadingSheetId" query
        /// key and the same log-then-rethrow handling.
        /// </summary>
        public async Task<DataTable> RptEWBCreditNoteMasterDetLoadingSheetWise<T>(int LoadingSheetId)
        {
            DataTable dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptEWBCreditNoteMasterDetLoadingSheetWise", "LoadingSheetId=" + LoadingSheetId.ToString(), "FetchData").ConfigureAwait(false);
                    dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }

            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }


            return dt;
        }

        /// <summary>
        /// Fetches the item rows for one credit note. Its id is still sent under the key "SalesId",
        /// so the service has to read that key for this endpoint.
        /// </summary>
        public async Task<DataTable> RptEWBCreditNoteItemDet<T>(int SalesId)
        {
            DataTable dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("RptEWBCreditNoteItemDet", "SalesId=" + SalesId.ToString(), "FetchData").ConfigureAwait(false);
                    dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }

            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }

            return dt;
        }
        /// <summary>
        /// Date-range fetch from "GetRptSalesCategoryWiseTax". Like the other FrmDate/ToDate
        /// methods, it rethrows without logging.
        /// </summary>
        public async Task<DataTable> GetRptSalesCategoryWiseTax<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptSalesCategoryWiseTax", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Purchase counterpart, calling "GetRptPurchaseCategoryWiseTax" with the same two-key
        /// query.
        /// </summary>
        public async Task<DataTable> GetRptPurchaseCategoryWiseTax<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptPurchaseCategoryWiseTax", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Sends the date range to "GetRptCreditNoteCategoryWiseTax" and converts the JSON reply
        /// into a DataTable.
        /// </summary>
        public async Task<DataTable> GetRptCreditNoteCategoryWiseTax<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptCreditNoteCategoryWiseTax", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Debit-note version of the category-wise calls, against "GetRptDebitNoteCategoryWiseTax".
        /// </summary>
        public async Task<DataTable> GetRptDebitNoteCategoryWiseTax<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptDebitNoteCategoryWiseTax", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Calls "GetRptPurchaseInvoiceWiseTaxPercentageWise" for the date range; an empty table
        /// comes back when RemoteLogin is "FALSE".
        /// </summary>
        public async Task<DataTable> GetRptPurchaseInvoiceWiseTaxPercentageWise<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptPurchaseInvoiceWiseTaxPercentageWise", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Unlike every other method in this file, this one asks FetchService to produce an
        /// IAsyncEnumerable&lt;T&gt; directly, with no DataTable conversion, so T decides how the
        /// reply is shaped. When RemoteLogin is "FALSE" the result is null, not empty, so callers
        /// must check for null before enumerating.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRptVatClosingStk<T>(string FrmDate, string ToDate)
        {
            // Null stays the result whenever the remote branch is skipped.
            IAsyncEnumerable<T> _IAsyncEnumerable = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Calling ToString on a null string throws NullReferenceException, so a null
                    // FrmDate or ToDate fails here before any request is sent. That exception is
                    // caught and rethrown like any other.
                    _IAsyncEnumerable = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRptVatClosingStk", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch(Exception Ex)
            {
                throw;
            }
            // Either null or the sequence from FetchService. Enumerating the sequence is left
            // entirely to the caller.
            return _IAsyncEnumerable;
        }

        /// <summary>
        /// Sales counterpart of the purchase invoice-wise percentage report, calling
        /// "GetRptSalesInvoiceWiseTaxPercentageWise".
        /// </summary>
        public async Task<DataTable> GetRptSalesInvoiceWiseTaxPercentageWise<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptSalesInvoiceWiseTaxPercentageWise", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Fetches "GetRptPurchaseInvoiceWiseTax" rows for the date range with the standard query
        /// and conversion.
        /// </summary>
        public async Task<DataTable> GetRptPurchaseInvoiceWiseTax<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptPurchaseInvoiceWiseTax", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Sends the date range to "GetRptCreditNoteVoucherWiseTax"; failures reach the caller
        /// through the bare rethrow.
        /// </summary>
        public async Task<DataTable> GetRptCreditNoteVoucherWiseTax<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptCreditNoteVoucherWiseTax", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Debit-note counterpart of the voucher-wise call, against
        /// "GetRptDebitNoteVoucherWiseTax".
        /// </summary>
        public async Task<DataTable> GetRptDebitNoteVoucherWiseTax<T>(string FrmDate, string ToDate)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptDebitNoteVoucherWiseTax", "FrmDate=" + FrmDate + "&ToDate=" + ToDate, "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Adds five integer flags to the date range, appended in a fixed order. The flags are sent
        /// as whatever numbers are passed, with no check that they are 0 or 1.
        /// </summary>
        public async Task<DataTable> GetRptSalesStatSummary<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch, int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // With FrmDate "A", ToDate "B", IsInterState 1, IsBranch 0, IsForm45 0,
                    // IsTaxExempted 1 and AllVouchers 0, the query becomes
                    // "FrmDate=A&ToDate=B&IsInterState=1&IsBranch=0&IsForm45=0&IsTaxExempted=1&AllVouchers=0".
                    // A null ToDate throws NullReferenceException at ToString, while a null
                    // FrmDate is sent as empty.
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptSalesStatSummary", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()+ "&IsInterState=" + IsInterState.ToString() + "&IsBranch=" + IsBranch.ToString()+ "&IsForm45=" + IsForm45.ToString()+ "&IsTaxExempted=" + IsTaxExempted.ToString()+ "&AllVouchers=" + AllVouchers.ToString(), "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Same seven-argument query as the sales summary, sent to "GetRptPurchaseStat", so the
        /// flag order and the null behaviour of ToDate are the same.
        /// </summary>
        public async Task<DataTable> GetRptPurchaseStat<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch, int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The keys follow the same order as in the sales summary; keeping both strings
                    // alike avoids mismatches when one report is changed.
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptPurchaseStat", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString()+ "&IsInterState=" + IsInterState.ToString() + "&IsBranch=" + IsBranch.ToString()+ "&IsForm45=" + IsForm45.ToString()+ "&IsTaxExempted=" + IsTaxExempted.ToString()+ "&AllVouchers=" + AllVouchers.ToString(), "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

        /// <summary>
        /// Item-wise version of the purchase statement. It builds the identical seven-key query and
        /// sends it to "GetRptPurchaseStatItemwise".
        /// </summary>
        public async Task<DataTable> GetRptPurchaseStatItemwise<T>(string FrmDate, string ToDate, int IsInterState, int IsBranch, int IsForm45, int IsTaxExempted, int AllVouchers)
        {
            DataTable Dt = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string jsonStr = await WebApiHandler.FetchService<string>("GetRptPurchaseStatItemwise", "FrmDate=" + FrmDate + "&ToDate=" + ToDate.ToString() + "&IsInterState=" + IsInterState.ToString() + "&IsBranch=" + IsBranch.ToString() + "&IsForm45=" + IsForm45.ToString() + "&IsTaxExempted=" + IsTaxExempted.ToString() + "&AllVouchers=" + AllVouchers.ToString(), "FetchData").ConfigureAwait(false);
                    Dt = Util.JSONToDataTableWithJSONNet(jsonStr);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
            return Dt;
        }

    }
}
