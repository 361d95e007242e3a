/*
 * Fetches print details, lookup lists and date-range search lists for the application from a
 * remote web API. Each method passes WebApiHandler.FetchService three things: an operation name, a
 * query string built by joining name=value pairs with '&', and the fixed text "FetchData". The
 * print methods block on the fetch, convert the result to a DataSet with GetAsDataSet, and hand it
 * back as an already completed task. The list methods await the fetch and return the result typed
 * as IAsyncEnumerable<T>. Most methods first read the shared SftInfo.RemoteLogin setting and skip
 * the request when it is "FALSE", so callers get an empty DataSet or a null list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Threading.Tasks;
using TelmeVel.GeneralClasses;
using Newtonsoft.Json;
using CyveZo;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        /// <summary>
        /// Builds a DataSet of payment print details for one record by calling the
        /// "GetPrnPaymentDet" operation with the query "Id=&lt;Id&gt;"; Id 42, for example, sends
        /// "Id=42". The method is not async: it waits on the fetch through .Result and wraps the
        /// finished DataSet with Task.FromResult. So a failed fetch throws straight to the caller,
        /// wrapped in an AggregateException by .Result, instead of being stored in the returned
        /// task.
        /// </summary>
        public Task<DataSet> GetPrnPaymentDet<T>(int Id)
        {
            // Starts as an empty DataSet with no tables, so the caller still gets a non-null
            // result when the remote call is skipped.
            DataSet ds = new DataSet();
            try
            {
                // The string comparison is ordinal and case-sensitive. Only the exact text FALSE
                // skips the request; any other value, including null or "false", lets it go ahead.
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    ds = (WebApiHandler.FetchService<PrnObj_Payment>("GetPrnPaymentDet", "Id=" + Id.ToString(), "FetchData")).Result.GetAsDataSet();
                }                
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace intact;
                // the catch adds no handling of its own.
                throw;
            }
            return Task.FromResult(ds);
        }

        /// <summary>
        /// Follows the same blocking pattern as GetPrnPaymentDet. It calls "GetPrnSalesOrderDet",
        /// reads the reply as PrnObj_SalesOrder and converts it to a DataSet; an empty DataSet
        /// comes back when remote login is FALSE.
        /// </summary>
        public Task<DataSet> GetPrnSalesOrderDet<T>(int Id)
        {
            DataSet ds = new DataSet();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    ds = (WebApiHandler.FetchService<PrnObj_SalesOrder>("GetPrnSalesOrderDet", "Id=" + Id.ToString(), "FetchData")).Result.GetAsDataSet();
                }                
            }
            catch (Exception)
            {
                throw;
            }
            return Task.FromResult(ds);
        }

        /// <summary>
        /// Same blocking pattern for the "GetPrnPurchaseBillDet" operation, reading the reply as
        /// PrnObj_Purchase before turning it into a DataSet.
        /// </summary>
        public Task<DataSet> GetPrnPurchaseBillDet<T>(int Id)
        {
            DataSet ds = new DataSet();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    ds = (WebApiHandler.FetchService<PrnObj_Purchase>("GetPrnPurchaseBillDet", "Id=" + Id.ToString(), "FetchData")).Result.GetAsDataSet();
                }                
            }
            catch (Exception)
            {
                throw;
            }
            return Task.FromResult(ds);
        }

        /// <summary>
        /// Same blocking pattern for the "GetPrnGRNoteDet" operation, reading the reply as
        /// PrnObj_GRNote.
        /// </summary>
        public Task<DataSet> GetPrnGRNoteDet<T>(int Id)
        {
            DataSet ds = new DataSet();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    ds = (WebApiHandler.FetchService<PrnObj_GRNote>("GetPrnGRNoteDet", "Id=" + Id.ToString(), "FetchData")).Result.GetAsDataSet();
                }                
            }
            catch (Exception)
            {
                throw;
            }
            return Task.FromResult(ds);
        }

        /// <summary>
        /// Unlike the other print fetchers, this one takes an Int64 id. Ids above int.MaxValue,
        /// such as 3000000000, still format in full as "Id=3000000000".
        /// </summary>
        public Task<DataSet> GetPrnCreditNote<T>(Int64 Id)
        {
            DataSet ds = new DataSet();
            try
            {
                // Same gate as the other fetchers: only the exact text FALSE skips the request and
                // returns the empty DataSet.
                if(SftInfo.RemoteLogin != "FALSE")
                {
                    ds = (WebApiHandler.FetchService<PrnObj_CreditNote>("GetPrnCreditNote", "Id=" + Id.ToString(), "FetchData")).Result.GetAsDataSet();
                }                
            }
            catch (Exception)
            {
                throw;
            }
            return Task.FromResult(ds);
        }

        /// <summary>
        /// Same blocking pattern for the "GetPrnDebitNote" operation, reading the reply as
        /// PrnObj_DebitNote.
        /// </summary>
        public Task<DataSet> GetPrnDebitNote<T>(int Id)
        {
            DataSet ds = new DataSet();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    ds = (WebApiHandler.FetchService<PrnObj_DebitNote>("GetPrnDebitNote", "Id=" + Id.ToString(), "FetchData")).Result.GetAsDataSet();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Task.FromResult(ds);
        }

        /// <summary>
        /// Same blocking pattern for the "GetPrnPurchaseOrder" operation, reading the reply as
        /// PrnObj_PurchaseOrder.
        /// </summary>
        public Task<DataSet> GetPrnPurchaseOrder<T>(int Id)
        {
            DataSet ds = new DataSet();
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    ds = (WebApiHandler.FetchService<PrnObj_PurchaseOrder>("GetPrnPurchaseOrder", "Id=" + Id.ToString(), "FetchData")).Result.GetAsDataSet();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Task.FromResult(ds);
        }

        /// <summary>
        /// This is the async form used by the list fetchers. It awaits FetchService typed directly
        /// as IAsyncEnumerable&lt;T&gt;, so any exception is stored in the returned task and
        /// surfaces when the caller awaits it. The long id is sent as "Id=&lt;Id&gt;".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLedgerIdInfoForSales<T>(long Id)
        {
            // Null is what the caller receives when the request is skipped, so results must be
            // null-checked before they are enumerated.
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ConfigureAwait(false) lets the code after the await run on any thread
                    // instead of the captured context. Here that is only the return of _item.
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLedgerIdInfoForSales", "Id=" + Id.ToString(), "FetchData").ConfigureAwait(false);
                }               
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }


        /// <summary>
        /// The Qry text goes into the query as "Qry=&lt;Qry&gt;" exactly as given; this method does
        /// no encoding. A null Qry makes Qry.ToString() throw a NullReferenceException inside the
        /// try, and the rethrow faults the returned task.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> PurchaseWindowTaxConf<T>(string Qry)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("PurchaseWindowTaxConf", "Qry=" + Qry.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }


        /// <summary>
        /// Sends "TaxConfId=&lt;TaxConfId&gt;" to the "GetTaxConfigDetails" operation; TaxConfId 7,
        /// for example, gives "TaxConfId=7".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetTaxConfigDetails<T>(int TaxConfId)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetTaxConfigDetails", "TaxConfId=" + TaxConfId.ToString(), "FetchData").ConfigureAwait(false);
                }               
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Uses the same query shape as GetTaxConfigDetails but calls the "GetTaxConfigMaster"
        /// operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetTaxConfigMaster<T>(int TaxConfId)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetTaxConfigMaster", "TaxConfId=" + TaxConfId.ToString(), "FetchData").ConfigureAwait(false);
                }              
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Takes no parameters, so an empty query string goes to the "GetTaxConfigComponents"
        /// operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetTaxConfigComponents<T>()
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetTaxConfigComponents", "", "FetchData").ConfigureAwait(false);
                }               
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }
        /// <summary>
        /// Joins five parameters in a fixed order. ViewName "Items" with CatId 3 and the other
        /// defaults sends "ViewName=Items&amp;CatId=3&amp;GrpId=0&amp;AreaId=0&amp;RouteId=0". Any
        /// parameter left out is still sent as 0.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetInv_Name_Id_List<T>(string ViewName, int CatId = 0, int GrpId = 0, int AreaId= 0, int RouteId = 0)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ViewName is inserted without encoding, and a null ViewName throws before the
                    // request is made.
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetInv_Name_Id_List", "ViewName=" + ViewName.ToString()
                        + "&CatId=" + CatId.ToString() + "&GrpId=" + GrpId.ToString() + "&AreaId=" + AreaId.ToString()
                        + "&RouteId=" + RouteId.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Sends "PrivilageCardCode=&lt;code&gt;" exactly as given. A null code throws from
        /// ToString inside the try.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCustomerPrivilageInfo<T>(string PrivilageCardCode)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // No ConfigureAwait here, so the code after the await resumes on the captured
                    // context if there is one.
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCustomerPrivilageInfo", "PrivilageCardCode=" + PrivilageCardCode.ToString()
                        , "FetchData");
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Builds four pairs from the defaults. Called with no arguments it sends
        /// "PlistId=1&amp;ItemId=0&amp;CatId=0&amp;GrpId=0"; called with ItemId 15 it sends
        /// "PlistId=1&amp;ItemId=15&amp;CatId=0&amp;GrpId=0".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPriceListForEdit<T>(int PlistId = 1, int ItemId = 0, int CatId = 0, int GrpId = 0)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPriceListForEdit", "PlistId=" + PlistId.ToString() 
                        + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GrpId=" + GrpId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }              
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }


        /// <summary>
        /// bool.ToString yields "True" or "False", so AllMrp true with the other defaults sends
        /// "ItemId=0&amp;CatId=0&amp;GrpId=0&amp;AllMrp=True".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemDetForBarcode<T>(int ItemId = 0, int CatId = 0, int GrpId = 0, bool AllMrp = false)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemDetForBarcode", "ItemId=" + ItemId.ToString() +
                       "&CatId=" + CatId.ToString() + "&GrpId=" + GrpId.ToString() + "&AllMrp=" + AllMrp.ToString(), "FetchData")
                       .ConfigureAwait(false);
                }               
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }


        public Task<IAsyncEnumerable<T>> GetItemDetForScheme<T>(int ItemId = 0, int CatId = 0, int GrpId = 0)
        {
            IAsyncEnumerable<T> _item = null;
            return Task.FromResult(_item);
        }


        /// <summary>
        /// Sends "PurchaseId=&lt;PurchaseId&gt;" to the "GetPurchInvItemDet" operation; with no
        /// argument that is "PurchaseId=1".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPurchInvItemDet<T>(int PurchaseId = 1)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPurchInvItemDet", "PurchaseId=" + PurchaseId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        public Task<IAsyncEnumerable<T>> GetBarcodeTemplateDef<T>(int BarcodeTemplateId = 1)
        {
            IAsyncEnumerable<T> _item = null;
            return Task.FromResult(_item);
        }


        /// <summary>
        /// Builds the same four-part query as GetPriceListForEdit, in the same order with the same
        /// defaults, but calls the "GetFxdPriceListForEdit" operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetFxdPriceListForEdit<T>(int PlistId = 1, int ItemId = 0, int CatId = 0, int GrpId = 0)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetFxdPriceListForEdit", "PlistId=" + PlistId.ToString()
                        + "&ItemId=" + ItemId.ToString() + "&CatId=" + CatId.ToString() + "&GrpId=" + GrpId.ToString(),
                        "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }


        /// <summary>
        /// Sends "UserId=&lt;UserId&gt;" to the "GetUserRightsForEdit" operation; with no argument
        /// that is "UserId=1".
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetUserRightsForEdit<T>(int UserId = 1)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetUserRightsForEdit", "UserId=" + UserId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        public Task<IAsyncEnumerable<T>> GetMobileOrderProfileSetting<T>(int ProId = 1)
        {
            IAsyncEnumerable<T> _item = null;
            return Task.FromResult(_item);
        }


        /// <summary>
        /// Uses the same query shape as GetUserRightsForEdit but calls the
        /// "GetUserSplRightsForEdit" operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetUserSplRightsForEdit<T>(int UserId = 1)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetUserSplRightsForEdit", "UserId=" + UserId.ToString()
                        , "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }


        /// <summary>
        /// Picks the remote operation from ViewName. Items, Customer, Supplier, Employee,
        /// SearchLedger and User each have their own "GetItemSearchList_&lt;name&gt;" operation.
        /// Sixteen other view names share a single operation, and the server tells them apart by
        /// the ViewName parameter.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemSearchListWebFetch<T>(string ViewName)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                // This method does not check SftInfo.RemoteLogin, so a request goes out whenever
                // ViewName matches a branch. Matching is exact and case-sensitive.
                if (ViewName == "Items")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemSearchList_Items", "ViewName=" + ViewName.ToString(), "FetchData").ConfigureAwait(false);
                }
                else if (ViewName == "Customer")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemSearchList_Customer", "ViewName=" + ViewName.ToString(), "FetchData").ConfigureAwait(false);
                }
                else if (ViewName == "Supplier")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemSearchList_Supplier", "ViewName=" + ViewName.ToString(), "FetchData").ConfigureAwait(false);
                }
                else if (ViewName == "Employee")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemSearchList_Employee", "ViewName=" + ViewName.ToString(), "FetchData").ConfigureAwait(false);
                }
                else if (ViewName == "SearchLedger")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemSearchList_SearchLedger", "ViewName=" + ViewName.ToString(), "FetchData").ConfigureAwait(false);
                }
                else if (ViewName == "User")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemSearchList_User", "ViewName=" + ViewName.ToString(), "FetchData").ConfigureAwait(false);
                }
                else if (ViewName == "Area" || ViewName == "IUnit" || ViewName == "Route"
                    || ViewName == "Godown" || ViewName == "PriceList"
                    || ViewName == "CustCatP" || ViewName == "CustGroupP"
                    || ViewName == "ICatP" || ViewName == "IGrpP"
                    || ViewName == "ServiceCatP" || ViewName == "ServiceGroupP" || ViewName == "Ledger"
                    || ViewName == "Series" || ViewName == "ProductComposition" || ViewName == "MobileOrderProfile"
                    || ViewName == "ConnectedBanking")
                {//Simple Object Class of Id & Name Property
                    // "Ledger" is routed here, while "SearchLedger" has its own operation above,
                    // so the two names return differently shaped lists.
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemSearchList_SimpleObject", "ViewName=" + ViewName.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Null comes back when ViewName matches no branch, for example "items" in lower case
            // or an empty string, and no request is made.
            return _item;
        }



        /// <summary>
        /// Builds five pairs in a fixed order. FrmDate "01-04" and ToDate "31-03" with SupplierWise
        /// true and the other flags false send
        /// "FrmDate=01-04&amp;ToDate=31-03&amp;SupplierWise=True&amp;GodownWise=False&amp;ItemWise=False".
        /// The date strings go through exactly as the caller formats them.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPurchSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, bool SupplierWise, bool GodownWise, bool ItemWise)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPurchSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString() + "&SupplierWise="
                    + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return _item;
        }

        /// <summary>
        /// Builds the same five-part query as GetPurchSearchIAsyncEnumerable and sends it to the
        /// "GetGoodsReceiptSearchList" operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetGoodsReceiptSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, bool SupplierWise, bool GodownWise, bool ItemWise)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetGoodsReceiptSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString() + "&SupplierWise="
                    + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Builds the same five-part query and sends it to the "GetPurchOrdSearchList" operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPurchOrdSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, bool SupplierWise, bool GodownWise, bool ItemWise)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPurchOrdSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString() + "&SupplierWise="
                    + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Builds the same five-part query and sends it to the "GetCreditNoteSearchList" operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetCreditNoteSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, bool SupplierWise, bool GodownWise, bool ItemWise)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetCreditNoteSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString() + "&SupplierWise="
                        + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Builds the same five-part query and sends it to the "GetSalesSearchList" operation. The
        /// first flag is still named SupplierWise here.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalesSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, bool SupplierWise, bool GodownWise, bool ItemWise)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalesSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString()
                        + "&SupplierWise=" + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Builds the same five-part query and sends it to the "GetDeliveryNoteSearchList"
        /// operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDeliveryNoteSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, bool SupplierWise, bool GodownWise, bool ItemWise)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDeliveryNoteSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString()
                        + "&SupplierWise=" + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Builds the same five-part query and sends it to the "GetDebitNoteSearchList" operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetDebitNoteSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, bool SupplierWise, bool GodownWise, bool ItemWise)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetDebitNoteSearchList", "FrmDate=" + FrmDate.ToString()
                        + "&ToDate=" + ToDate.ToString() + "&SupplierWise=" + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Sends only the date range, for example "FrmDate=01-04&amp;ToDate=31-03", to the
        /// "GetJournalSearchList" operation. A null date throws from ToString and faults the
        /// returned task.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetJournalSearchIAsyncEnumerable<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetJournalSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Builds the same five-part query as the purchase search and sends it to the
        /// "GetStkJournalSearchList" operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetStkJournalSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, bool SupplierWise, bool GodownWise, bool ItemWise)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetStkJournalSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString()
                    + "&SupplierWise=" + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Builds the same five-part query and sends it to the "GetManufacturingVchSearchList"
        /// operation.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetManufacturingVchSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, bool SupplierWise, bool GodownWise, bool ItemWise)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetManufacturingVchSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString()
                    + "&SupplierWise=" + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }

        /// <summary>
        /// Like GetJournalSearchIAsyncEnumerable, sends only FrmDate and ToDate, here to the
        /// "GetRecieptSearchList" operation. It returns null when remote login is FALSE.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetRecieptSearchIAsyncEnumerable<T>(string FrmDate, string ToDate)
        {
            IAsyncEnumerable<T> _item = null;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    _item = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetRecieptSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString(), "FetchData").ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _item;
        }
    }
}
