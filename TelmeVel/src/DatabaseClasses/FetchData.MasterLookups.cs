/*
 * Wraps named web API services for master lookups, search lists and rate queries. Each method
 * builds a query string from its arguments and passes it to WebApiHandler.FetchService in the
 * "FetchData" group. Most calls run only when SftInfo.RemoteLogin is not exactly "FALSE";
 * otherwise list methods return null and scalar methods return their starting defaults. The search
 * methods hand back the sequence unread. The lookup methods read it inside their try block and
 * keep only the last row, so a service returning several rows yields the last one. Every catch
 * block rethrows the exception unchanged.
 */
using TelmeVel.GeneralClasses;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Linq;
using System.Text.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeVel.DatabaseClasses;
namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        /// <summary>
        /// This function will give Loading Sheet Search List in .NET Core. 
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLoadingSheetSearchIAsyncEnumerable<T>(string FrmDate, string ToDate)
        {
            // Stays null unless the service is called and succeeds, so callers must check for null
            // before they enumerate the result.
            IAsyncEnumerable<T> Rset = null;
            try
            {
                // The comparison is ordinal and case-sensitive: only the exact string "FALSE"
                // skips the call, while "false" or a null setting still calls the service.
                if (SftInfo.RemoteLogin != "FALSE")
                    Rset = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLoadingSheetSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString(), "FetchData",false).ConfigureAwait(false);
                               
            }
            catch (Exception ex)
            {
                // A bare throw keeps the original stack trace. Only errors raised while starting
                // the fetch land here; the sequence is returned unread, so errors during
                // enumeration reach the caller directly.
                throw;
            }
            return Rset;
        }
        /// <summary>
        /// This function will give Payment Search List in .NET Core. 
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetPaymentSearchIAsyncEnumerable<T>(string FrmDate, string ToDate)
        {
            // Returns null when remote login is off, the same as the loading sheet search.
            IAsyncEnumerable<T> Rset = null;
            try
            {
                // The dates go into the query unescaped, so they must already be in the form the
                // service expects and must hold no '&' or '='. A null date throws
                // NullReferenceException on ToString.
                if (SftInfo.RemoteLogin != "FALSE")
                    Rset = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetPaymentSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString(), "FetchData",false).ConfigureAwait(false);

            }
            catch (Exception ex)
            {
                throw;
            }
            return Rset;
        }
        /// <summary>
        /// This function will give Sales Order Search List in .NET Core. 
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalesOrderSearchIAsyncEnumerable<T>(string FrmDate, string ToDate, Boolean SupplierWise, Boolean GodownWise, Boolean ItemWise)
        {
            IAsyncEnumerable<T> Rset = null;
            try
            {
                // Each flag is written by Boolean.ToString, so it reaches the service as "True" or
                // "False", for example SupplierWise=True&GodownWise=False&ItemWise=False.
                if (SftInfo.RemoteLogin != "FALSE")
                    Rset = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalesOrderSearchList", "FrmDate=" + FrmDate.ToString() + "&ToDate=" + ToDate.ToString() + "&SupplierWise=" + SupplierWise.ToString() + "&GodownWise=" + GodownWise.ToString() + "&ItemWise=" + ItemWise.ToString(), "FetchData",false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return Rset;
        }
        /// <summary>
        /// This function will give Ledger Reconciliation in .NET Core. 
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetLedgerReconciliation<T>(string FrmDate, string ToDate, Int32 LedgerId)
        {
            IAsyncEnumerable<T> Rset = null;
            try
            {
                // LedgerId is appended after the two dates, and a null date throws before any
                // request is made.
                if (SftInfo.RemoteLogin != "FALSE")
                    Rset = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLedgerReconciliation", "FrmDate=" + FrmDate.ToString()+"&ToDate=" + ToDate.ToString() + "&LedgerId=" + LedgerId.ToString(), "FetchData",false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return Rset;
        }
        /// <summary>
        /// This function will give NewId. 
        /// </summary>
        public async Task<string> GetMast_NewId(string ViewName)
        {
            // Stays null when remote login is off, and the null check below then leaves NewCode as
            // the empty string.
            IAsyncEnumerable<GetMast_NewIdType> Rset = null;
            string NewCode = "";
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Rset = await WebApiHandler.FetchService<IAsyncEnumerable<GetMast_NewIdType>>("GetMast_NewId", "ViewName=" + ViewName.ToString(), "FetchData",false).ConfigureAwait(false);

                // The sequence is read here, inside the try, so errors raised during enumeration
                // are rethrown from this method.
                if (Rset != null)
                await foreach (GetMast_NewIdType R in Rset)
                {
                    // Each row overwrites NewCode, so with several rows the last NxtMastId wins;
                    // with none, the empty string from above is returned.
                    NewCode = R.NxtMastId.ToString();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return NewCode;
        }
        /// <summary>
        /// This function will give No Of Lables Per Print
        /// </summary>
        public int GetLabelsPerPrint<T>(Int32 BarcodeTemplateId)
        {
            DataTable dt = new DataTable();
            Int32 NoOfLabels = 0;
            try
            {
                foreach (DataRow R in dt.Rows)
                {
                    NoOfLabels = Convert.ToInt32(R["NoOfLables"].ToString().Trim());
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return NoOfLabels;
        }
        /// <summary>
        /// This function will give Label Template Name
        /// </summary>
        public async Task<string> GetLabelTemplateName<T>(Int32 BarcodeTemplateId)
        {
            DataTable dt = new DataTable();
            string LabalTempName = string.Empty;
            try
            {
                // Util.ToDataTable turns the typed sequence into a DataTable. When remote login is
                // off, dt stays the empty table created above, so the loop is skipped and an empty
                // string is returned.
                if (SftInfo.RemoteLogin != "FALSE")
                    dt = await Util.ToDataTable(await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetLabelTemplateName", "BarcodeTemplateId=" + BarcodeTemplateId.ToString(), "FetchData",false).ConfigureAwait(false));
                foreach (DataRow R in dt.Rows)
                {
                    // Only the last row's BTemplateName, trimmed, is kept.
                    LabalTempName = R["BTemplateName"].ToString().Trim();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return LabalTempName;
        }
        /// <summary>
        /// This function will Get  User Right.
        /// </summary>
        public async Task<string> GetUserRight(string ScreenName, int UserId)
        {
            IAsyncEnumerable<GetUserRightType> Rset = null;
            string UserRight = "";
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                    Rset = await WebApiHandler.FetchService<IAsyncEnumerable<GetUserRightType>>("GetUserRight", "ScreenName=" + ScreenName.ToString() + "&UserId=" + UserId.ToString(), "FetchData",false).ConfigureAwait(false);

                if (Rset != null)
                await foreach (GetUserRightType R in Rset)
                {
                    // The last row wins after trimming. An empty result means no row was returned
                    // or remote login is off, and a null UserRight throws here.
                    UserRight = R.UserRight.Trim();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return UserRight;
        }

        /// <summary>
        /// This function will give User Authenticity .
        /// </summary>
        public async Task<Boolean> GetUserAuthenticity(int UserId, string PassWord)
        {
            IAsyncEnumerable<GetUserAuthenticityType> Rset = null;
            Boolean UserValid = false;
            try
            {
                // Uri.EscapeDataString percent-encodes the password, so characters such as '&',
                // '=' or '+' cannot split or alter the query. UserId is numeric and is sent
                // without escaping.
                if (SftInfo.RemoteLogin != "FALSE")
                    Rset = await WebApiHandler.FetchService<IAsyncEnumerable<GetUserAuthenticityType>>("GetUserAuthenticity", "UserId=" + UserId.ToString() + "&PassWord=" + Uri.EscapeDataString(PassWord), "FetchData",false).ConfigureAwait(false);
                
                if (Rset != null)
                await foreach (GetUserAuthenticityType R in Rset)
                {
                    // The result stays false unless a row sets Valid, and with several rows the
                    // last one decides.
                    UserValid = R.Valid;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return UserValid;
        }
        /// <summary>
        /// This function will Validate SchemeName for Duplication
        /// </summary>
        public async Task<Boolean> ValidateSchemeName<T>(string SchemeName, Int64 SchemeId)
        {
            DataTable dt = new DataTable();
            Boolean UserValid = false;
            try
            {
                // The first await fetches the sequence, and the second waits for Util.ToDataTable
                // to read it into rows.
                if (SftInfo.RemoteLogin != "FALSE")
                    dt = await Util.ToDataTable(await WebApiHandler.FetchService<IAsyncEnumerable<T>>("ValidateSchemeName", "SchemeName=" + SchemeName.ToString() + "&SchemeId=" + SchemeId.ToString(), "FetchData",false).ConfigureAwait(false)).ConfigureAwait(false);
                foreach (DataRow R in dt.Rows)
                {
                    // Convert.ToBoolean accepts only "True" or "False", in any case. Any other
                    // text, such as "1", throws FormatException, which is rethrown. With no rows
                    // the result stays false.
                    UserValid = Convert.ToBoolean(R["Valid"].ToString());
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return UserValid;
        }

        /// <summary>
        /// This function will give Sales Rate for Selected  Mrp for Selected Price List in .NET Core. 
        /// </summary>
        public async Task<GetMrpWiseSelRateType > GetMrpWiseSelRate( int ItemId, double Mrp, int PListId, string Unit, int LId=24)
        {
            IAsyncEnumerable<GetMrpWiseSelRateType> Rset = null;
            // Returned as is when the service yields no rows, so callers get a default object
            // rather than null.
            GetMrpWiseSelRateType RateNdCost = new GetMrpWiseSelRateType();
            try
            {
                // Unlike the other methods here, this call ignores RemoteLogin and has no
                // ConfigureAwait(false), so the rest may resume on the caller's context.
                // Mrp.ToString uses the current culture, so 12.5 may be sent as "12,5".
                Rset = await WebApiHandler.FetchService<IAsyncEnumerable<GetMrpWiseSelRateType>>("GetMrpWiseSelRate", "ItemId=" + ItemId.ToString() + "&Mrp=" + Mrp.ToString() + "&PListId=" + PListId.ToString() + "&Unit="+Unit.ToString()+ "&LId=" + LId.ToString(), "FetchData",false);

                await foreach (GetMrpWiseSelRateType R in Rset)
                {
                    // Each row replaces the previous one, so only the last row is returned.
                    RateNdCost=R;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return RateNdCost;
        }
        /// <summary>
        /// This function will give Sales Rate for Selected  Mrp for Selected Price List in .NET Core. 
        /// </summary>
        public async Task<DataRow> GetMrpWiseSelRateAndPurchaseRate<T>( int ItemId, double Mrp, int PListId, string Unit, int LId=24)
        {
          DataTable result = new DataTable();
          // This is a detached row of a table with no columns. If no rows come back, this row is
          // what the method returns, and reading any named column from it throws
          // ArgumentException.
          DataRow RateNdCost = result.NewRow();
          try
          {
            if (SftInfo.RemoteLogin != "FALSE")
                result = await Util.ToDataTable(await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMrpWiseSelRateAndPurchaseRate", "ItemId=" + ItemId.ToString() + "&Mrp=" + Mrp.ToString() + "&PListId=" + PListId.ToString() + "&Unit="+Unit.ToString() + "&LId=" + LId.ToString(), "FetchData",false).ConfigureAwait(false)).ConfigureAwait(false);

            foreach (DataRow R in result.Rows)
            {
                // The last row wins, and it stays attached to result.
                RateNdCost = R;
            }
          }
          catch (Exception ex)
          {
            throw;
          }
          return RateNdCost;
        }
        /// <summary>
        /// This function gives Item Id and MRP from EAN in .NET Core. 
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemMrpListFromEAN<T>(Int64 Id)
        {
          IAsyncEnumerable<T> Rset = null;
          try
          {
            // Id is a 64-bit value, so EAN numbers beyond the int range pass through unchanged.
            if (SftInfo.RemoteLogin != "FALSE")
              Rset = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemMrpListFromEAN", "Id=" + Id.ToString(), "FetchData",false).ConfigureAwait(false);
          }
          catch (Exception ex)
          {
            throw;
          }
          return Rset;
        }
        /// <summary>
        /// This function gives Salable ItemDET From ItemId And Mrp in .NET Core. 
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetSalableItemDETFromItemIdNdMrp<T>(ItemIdMrp IDet, int PList, Int32 LedgerId)
        {
            IAsyncEnumerable<T> Rset = null;
            try
            {
              // IDet is dereferenced for ItemId and Mrp, so a null IDet throws
              // NullReferenceException, which is rethrown.
              if (SftInfo.RemoteLogin != "FALSE")
                  Rset = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetSalableItemDETFromItemIdNdMrp", "ItemId=" + IDet.ItemId.ToString() + "&Mrp=" + IDet.Mrp.ToString()  + "&PList=" + PList.ToString() + "&LedgerId=" + LedgerId.ToString(), "FetchData",false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw;
            }
            return Rset;
        }
        /// <summary>
        /// This function will give Item Master Detail For Bulk Edit.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemMasterDetBulkEdit<T>(int ItemCategoryId, int ItemGroupId, int TaxGroupId, int TaxConfigurationId)
        {
          IAsyncEnumerable<T> Rset = null;
          try
          {
            // All four filters are sent as given, and what any particular value such as 0 selects
            // is decided by the service.
            if (SftInfo.RemoteLogin != "FALSE")
              Rset = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemMasterDetBulkEdit", "ItemCategoryId=" + ItemCategoryId.ToString() + "&ItemGroupId=" + ItemGroupId.ToString() + "&TaxGroupId=" + TaxGroupId.ToString() + "&TaxConfigurationId=" + TaxConfigurationId.ToString(), "FetchData",false).ConfigureAwait(false);
          }
          catch (Exception ex)
          {
            throw;
          }
          return Rset;
        }
        /// <summary>
        /// This function will give Item  Opening Stock For Bulk Edit.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetItemOpeningStockBulkEdit<T>()
        {
          IAsyncEnumerable<T> Rset = null;
          try
          {
            // An empty query string is sent, so the service alone decides which items are
            // included.
            if (SftInfo.RemoteLogin != "FALSE")
              Rset = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetItemOpeningStockBulkEdit","", "FetchData",false).ConfigureAwait(false);
          }
          catch (Exception ex)
          {
            throw;
          }
          return Rset;
        }
        /// <summary>
        /// This function will give Master Data for Edit.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetMastDataForViewEdit<T>(string ViewName, Int64 Id, int PId=1, Int32 LId=24, Int32 GodownId=1)
        {
          IAsyncEnumerable<T> Rset = null;
          try
          {
            // The request itself is built by GetMastDataForViewEditWebFetch from the same five
            // values. When the caller omits them, the defaults PId=1, LId=24 and GodownId=1 are
            // used.
            if (SftInfo.RemoteLogin != "FALSE")
                Rset = await GetMastDataForViewEditWebFetch<T>(ViewName, Id, PId, LId, GodownId).ConfigureAwait(false);
          }
          catch (Exception ex)
          {
            throw;
          }
          return Rset;
        }

    }
}
