/*
 * Fetches e-invoice and e-way bill source data for one document id from a web API, calling a named
 * service with "FetchData" and a single key=value argument. Most methods ask for a JSON string and
 * turn it into a DataTable with Util.JSONToDataTableWithJSONNet. The debit note header instead
 * lets the handler produce an IAsyncEnumerable<T> directly. The methods share no state, so they
 * can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TelmeVel.GeneralClasses;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        public async Task<DataTable> EInvoiceGetCreditNoteLineDetail(int CreditId)
        {
            // The catch only rethrows with throw;, so any failure from the service call or the
            // JSON conversion reaches the caller with its original stack trace.
            try
            {
                // ConfigureAwait(false) lets the conversion run off the caller's synchronization
                // context.
                return Util.JSONToDataTableWithJSONNet(await WebApiHandler.FetchService<string>("EInvoiceGetCreditNoteLineDetail", $"Id={CreditId}", "FetchData").ConfigureAwait(false));
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// The caller picks T and the handler deserializes straight into it, so no DataTable
        /// conversion takes place here.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> EInvoiceGetDebitNoteHeader<T>(int DebitId)
        {
            try
            {
                // The e-invoice methods send the id under the generic key "Id", unlike the e-way
                // bill methods below.
                return await WebApiHandler.FetchService<IAsyncEnumerable<T>>("EInvoiceGetDebitNoteHeader", $"Id={DebitId}", "FetchData").ConfigureAwait(false);
            }
            catch (Exception) { throw; }
        }
        public async Task<DataTable> EInvoiceGetDebitNoteLineDetail(int DebitId)
        {
            try
            {
                return  Util.JSONToDataTableWithJSONNet(await WebApiHandler.FetchService<string>("EInvoiceGetDebitNoteLineDetail", $"Id={DebitId}", "FetchData").ConfigureAwait(false));
            }
            catch (Exception) { throw; }
        }
        public async Task<DataTable> EWayBillGetSalesInvoiceHeader(int SalesId)
        {
            DataTable DT = new DataTable();
            try
            {
                // This call has no ConfigureAwait(false), so the conversion resumes on the
                // caller's captured context, for example a UI thread.
                String StrRes = await WebApiHandler.FetchService<String>("EWayBillGetSalesInvoiceHeader", $"SalesId={SalesId}", "FetchData");
                DT = Util.JSONToDataTableWithJSONNet(StrRes);
            }
            catch (Exception) { throw; }
            return DT;
        }
        public async Task<DataTable> EWayBillGetDeliveryNoteHeader(int DeliveryNoteId)
        {
            DataTable DT = new DataTable();
            try
            {
                // The header and the item detail below send the same key, DeliveryNoteId, to
                // different services.
                String StrRes = await WebApiHandler.FetchService<String>("EWayBillGetDeliveryNoteHeader", $"DeliveryNoteId={DeliveryNoteId}", "FetchData");
                DT = Util.JSONToDataTableWithJSONNet(StrRes);
            }
            catch (Exception) { throw; }
            return DT;
        }
        public async Task<DataTable> EWBDeliveryNoteItemDet(int DeliveryNoteId)
        {
            DataTable DT = new DataTable();
            try
            {
                String StrRes = await WebApiHandler.FetchService<String>("EWBDeliveryNoteItemDet", $"DeliveryNoteId={DeliveryNoteId}", "FetchData");
                DT = Util.JSONToDataTableWithJSONNet(StrRes);
            }
            catch (Exception) { throw; }
            return DT;
        }
        public async Task<DataTable> EWayBillGetStkJournalHeader(int StkJournalId)
        {
            DataTable DT = new DataTable();
            try
            {
                // The stock journal header and item detail both send the id as StkJournalId.
                String StrRes = await WebApiHandler.FetchService<String>("EWayBillGetStkJournalHeader", $"StkJournalId={StkJournalId}", "FetchData");
                DT = Util.JSONToDataTableWithJSONNet(StrRes);
            }
            catch (Exception) { throw; }
            return DT;
        }
        public async Task<DataTable> EWBStkJournalItemDet(int StkJournalId)
        {
            DataTable DT = new DataTable();
            try
            {
                String StrRes = await WebApiHandler.FetchService<String>("EWBStkJournalItemDet", $"StkJournalId={StkJournalId}", "FetchData");
                DT = Util.JSONToDataTableWithJSONNet(StrRes);
            }
            catch (Exception) { throw; }
            return DT;
        }
    }
}
