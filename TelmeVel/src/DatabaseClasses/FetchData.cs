/*
 * Fetches report tables and typed result sets from a remote web service for the company given at
 * construction. Each constructor stores the company and software settings and initialises
 * WebApiHandler with the company's DBname. Every fetch then goes through
 * WebApiHandler.FetchService with the caller tag "FetchData". Most methods call the service only
 * when SftInfo.RemoteLogin is not the exact string "FALSE"; otherwise the DataTable methods return
 * an empty table and the others return null. Register-style methods post a filter object and turn
 * the JSON string reply into a DataTable through Util, while the rest pass a query string or an ID
 * list and get an IAsyncEnumerable<T> back.
 */
using CyveZo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Globalization;
using TelmeVel.GeneralClasses;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        public Object Con;
        /// <summary>
        /// The field initialisers create default instances, and the constructors replace them with
        /// the caller's objects.
        /// </summary>
        private readonly Company CompanyInfo = new Company();
        /// <summary>
        /// Its RemoteLogin value gates most fetches below. The comparison is an exact,
        /// case-sensitive string inequality, so only "FALSE" itself blocks remote calls; "false" or
        /// "False" still let them run.
        /// </summary>
        readonly SoftwareInfo SftInfo = new SoftwareInfo();
        /// <summary>
        /// The two-argument constructor does not assign this field, so in that case UserInfo keeps
        /// the default CurrentUser created here.
        /// </summary>
        private readonly CurrentUser UserInfo = new CurrentUser();
        private readonly StackTrace stackTrace = new StackTrace();
        /// <summary>
        /// Turns the JSON string returned by the register and summary calls into a DataTable.
        /// </summary>
        readonly HUtil Util = new HUtil();
        /// <summary>
        /// Use this form when no user is known; the handler is initialised from the company's
        /// DBname and the software settings only.
        /// </summary>
        public FetchData(Company _CompanyInfo, SoftwareInfo _SftInfo)
        {
            this.CompanyInfo = _CompanyInfo;
            this.SftInfo = _SftInfo;
            // Running this in the constructor means the handler is set up with this company's
            // DBname before any method of the instance calls FetchService.
            WebApiHandler.InitialiseWebApiHandler(this.CompanyInfo.DBname, this.SftInfo, false);
        }
        /// <summary>
        /// Same as the two-argument constructor, but it also keeps the current user and passes it
        /// into the handler initialisation.
        /// </summary>
        public FetchData(Company _CompanyInfo, SoftwareInfo _SftInfo, CurrentUser _UserInfo)
        {
            this.CompanyInfo = _CompanyInfo;
            this.SftInfo = _SftInfo;
            this.UserInfo = _UserInfo;
            WebApiHandler.InitialiseWebApiHandler(this.CompanyInfo.DBname, this.SftInfo, this.UserInfo, false);
        }

        /// <summary>
        /// When RemoteLogin is "FALSE", this returns a new empty DataTable rather than null, so
        /// callers can read Rows without a null check. Otherwise the service's string reply is
        /// converted into the returned table.
        /// </summary>
        public async Task<DataTable> GetSumReports<T>(string RptName)
        {
            DataTable TableReturn = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The query string is "RptName=" followed by the name as given; for example,
                    // "Stock" gives "RptName=Stock". ConfigureAwait(false) lets the rest of the
                    // method continue without returning to the caller's synchronisation context.
                    string Response = await WebApiHandler.FetchService<string>("GetSumReports", "RptName=" + RptName, "FetchData", false).ConfigureAwait(false);
                    TableReturn = Util.JSONToDataTableWithJSONNet(Response);
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so failures from the handler or
                // from the JSON conversion reach the caller exactly as they were raised. Every
                // method below uses the same rethrow.
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// The result starts as null, so when RemoteLogin is "FALSE" the caller gets null rather
        /// than an empty sequence.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobGetItemPrices<T>()
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // An empty query string is sent because this call takes no parameters. In this
                    // FetchService form the type argument names the result type.
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobGetItemPrices", "", "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }
        /// <summary>
        /// Unlike MobGetItemPrices, this method has no RemoteLogin check and always calls the
        /// service, so it makes the request even when RemoteLogin is "FALSE".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobGetCustomerData<T>()
        {
            IAsyncEnumerable<T> TableReturn;
            try
            {
                TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobGetCustomerData", "", "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }
        /// <summary>
        /// Also calls the service without checking RemoteLogin, so the result is whatever
        /// FetchService returns for "MobCustOutstandingDet".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobCustOutstandingDet<T>()
        {
            IAsyncEnumerable<T> TableReturn;
            try
            {
                TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobCustOutstandingDet", "", "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }
        /// <summary>
        /// Follows the same unconditional pattern as the two methods above, with the service name
        /// "MobGetItemDet".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> MobGetItemDet<T>()
        {
            IAsyncEnumerable<T> TableReturn;
            try
            {
                TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("MobGetItemDet", "", "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Posts the filter object instead of building a query string. In this FetchService form
        /// the type argument is the filter type, and the awaited result is the raw JSON string.
        /// </summary>
        public async Task<DataTable> GetSalesOrderReg<T>(SalesOrderRegFilter GetSalesReg)
        {
            DataTable TableReturn = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Response = await WebApiHandler.FetchService<SalesOrderRegFilter>(GetSalesReg, "GetSalesOrderReg", "FetchData", false).ConfigureAwait(false);
                    // The conversion runs only on the remote path, so when RemoteLogin is "FALSE"
                    // the returned table has no columns and no rows.
                    TableReturn = Util.JSONToDataTableWithJSONNet(Response);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Same flow as GetSalesOrderReg, except that it posts a SalesRegFilter to the
        /// "GetSalesReg" service.
        /// </summary>
        public async Task<DataTable> GetSalesReg<T>(SalesRegFilter GetSalesReg)
        {
            DataTable TableReturn = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Response = await WebApiHandler.FetchService<SalesRegFilter>(GetSalesReg, "GetSalesReg", "FetchData", false).ConfigureAwait(false);
                    TableReturn = Util.JSONToDataTableWithJSONNet(Response);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Same flow again, posting a CreditNoteRegFilter to the "GetCreditNoteReg" service and
        /// returning an empty table when RemoteLogin is "FALSE".
        /// </summary>
        public async Task<DataTable> GetCreditNoteReg<T>(CreditNoteRegFilter GetCreditNoteReg)
        {
            DataTable TableReturn = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Response = await WebApiHandler.FetchService<CreditNoteRegFilter>(GetCreditNoteReg, "GetCreditNoteReg", "FetchData", false).ConfigureAwait(false);
                    TableReturn = Util.JSONToDataTableWithJSONNet(Response);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// The parameter named GetSalesReg holds a PurchaseRegFilter, which is posted to the
        /// "GetPurchaseReg" service.
        /// </summary>
        public async Task<DataTable> GetPurchaseReg<T>(PurchaseRegFilter GetSalesReg)
        {
            DataTable TableReturn = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Response = await WebApiHandler.FetchService<PurchaseRegFilter>(GetSalesReg, "GetPurchaseReg", "FetchData", false).ConfigureAwait(false);
                    TableReturn = Util.JSONToDataTableWithJSONNet(Response);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }
        /// <summary>
        /// Takes the same PurchaseRegFilter type as GetPurchaseReg but calls "GetPurchaseOrderReg",
        /// so both purchase registers are queried with one filter shape.
        /// </summary>
        public async Task<DataTable> GetPurchaseOrderReg<T>(PurchaseRegFilter GetSalesReg)
        {
            DataTable TableReturn = new DataTable();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Response = await WebApiHandler.FetchService<PurchaseRegFilter>(GetSalesReg, "GetPurchaseOrderReg", "FetchData", false).ConfigureAwait(false);
                    TableReturn = Util.JSONToDataTableWithJSONNet(Response);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// No RemoteLogin check guards this method, so the request is made in every mode.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPendingGRNItemIAsyncEnumerable<T>(List<Int64> GrnLst)
        {
            IAsyncEnumerable<T> TableReturn;
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Id", typeof(Int64));
                // A null GrnLst fails here at GrnLst.Count, before any request is made, and the
                // resulting exception is rethrown to the caller.
                for (int i = 0; i < GrnLst.Count; ++i)
                {
                    DataRow dr = dt.NewRow();
                    dr["Id"] = GrnLst[i];
                    dt.Rows.Add(dr);
                }
                // GrnLst is passed to FetchService as the body, together with an extra empty
                // string argument. An empty list still produces a request.
                TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>(GrnLst, "GetPendingGRNItemList", "FetchData", false, "").ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Sends an Int64 ID list to the "GetPendingDeliveryNoteItemList" service in the same way
        /// as GetPendingGRNItemIAsyncEnumerable, again with no RemoteLogin check.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPendingDeliveryNoteItemIAsyncEnumerable<T>(List<Int64> GrnLst)
        {
            IAsyncEnumerable<T> TableReturn;
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Id", typeof(Int64));
                for (int i = 0; i < GrnLst.Count; ++i)
                {
                    DataRow dr = dt.NewRow();
                    dr["Id"] = GrnLst[i];
                    dt.Rows.Add(dr);
                }
                TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>(GrnLst, "GetPendingDeliveryNoteItemList", "FetchData", false, "").ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Takes Int32 IDs rather than Int64 and posts the list to
        /// "GetSalesOrderItemDetOrderItemWise"; a null list fails at Count, just as in the methods
        /// above.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalesOrderItemDetOrderItemWise<T>(List<Int32> GrnLst)
        {
            IAsyncEnumerable<T> TableReturn;
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Id", typeof(Int32));
                for (int i = 0; i < GrnLst.Count; ++i)
                {
                    DataRow dr = dt.NewRow();
                    dr["Id"] = GrnLst[i];
                    dt.Rows.Add(dr);
                }
                TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>(GrnLst, "GetSalesOrderItemDetOrderItemWise", "FetchData", false, "").ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Has no RemoteLogin check, so it calls the service whatever the remote login setting.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRawMaterial<T>(Int32 ItemId, double BaseUnitQty)
        {
            IAsyncEnumerable<T> TableReturn;
            try
            {
                // The query string is built by plain concatenation. For example, ItemId 5 and
                // BaseUnitQty 2.5 give "ItemId=5&BaseUnitQty=2.5", with the double formatted by
                // the invariant culture's ToString.
                TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRawMaterial", "ItemId=" + ItemId + "&BaseUnitQty=" + BaseUnitQty.ToString(CultureInfo.InvariantCulture), "FetchData", false).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Returns null without making a request when RemoteLogin is "FALSE".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetManufacturingVchItemCmpDet<T>(Int32 PurchaseId, Int32 ItemId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Both integers are concatenated into the query; for example, PurchaseId 12
                    // and ItemId 7 give "PurchaseId=12&ItemId=7".
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetManufacturingVchItemCmpDet", "PurchaseId=" + PurchaseId + "&ItemId=" + ItemId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Posts an Int32 ID list to the "GetTaxConfigComponentsList" service, using the same
        /// body-plus-empty-string form as the pending GRN method.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetTaxConfigComponentsIAsyncEnumerable<T>(List<Int32> GrnLst)
        {
            IAsyncEnumerable<T> TableReturn;
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Id", typeof(Int32));
                for (int i = 0; i < GrnLst.Count; ++i)
                {
                    DataRow dr = dt.NewRow();
                    dr["Id"] = GrnLst[i];
                    dt.Rows.Add(dr);
                }
                TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>(GrnLst, "GetTaxConfigComponentsList", "FetchData", false, "").ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        public Task<IAsyncEnumerable<T>> GetFMRecieptToConvert<T>()
        {
            return Task.FromResult<IAsyncEnumerable<T>>(null);
        }

        /// <summary>
        /// Returns null when RemoteLogin is "FALSE"; otherwise it returns what the
        /// "GetAllPriceList" service sends back for the formatted Mrp.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetAllPriceList<T>(double Mrp)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The Mrp double is formatted with the invariant culture. For example, 99.5
                    // gives "Mrp=99.5", where the decimal separator is a full stop.
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetAllPriceList", "Mrp=" + Mrp.ToString(CultureInfo.InvariantCulture), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// The service name "GetLedgerwisePendingGRNList" differs from the method name, so search
        /// by that string when tracing the server side.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLedgerwisePendingGRNIAsyncEnumerable<T>(Int32 LedgerId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // LedgerId is concatenated directly; for example, 42 gives "LedgerId=42".
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLedgerwisePendingGRNList", "LedgerId=" + LedgerId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Uses the same "LedgerId=" query form as the pending GRN lookup, sent to the
        /// "GetConnectedBankingInfo" service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetConnectedBankingInfo<T>(Int32 LedgerId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetConnectedBankingInfo", "LedgerId=" + LedgerId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// The query key here is "PaymentId", not "LedgerId"; for example, PaymentId 9 gives
        /// "PaymentId=9".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetConnectedBankingPaymentTransactionInfo<T>(Int32 PaymentId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetConnectedBankingPaymentTransactionInfo", "PaymentId=" + PaymentId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Sends the request to the "GetCrCustomerInvList" service and returns null when
        /// RemoteLogin is "FALSE".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCrCustomerInvIAsyncEnumerable<T>(Int32 LedgerId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCrCustomerInvList", "LedgerId=" + LedgerId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Same shape as the pending GRN lookup, with the service name
        /// "GetLedgerwisePendingDNList".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLedgerwisePendingDNIAsyncEnumerable<T>(Int32 LedgerId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLedgerwisePendingDNList", "LedgerId=" + LedgerId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// DateWise is optional and defaults to false.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPendingSalesOrderDayCustItemWise<T>(string BillDate, Int32 LedgerId, bool DateWise = false)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // BillDate is inserted exactly as the caller passes it, so the caller decides
                    // its format. DateWise is appended through bool's ToString; for example,
                    // LedgerId 3 with the default gives "&LedgerId=3&DateWise=False".
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPendingSalesOrderDayCustItemWise", "BillDate=" + BillDate + "&LedgerId=" + LedgerId + "&DateWise=" + DateWise, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        public async Task<IAsyncEnumerable<T>> GetItemSchemeDet<T>(Int64 ItemId, double ItemQty, string BillDate, double ItemTot)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ItemQty and ItemTot use the invariant culture so that the decimal separator
                    // does not follow the machine's culture. For example, ItemId 10, ItemQty 1.5
                    // and ItemTot 300 give "ItemId=10&ItemQty=1.5&BillDate=" followed by the
                    // caller's date and "&ItemTot=300".
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemSchemeDet", "ItemId=" + ItemId + "&ItemQty=" + ItemQty.ToString(CultureInfo.InvariantCulture) + "&BillDate=" + BillDate + "&ItemTot=" + ItemTot.ToString(CultureInfo.InvariantCulture), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }



        /// <summary>
        /// The query key is "LedgId", matching the parameter name, and GetLedgerWisePayableRef uses
        /// the same key.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLedgerWiseRecivableRef<T>(Int32 LedgId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLedgerWiseRecivableRef", "LedgId=" + LedgId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }


        public Task<IAsyncEnumerable<T>> GetDeviceInfo<T>(Int32 DeviceId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Task.FromResult(TableReturn);
        }
        /// <summary>
        /// DeviceUID goes into the query as passed; for example, "abc" gives "DeviceUID=abc".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDeviceInfoFromUid<T>(string DeviceUID)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDeviceInfoFromUid", "DeviceUID=" + DeviceUID, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }
        /// <summary>
        /// Takes no parameters, so an empty query string is sent to the "GetAndroidDeviceList"
        /// service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetAndroidDeviceIAsyncEnumerable<T>()
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetAndroidDeviceList", "", "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }
        

        public Task<IAsyncEnumerable<T>> GetFMSalesOrderChildToConvert<T>(Int32 ItemId, Int32 PlistId, Int32 LedgerId, Int32 GodownId = 1)
        {
            return Task.FromResult<IAsyncEnumerable<T>>(null);
        }
        /// <summary>
        /// Builds the query "RptId=" plus the number; for example, RptId 4 gives "RptId=4". The
        /// four register-filter methods below follow the same pattern and differ only in their
        /// service name.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalesRegFilter<T>(int RptId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalesRegFilter", "RptId=" + RptId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Uses the same "RptId=" query, sent to the "GetSalesOrderRegFilter" service, and returns
        /// null when RemoteLogin is "FALSE".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalesOrderRegFilter<T>(int RptId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalesOrderRegFilter", "RptId=" + RptId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Uses the same "RptId=" query, sent to the "GetPurchaseOrderRegFilter" service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPurchaseOrderRegFilter<T>(int RptId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPurchaseOrderRegFilter", "RptId=" + RptId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Uses the same "RptId=" query, sent to the "GetCreditNoteRegFilter" service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCreditNoteRegFilter<T>(int RptId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCreditNoteRegFilter", "RptId=" + RptId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Uses the same "RptId=" query, sent to the "GetPurchaseRegFilter" service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPurchaseRegFilter<T>(int RptId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPurchaseRegFilter", "RptId=" + RptId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        /// <summary>
        /// Takes no parameters, so an empty query string is sent, and null is returned when
        /// RemoteLogin is "FALSE".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalesDeliveryIncentiveDefnition<T>()
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalesDeliveryIncentiveDefnition", "", "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        public async Task<IAsyncEnumerable<T>> GetSalesManSum<T>(Int32 LedgerId, string ToDate)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ToDate is appended unchanged after the ledger; for example, LedgerId 3 gives
                    // "LedgerId=3&ToDate=" followed by the caller's string.
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalesManSum", "LedgerId=" + LedgerId + "&ToDate=" + ToDate, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }


        public Task<IAsyncEnumerable<T>> GetMobUploadDataCustomer<T>(string ToDate)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Task.FromResult(TableReturn);
        }
        public Task<IAsyncEnumerable<T>> GetMobUploadDataItem<T>(string ToDate)
        {
            return Task.FromResult<IAsyncEnumerable<T>>(null);
        }
        public Task<IAsyncEnumerable<T>> GetMobUploadDataOutStanding<T>(string ToDate)
        {
            return Task.FromResult<IAsyncEnumerable<T>>(null);
        }
        public Task<IAsyncEnumerable<T>> GetMobUploadDataPriceIAsyncEnumerable<T>(string ToDate)
        {
            return Task.FromResult<IAsyncEnumerable<T>>(null);
        }
        public Task<IAsyncEnumerable<T>> GetMobUploadDataStock<T>(string ToDate)
        {
            return Task.FromResult<IAsyncEnumerable<T>>(null);
        }

        /// <summary>
        /// Mirrors GetLedgerWiseRecivableRef with the "LedgId=" key, sent to the
        /// "GetLedgerWisePayableRef" service.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLedgerWisePayableRef<T>(Int32 LedgId)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLedgerWisePayableRef", "LedgId=" + LedgId, "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }

        public async Task<IAsyncEnumerable<T>> GetPriceListItemWise<T>(Int32 ItemId, double Mrp)
        {
            IAsyncEnumerable<T> TableReturn = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Combines the integer ItemId with the invariant-formatted Mrp; for example,
                    // ItemId 5 and Mrp 120.75 give "ItemId=5&Mrp=120.75".
                    TableReturn = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPriceListItemWise", "ItemId=" + ItemId + "&Mrp=" + Mrp.ToString(CultureInfo.InvariantCulture), "FetchData", false).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return TableReturn;
        }






    }
}
