/*
 * Sends each save, update and cart operation to a remote web API, then turns the service's text
 * reply into a returned id or an exception. The constructor stores the company, software and
 * current-user objects and passes them to WebApiHandler.ResetHeadersWebApiHandler, so that setup
 * runs before any method here can be called. Most methods follow one path: stamp the current
 * user's UserId and MachineName onto the payload, check SftInfo.RemoteLogin, wrap or serialize the
 * arguments, and await WebApiHandler.SaveDataService or SaveDataTableService with an endpoint name
 * and "SaveData". They then strip quotes from the reply and test it. Some endpoints fail on a
 * reply of 0 and otherwise succeed or yield a numeric id, while others succeed only on TRUE and
 * throw any other reply as the error. Exceptions raised inside a try block are logged through
 * HUtil.ErrLogger and then rethrown to the caller.
 */
using System;
using System.Data;
using System.Reflection;
using System.Threading.Tasks;

using CyveZo;
using TelmeVel.GeneralClasses;

namespace TelmeVel.DatabaseClasses
{
    /// <summary>
    /// Keeps only the objects handed to its constructor plus one HUtil; no method assigns a field,
    /// so calls on one instance do not depend on each other's order.
    /// </summary>
    public class SaveData
    {
        #region GeneralDeclaration

        /// <summary>
        /// The constructor replaces this instance. Its DBname goes to the header setup, and its
        /// FinYrCd and BooksFromDate are added to the bulk-import payloads.
        /// </summary>
        private readonly CyveZo.Company CompanyInfo = new CyveZo.Company();
        /// <summary>
        /// Its RemoteLogin string gates most methods: when it equals exactly FALSE, those methods
        /// send nothing and finish without error.
        /// </summary>
        private readonly CyveZo.SoftwareInfo SftInfo = new CyveZo.SoftwareInfo();
        /// <summary>
        /// Supplies the UserId and MachineName stamped onto payloads. An id passed in as an
        /// argument, as in UpdateUserPassWord, is not taken from here.
        /// </summary>
        private readonly CyveZo.CurrentUser UserInfo = new CyveZo.CurrentUser();
        /// <summary>
        /// Serializes DataTables for the methods that post through SaveDataTableService. The catch
        /// blocks log through their own local HUtil instead.
        /// </summary>
        private readonly HUtil Util = new HUtil();
        #endregion

        #region ConstructorsAndDestructors
        /// <summary>
        /// Every new instance repeats the header call, so building one SaveData per company,
        /// software and user context makes the handler use that context. _CompanyInfo must not be
        /// null, because its DBname is read here and a null reference would throw before the object
        /// exists.
        /// </summary>
        public SaveData(CyveZo.Company _CompanyInfo, CyveZo.SoftwareInfo _SftInfo, CyveZo.CurrentUser _UserInfo)
        {
            CompanyInfo = _CompanyInfo;
            SftInfo = _SftInfo;
            UserInfo = _UserInfo;
            // Runs after the three assignments, so it reads the constructor's arguments. Called
            // earlier, it would see the default objects created by the field initializers.
            TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false,"");
        }
        #endregion

        #region Section for Save Data

        /// <summary>
        /// Wraps the link id, customer category id, price list id and SaveMode in
        /// Save_CustCatPListLinkObject and posts it to the SaveCustCatPListLink endpoint. Only a
        /// reply of 0 counts as failure; any other reply is accepted, and nothing is returned.
        /// </summary>
        public async Task SaveCustCatPListLink(int LinkId, int CustCatId, int PlistId, string SaveMode)
        {
            try
            {
                // The string comparison is exact and case-sensitive. Only FALSE skips the call, so
                // false, False or a null RemoteLogin still sends the request. A null SftInfo
                // throws here, inside the try, and is logged.
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ConfigureAwait(false) lets the rest of the method resume without returning
                    // to the caller's synchronization context.
                    string Res = await WebApiHandler.SaveDataService(new Save_CustCatPListLinkObject(LinkId, CustCatId, PlistId, SaveMode), "SaveCustCatPListLink", "SaveData", false).ConfigureAwait(false);
                    // Replaces every double quote with a space and trims both ends. A reply of
                    // "12" with its quote marks becomes 12. A quote inside the text becomes an
                    // inner space that stays. A null reply throws NullReferenceException here, and
                    // the catch logs it.
                    Res = Res.Replace('"', ' ').Trim();
                    // Only the exact text 0 fails. A reply such as 00 or an error sentence passes
                    // as success.
                    if (Res == "0")
                    {
                        // This exception is caught by the method's own catch, logged, and
                        // rethrown, so the caller receives the message Transaction Failed.
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                // A local HUtil shadows the Util field inside the catch. The log entry is labelled
                // with the name from MethodBase.GetCurrentMethod() followed by a colon.
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                // A bare throw keeps the original exception and stack trace. The caller must still
                // handle the failure even though it is already logged.
                throw;
            }
        }

        /// <summary>
        /// Posts CustId, ItemCatId and PlistId with LinkId and SaveMode in
        /// Save_CustItemCatPListLinkObject. The handling matches SaveCustCatPListLink: only 0
        /// fails, and nothing is returned.
        /// </summary>
        public async Task SaveCustItemCatPListLink(int LinkId, int CustId, int ItemCatId, int PlistId, string SaveMode)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_CustItemCatPListLinkObject(LinkId, CustId, ItemCatId, PlistId, SaveMode), "SaveCustItemCatPListLink", "SaveData", false).ConfigureAwait(false);
                    // Quote marks are removed before the check, so a quoted 0 is recognised as
                    // failure.
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Stamps the current user onto SaveItems, then sends it together with the ItemOpening and
        /// ItemPricing tables in one Save_ItemDetailObject to SaveItemDetail.
        /// </summary>
        public async Task SaveItemDetail(itemStruct SaveItems, DataTable ItemOpening, DataTable ItemPricing)
        {
            // The stamping sits before the try, so an exception here reaches the caller without
            // being logged. It also happens when RemoteLogin is FALSE and no request follows.
            SaveItems.UserId = UserInfo.UserId;
            SaveItems.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Building the wrapper is inside the try, so an exception from its constructor
                    // is logged the same way as a failed request.
                    string Res = await WebApiHandler.SaveDataService(new Save_ItemDetailObject(SaveItems, ItemOpening, ItemPricing), "SaveItemDetail", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception Ex)
            {
                // Logs the caught message whether it came from building the wrapper, the service
                // call, quote stripping, or the Transaction Failed check.
                HUtil Util = new HUtil();
                Util.ErrLogger(Ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Wraps ProfileId, the SyncDate string and the OrderData and ReceiptData tables in
        /// Save_DownloadedOrderRecieptDataObject. SyncDate is passed on exactly as given; this
        /// method neither parses nor checks it.
        /// </summary>
        public async Task SaveDownloadedOrderRecieptDate(int ProfileId, string SyncDate, DataTable OrderData, DataTable ReceiptData)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // No user stamping happens in this method, so the request carries only what
                    // the wrapper is built from.
                    string Res = await WebApiHandler.SaveDataService(new Save_DownloadedOrderRecieptDataObject(ProfileId, SyncDate, OrderData, ReceiptData), "SaveDownloadedOrderRecieptDate", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Posts CollectionId and RecieptId in Save_UpdateVoucherIdForMobCollectionObject to
        /// UpdateVoucherIdForMobCollection. It uses the 0-means-failure check and returns nothing.
        /// </summary>
        public async Task UpdateVoucherIdForMobCollection(int CollectionId, int RecieptId)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Both ids go through unchanged; this method does not check them for zero or
                    // negative values.
                    string Res = await WebApiHandler.SaveDataService(new Save_UpdateVoucherIdForMobCollectionObject(CollectionId, RecieptId), "UpdateVoucherIdForMobCollection", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }


        /// <summary>
        /// Pairs the SalesOrderNo string with SalesOrderId in Save_UpdateVoucherIdForMobOrderObject
        /// for UpdateVoucherIdForMobOrder. Any reply other than 0 is taken as success.
        /// </summary>
        public async Task UpdateVoucherIdForMobOrder(string SalesOrderNo, int SalesOrderId)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // A null SalesOrderNo is handed to the wrapper as is; this method does not
                    // check it.
                    string Res = await WebApiHandler.SaveDataService(new Save_UpdateVoucherIdForMobOrderObject(SalesOrderNo, SalesOrderId), "UpdateVoucherIdForMobOrder", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Wraps a SalesRegFilter with RptConfigId, RptConfigName and SaveMode in
        /// Save_SalesRegConFigObject. This endpoint must reply exactly TRUE; any other reply is
        /// raised as the error message.
        /// </summary>
        public async Task SaveSalesRegConFig(SalesRegFilter SaveConf, int RptConfigId, string RptConfigName, string SaveMode)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_SalesRegConFigObject(SaveConf, RptConfigId, RptConfigName, SaveMode), "SaveSalesRegConFig", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // The check is case-sensitive. A reply of true or True after quote stripping
                    // is therefore a failure, thrown with that text as its message.
                    if (Res != "TRUE")
                    {
                        // The reply text itself becomes the exception message, so the log and the
                        // caller both see what the service sent back.
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Same TRUE-only handling as SaveSalesRegConFig, applied to a SalesOrderRegFilter wrapped
        /// in Save_SalesOrderRegConFigObject and posted to SaveSalesOrderRegConFig.
        /// </summary>
        public async Task SaveSalesOrderRegConFig(SalesOrderRegFilter SaveConf, int RptConfigId, string RptConfigName, string SaveMode)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_SalesOrderRegConFigObject(SaveConf, RptConfigId, RptConfigName, SaveMode), "SaveSalesOrderRegConFig", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // A reply such as 0 is also a failure here, because only TRUE is accepted.
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Takes the same PurchaseRegFilter type as SavePurchaseRegConFig. Only the wrapper type
        /// and endpoint name differ, so the method chosen decides where a filter is stored.
        /// </summary>
        public async Task SavePurchaseOrderRegConFig(PurchaseRegFilter SaveConf, int RptConfigId, string RptConfigName, string SaveMode)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Save_PurchaseOrderRegConFigObject carries the filter, config id, name and
                    // SaveMode in that order.
                    string Res = await WebApiHandler.SaveDataService(new Save_PurchaseOrderRegConFigObject(SaveConf, RptConfigId, RptConfigName, SaveMode), "SavePurchaseOrderRegConFig", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Wraps a CreditNoteRegFilter in Save_CreditNoteRegConFigObject and posts it to
        /// SaveCreditNoteRegConFig. A reply other than exactly TRUE is thrown as the error text.
        /// </summary>
        public async Task SaveCreditNoteRegConFig (CreditNoteRegFilter SaveConf, int RptConfigId, string RptConfigName, string SaveMode)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_CreditNoteRegConFigObject(SaveConf, RptConfigId, RptConfigName, SaveMode), "SaveCreditNoteRegConFig", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Posts a PurchaseRegFilter through Save_PurchaseRegConFigObject to SavePurchaseRegConFig,
        /// using the same TRUE-only reply rule as the other report configuration saves.
        /// </summary>
        public async Task SavePurchaseRegConFig(PurchaseRegFilter SaveConf, int RptConfigId, string RptConfigName, string SaveMode)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_PurchaseRegConFigObject(SaveConf, RptConfigId, RptConfigName, SaveMode), "SavePurchaseRegConFig", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Sends a raw DataTable rather than a wrapper object. Util.DataTableToJSONWithJSONNet
        /// turns ItemPricing into JSON, and that string goes through SaveDataTableService.
        /// </summary>
        public async Task SaveItemPriceDetail(DataTable ItemPricing)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Serialization happens inside the try, so a table that fails to convert is
                    // logged and rethrown like a failed request. The Util used here is the field;
                    // the catch's local Util is scoped to the catch block.
                    string Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(ItemPricing), "SaveItemPriceDetail", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

         /// <summary>
         /// Serializes SalesDeliveryIncentive to JSON and posts it to SaveSalesDeliveryIncentive.
         /// Only a reply of 0 fails.
         /// </summary>
         public async Task SaveSalesDeliveryIncentive(DataTable SalesDeliveryIncentive)
        {
               try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The JSON string, not the table object, is what SaveDataTableService
                    // receives.
                    string Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SalesDeliveryIncentive), "SaveSalesDeliveryIncentive", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Serializes the ItemBarcode table and posts it to SaveItemBarcode, with the same 0-fails
        /// rule as the other DataTable saves.
        /// </summary>
        public async Task SaveItemBarcode(DataTable ItemBarcode)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(ItemBarcode), "SaveItemBarcode", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // Any reply other than 0, including an empty one after trimming, is accepted
                    // as success.
                    if ( Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Unlike most DataTable methods here, the table is not serialized by Util. CashStat is
        /// wrapped with EntryDate in Save_CashStatementObject and sent through SaveDataService.
        /// </summary>
        public async Task SaveCashStatement(DataTable CashStat, DateTime EntryDate)
        {

            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The wrapper takes EntryDate first and the table second, the reverse of this
                    // method's parameter order.
                    string Res = await WebApiHandler.SaveDataService(new Save_CashStatementObject(EntryDate, CashStat), "SaveCashStatement", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Serializes the CashStat table with Util and posts the JSON to
        /// SaveLedgerWiseReconciliation.
        /// </summary>
        public async Task SaveLedgerWiseReconciliation(DataTable CashStat)
        {

            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The same table parameter name as SaveCashStatement is used, but here the
                    // DataTable route is taken instead of a wrapper object.
                    string Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(CashStat), "SaveLedgerWiseReconciliation", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }
        /// <summary>
        /// Serializes the ScreenAccessRights table and posts it to SaveScreenAccessRights. A reply
        /// of 0 throws Transaction Failed.
        /// </summary>
        public async Task SaveScreenAccessRights(DataTable ScreenAccessRights)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(ScreenAccessRights), "SaveScreenAccessRights", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Takes a table under the same parameter name as SaveScreenAccessRights but posts it to
        /// the SaveUserSplRights endpoint. The endpoint name alone decides where the rows go.
        /// </summary>
        public async Task SaveUserSplRights(DataTable ScreenAccessRights)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(ScreenAccessRights), "SaveUserSplRights", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Serializes the CompanyConfig table and posts it to SaveCompanyConfig. This method does
        /// not touch the CompanyInfo field.
        /// </summary>
        public async Task SaveCompanyConfig(DataTable CompanyConfig)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Failure is detected only by a reply of exactly 0.
                    string Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(CompanyConfig), "SaveCompanyConfig", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Stamps the user onto SaveRcpt, sends it with the BillRef table in Save_RecieptObject,
        /// and returns the id the service replies with. If RemoteLogin is FALSE, no call is made
        /// and 0 is returned. Replies such as 00 also pass the check and convert to 0.
        /// </summary>
        public async Task<int> SaveReciept(SaveReciept SaveRcpt, DataTable BillRef)
        {
            // These assignments come before the try, so an exception here is not logged by this
            // method.
            SaveRcpt.UserId = UserInfo.UserId;
            SaveRcpt.MachineName = UserInfo.MachineName;
            int ReceiptId=0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_RecieptObject(SaveRcpt, BillRef), "SaveReciept", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // A reply of 0 means failure. Any other reply is treated as a numeric id.
                    if (Res != "0")
                    {
                        // A reply of "57" with quote marks is stripped to 57 and converted to 57.
                        // A non-numeric reply, such as an error text, throws FormatException, and
                        // a value outside the int range throws OverflowException; the catch logs
                        // and rethrows both.
                        ReceiptId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            // Reached only when no exception occurred, so the value is either the parsed reply or
            // the initial 0 from a skipped call.
            return ReceiptId;
        }
        /// <summary>
        /// Sends the SavePayment object itself, without a wrapper, to the SavePayment endpoint. It
        /// returns the parsed reply in the same way as SaveReciept.
        /// </summary>
        public async Task<int> SavePayment(SavePayment SavePayment)
        {
            SavePayment.UserId = UserInfo.UserId;
            SavePayment.MachineName = UserInfo.MachineName;
            int ReceiptId = 0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The stamped UserId and MachineName travel inside this object, because no
                    // wrapper is built around it.
                    string Res = await WebApiHandler.SaveDataService(SavePayment, "SavePayment", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // A quoted 305 becomes 305. A reply that is not an integer throws from
                        // Convert.ToInt32 and is logged by the catch.
                        ReceiptId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return ReceiptId;
        }

        /// <summary>
        /// Stamps the user onto SaveCust and posts it directly to SaveLedgerDetail. Only an exact
        /// TRUE reply succeeds; anything else is thrown with the reply as its message.
        /// </summary>
        public async Task SaveLedgerDetail(LedgerStruct SaveCust)
        {
            SaveCust.UserId = UserInfo.UserId;
            SaveCust.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(SaveCust, "SaveLedgerDetail", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // A reply of 0 or an id here would be a failure, because this endpoint follows
                    // the TRUE convention.
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Posts a stamped GodownStruct to SaveGodown with the TRUE-only reply rule. Nothing is
        /// returned.
        /// </summary>
        public async Task SaveGodown(GodownStruct SaveCust)
        {
            SaveCust.UserId = UserInfo.UserId;
            SaveCust.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The parameter name SaveCust is reused from SaveLedgerDetail; it holds the
                    // GodownStruct being saved.
                    string Res = await WebApiHandler.SaveDataService(SaveCust, "SaveGodown", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Stamps the user onto SaveMobSet and posts it to SaveMobProfileSettings. A reply other
        /// than exactly TRUE is raised with the reply as its message.
        /// </summary>
        public async Task SaveMobProfileSettings(SaveMobileOrderProfile SaveMobSet)
        {
            SaveMobSet.UserId = UserInfo.UserId;
            SaveMobSet.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(SaveMobSet, "SaveMobProfileSettings", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Sends the stamped purchase header with three detail tables in Save_PurchaseObject and
        /// returns the id parsed from the reply, or 0 when RemoteLogin is FALSE.
        /// </summary>
        public async Task<int> SavePurchase(SavePurchase PrchSrct, DataTable ItemDet, DataTable ItemTaxDet, DataTable PurchAccDet)
        {
            PrchSrct.UserId = UserInfo.UserId;
            PrchSrct.MachineName = UserInfo.MachineName;
            int VoucherId=0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The tables go into the wrapper in the order of the parameters: ItemDet,
                    // ItemTaxDet, then PurchAccDet.
                    string Res = await WebApiHandler.SaveDataService(new Save_PurchaseObject(PrchSrct, ItemDet, ItemTaxDet, PurchAccDet), "SavePurchase", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // A quoted 1201 becomes the integer 1201. A reply of 0 never reaches this
                        // line, because the else branch throws instead.
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }

                // The return sits inside the try, unlike in the sibling methods. A skipped call
                // still returns 0 and a failure still rethrows, so callers see the same results.
                return VoucherId;
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Posts a stamped GoodsReceipt with its three tables in Save_GoodsReceiptObject and
        /// returns the parsed reply as GrnId.
        /// </summary>
        public async Task<int> SaveGoodsReceipt(GoodsReceipt PrchSrct, DataTable ItemDet, DataTable ItemTaxDet, DataTable PurchAccDet)
        {
            PrchSrct.UserId = UserInfo.UserId;
            PrchSrct.MachineName = UserInfo.MachineName;
            int GrnId = 0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // Only 0 fails. A non-numeric reply fails later, in the conversion, with a
                    // FormatException instead of Transaction Failed.
                    string Res = await WebApiHandler.SaveDataService(new Save_GoodsReceiptObject(PrchSrct, ItemDet, ItemTaxDet, PurchAccDet), "SaveGoodsReceipt", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        GrnId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }

                // As in SavePurchase, the value is returned from inside the try; 0 means the
                // request was skipped or a reply such as 00 converted to zero.
                return GrnId;
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Stamps SalesSrct, wraps it with the item, tax and account tables in Save_SalesObject,
        /// and returns the id the service replies with.
        /// </summary>
        public async Task<int> SaveSales(SaveSales SalesSrct, DataTable ItemDet, DataTable ItemTaxDet, DataTable PurchAccDet)
        {
            SalesSrct.UserId = UserInfo.UserId;
            SalesSrct.MachineName = UserInfo.MachineName;
            int VoucherId=0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The fourth table keeps the name PurchAccDet, as in the purchase methods; it
                    // is passed to Save_SalesObject unchanged.
                    string Res = await WebApiHandler.SaveDataService(new Save_SalesObject(SalesSrct, ItemDet, ItemTaxDet, PurchAccDet), "SaveSales", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // Convert.ToInt32 accepts a sign, so a reply of -5 would be returned as
                        // -5; only an exact 0 is turned into Transaction Failed.
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return VoucherId;
        }

        /// <summary>
        /// Same flow as SaveSales for a SaveDeliveryNote, sent in Save_DeliveryNoteObject to
        /// SaveDeliveryNote; returns the parsed reply.
        /// </summary>
        public async Task<int> SaveDeliveryNote(SaveDeliveryNote SalesSrct, DataTable ItemDet, DataTable ItemTaxDet, DataTable PurchAccDet)
        {
            SalesSrct.UserId = UserInfo.UserId;
            SalesSrct.MachineName = UserInfo.MachineName;
            int VoucherId = 0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // When RemoteLogin is FALSE this line is skipped and the method returns 0
                    // without error.
                    string Res = await WebApiHandler.SaveDataService(new Save_DeliveryNoteObject(SalesSrct, ItemDet, ItemTaxDet, PurchAccDet), "SaveDeliveryNote", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return VoucherId;
        }

        /// <summary>
        /// Builds the payload from separate arguments instead of a stamped object, so no UserId or
        /// MachineName is set. Returns the parsed voucher id.
        /// </summary>
        public async Task<int> SavePhysicalStkAdjVoucher(int Id, DateTime VchDate, string Discription, int GodownId, DataTable ItemDet, string SaveMode)
        {
            int VoucherId = 0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // VchDate, Discription, GodownId, ItemDet and SaveMode go into the wrapper
                    // exactly as passed; this method does not check them.
                    string Res = await WebApiHandler.SaveDataService(new Save_PhysicalStkAdjVoucherObject(Id, VchDate, Discription, GodownId, ItemDet, SaveMode), "SavePhysicalStkAdjVoucher", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return VoucherId;
        }

        /// <summary>
        /// Stamps the Scheme, sends it with the ItemDet table in Save_SchemeObject, and returns the
        /// parsed reply as SchemeId.
        /// </summary>
        public async Task<int> SaveScheme(Scheme SchemeSrct, DataTable ItemDet)
        {
            SchemeSrct.UserId = UserInfo.UserId;
            SchemeSrct.MachineName = UserInfo.MachineName;
            int SchemeId = 0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_SchemeObject(SchemeSrct, ItemDet), "SaveScheme", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // A quoted 42 becomes 42. An unparsable reply throws and is logged rather
                        // than returning a partial value.
                        SchemeId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return SchemeId;
        }

        /// <summary>
        /// Stamps LoadingSrct and sends it with BillDet and BillItemDet in Save_LoadingSheetObject.
        /// The parsed reply is returned as LoadingId.
        /// </summary>
        public async Task<int> SaveLoadingSheet(SaveLoadingSheet LoadingSrct, DataTable BillDet, DataTable BillItemDet)
        {
            LoadingSrct.UserId = UserInfo.UserId;
            LoadingSrct.MachineName = UserInfo.MachineName;
            int LoadingId = 0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_LoadingSheetObject(LoadingSrct, BillDet, BillItemDet), "SaveLoadingSheet", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // Returned only when the reply is not 0 and parses as an int.
                        LoadingId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return LoadingId;
        }

        /// <summary>
        /// Stamps SalesSrct, wraps it with three tables in Save_SalesOrderObject, and returns the
        /// parsed reply as VoucherId.
        /// </summary>
        public async Task<int> SaveSalesOrder(SaveSalesOrder SalesSrct, DataTable ItemDet, DataTable ItemTaxDet, DataTable PurchAccDet)
        {
            SalesSrct.UserId = UserInfo.UserId;
            SalesSrct.MachineName = UserInfo.MachineName;
            int VoucherId=0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_SalesOrderObject(SalesSrct, ItemDet, ItemTaxDet, PurchAccDet), "SaveSalesOrder", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception Ex)
            {
                HUtil Util = new HUtil();
                // The log label here ends with " : Error Msg" rather than the plain colon the
                // other methods use; the exception is still rethrown afterwards.
                Util.ErrLogger(Ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + " : Error Msg",false);
                throw;
            }
            return VoucherId;
        }

        /// <summary>
        /// Same id-returning flow for a SavePurchaseOrder, sent in Save_PurchaseOrderObject to
        /// SavePurchaseOrder.
        /// </summary>
        public async Task<int> SavePurchaseOrder(SavePurchaseOrder PrchSrct, DataTable ItemDet, DataTable ItemTaxDet, DataTable PurchAccDet)
        {
            PrchSrct.UserId = UserInfo.UserId;
            PrchSrct.MachineName = UserInfo.MachineName;
            int VoucherId=0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_PurchaseOrderObject(PrchSrct, ItemDet, ItemTaxDet, PurchAccDet), "SavePurchaseOrder", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // If RemoteLogin is FALSE this line never runs and the initial 0 is
                        // returned.
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return VoucherId;
        }

        /// <summary>
        /// Takes one more table than the other voucher saves: RefDet is sent as the fifth part of
        /// Save_CreditNoteObject. The parsed reply is returned as VoucherId.
        /// </summary>
        public async Task<int> SaveCreditNote(SaveCreditNote CNoteSrct, DataTable ItemDet, DataTable ItemTaxDet, DataTable PurchAccDet, DataTable RefDet)
        {
            CNoteSrct.UserId = UserInfo.UserId;
            CNoteSrct.MachineName = UserInfo.MachineName;
            int VoucherId=0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The order of the five tables must match the Save_CreditNoteObject
                    // constructor: ItemDet, ItemTaxDet, PurchAccDet, then RefDet.
                    string Res = await WebApiHandler.SaveDataService(new Save_CreditNoteObject(CNoteSrct, ItemDet, ItemTaxDet, PurchAccDet, RefDet), "SaveCreditNote", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return VoucherId;
        }

        /// <summary>
        /// Stamps DNoteSrct and sends it with three tables in Save_DebitNoteObject. Returns the
        /// parsed reply, or 0 when the call is skipped.
        /// </summary>
        public async Task<int> SaveDebitNote(SaveDebitNote DNoteSrct, DataTable ItemDet, DataTable ItemTaxDet, DataTable PurchAccDet)
        {
            DNoteSrct.UserId = UserInfo.UserId;
            DNoteSrct.MachineName = UserInfo.MachineName;
            int VoucherId=0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_DebitNoteObject(DNoteSrct, ItemDet, ItemTaxDet, PurchAccDet), "SaveDebitNote", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // A reply of 0 is excluded above, so a parsed zero can only come from a
                        // text such as 00 or -0.
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return VoucherId;
        }

        /// <summary>
        /// Stamps the journal header and sends it with the LedgerDet table in Save_JournalObject.
        /// The parsed reply is returned as JournalId.
        /// </summary>
        public async Task<int> SaveJournal(SaveJournal JournalSrct, DataTable LedgerDet)
        {
            JournalSrct.UserId = UserInfo.UserId;
            JournalSrct.MachineName = UserInfo.MachineName;
            int JournalId = 0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_JournalObject(JournalSrct, LedgerDet), "SaveJournal", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // Parsing follows Convert.ToInt32. Surrounding spaces are already trimmed,
                        // and a decimal reply such as 4.0 throws FormatException.
                        JournalId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return JournalId;
        }

        /// <summary>
        /// Sends a stamped SaveStockJournal with ItemDet in Save_StkJournalObject and returns the
        /// parsed reply.
        /// </summary>
        public async Task<int> SaveStkJournal(SaveStockJournal DNoteSrct, DataTable ItemDet)
        {
            // Declared before the stamping here, unlike the sibling methods; the order has no
            // effect because nothing between uses it.
            int VoucherId = 0;
            DNoteSrct.UserId = UserInfo.UserId;
            DNoteSrct.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_StkJournalObject(DNoteSrct, ItemDet), "SaveStkJournal", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return VoucherId;
        }

        /// <summary>
        /// Stamps the manufacturing voucher and sends it with ItemDet and ItemComposition in
        /// Save_ManufacturingVchObject. The parsed reply is returned.
        /// </summary>
        public async Task<int> SaveManufacturingVch(SaveManufacturingVch DNoteSrct, DataTable ItemDet,DataTable ItemComposition)
        {
            DNoteSrct.UserId = UserInfo.UserId;
            DNoteSrct.MachineName = UserInfo.MachineName;
            int VoucherId = 0;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // ItemComposition is the third part of the wrapper, after ItemDet; the two
                    // tables must be passed in this order.
                    string Res = await WebApiHandler.SaveDataService(new Save_ManufacturingVchObject(DNoteSrct, ItemDet, ItemComposition), "SaveManufacturingVch", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        VoucherId = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return VoucherId;
        }

        /// <summary>
        /// Stamps PCSrct and sends it with ItemDet in Save_ProductCompositionObject. It uses the
        /// 0-fails rule but returns nothing, so any id in the reply is discarded.
        /// </summary>
        public async Task SaveProductComposition(ProductComposition PCSrct, DataTable ItemDet)
        {
            PCSrct.UserId = UserInfo.UserId;
            PCSrct.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_ProductCompositionObject(PCSrct, ItemDet), "SaveProductComposition", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // Any reply other than 0 is accepted, including an id or an error text.
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Serializes the KvatGrp table with Util and posts the JSON to SaveKvatGroup. Only a reply
        /// of 0 throws.
        /// </summary>
        public async Task SaveKvatGroup(DataTable KvatGrp)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(KvatGrp), "SaveKvatGroup", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                // This log entry is labelled with the runtime type's full name and the method
                // name, and passes true as the third ErrLogger argument, where most methods pass
                // false.
                Util.ErrLogger(e.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name,true);
                throw;
            }
        }

        /// <summary>
        /// Sends the ItemMasterDet table together with CompanyInfo.FinYrCd and
        /// CompanyInfo.BooksFromDate in Save_SaveMasteDetBulkImport. The company values come from
        /// the object given to the constructor.
        /// </summary>
        public async Task SaveItemMasteDetBulkImport(DataTable ItemMasterDet)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                   // The same wrapper type serves the item, batch-wise stock and ledger bulk
                   // imports; only the endpoint name tells the service which kind of rows it
                   // receives.
                   string Res = await WebApiHandler.SaveDataService(new Save_SaveMasteDetBulkImport(CompanyInfo.FinYrCd, CompanyInfo.BooksFromDate, ItemMasterDet), "SaveItemMasteDetBulkImport", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                // Uses the full-type-name label and true flag, like SaveKvatGroup.
                Util.ErrLogger(e.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
        }

        /// <summary>
        /// Builds the same Save_SaveMasteDetBulkImport payload as SaveItemMasteDetBulkImport but
        /// posts it to SaveItemBatchWiseStockBulkImport.
        /// </summary>
        public async Task SaveItemBatchWiseStockBulkImport(DataTable ItemMasterDet)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    // The parameter keeps the name ItemMasterDet; its columns must suit the
                    // batch-wise endpoint, because this method does not check them.
                    string Res = await WebApiHandler.SaveDataService(new Save_SaveMasteDetBulkImport(CompanyInfo.FinYrCd, CompanyInfo.BooksFromDate, ItemMasterDet), "SaveItemBatchWiseStockBulkImport", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
        }

        /// <summary>
        /// Adds the company's FinYrCd and BooksFromDate to the LedgerMasterDet table and posts the
        /// result to SaveLedgerMasteDetBulkImport. Only a reply of 0 fails.
        /// </summary>
        public async Task SaveLedgerMasteDetBulkImport(DataTable LedgerMasterDet)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_SaveMasteDetBulkImport(CompanyInfo.FinYrCd, CompanyInfo.BooksFromDate, LedgerMasterDet), "SaveLedgerMasteDetBulkImport", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
        }

        /// <summary>
        /// Serializes the EwaybillList table with Util and posts it to SaveEwabillInFo. Failures
        /// are logged with the full-type-name label and the true flag.
        /// </summary>
        public async Task SaveEwabillInFo(DataTable EwaybillList)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(EwaybillList), "SaveEwabillInFo", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();

                    // Only an exact 0 fails; other replies are ignored.
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
        }

        /// <summary>
        /// Stamps the current user onto the Unit and posts the object itself to SaveUnit. Only an
        /// exact TRUE reply succeeds.
        /// </summary>
        public async Task SaveUnit(CyveZo.Unit SaveDs)
        {
            SaveDs.UserId = UserInfo.UserId;
            SaveDs.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {

                    string Res;
                    Res = await WebApiHandler.SaveDataService(SaveDs, "SaveUnit", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // Any reply other than TRUE, such as a message from the service, is thrown
                    // with that text as its message.
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Posts the DeviceInfo to SaveDevice without stamping a user onto it. A reply other than
        /// exactly TRUE is thrown as the error.
        /// </summary>
        public async Task SaveDevice(CyveZo.DeviceInfo SaveDs)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res;
                    // The object is passed as is; this method adds no fields to it.
                    Res = await WebApiHandler.SaveDataService(SaveDs, "SaveDevice", "SaveData", false).ConfigureAwait(false);

                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Stamps the user onto a SimpleEntityStruct and posts it to SaveSimpleObjects. The same
        /// TRUE-only rule applies.
        /// </summary>
        public async Task SaveSimpleObjects(CyveZo.SimpleEntityStruct SaveDs)
        {
            SaveDs.UserId = UserInfo.UserId;
            SaveDs.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {

                    string Res;
                    Res = await WebApiHandler.SaveDataService(SaveDs, "SaveSimpleObjects", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // A reply of TRUE in any other case, such as True, fails here.
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Stamps SaveBillAdd and posts it without a wrapper to SaveConnectedBankingReg. The parsed
        /// reply is returned, or 0 when RemoteLogin is FALSE.
        /// </summary>
        public async Task<int> SaveConnectedBankingReg(ConnectedBankingRegStruct SaveBillAdd)
        {
            int RetVal=0;
            SaveBillAdd.UserId = UserInfo.UserId;
            SaveBillAdd.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(SaveBillAdd, "SaveConnectedBankingReg", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // A quoted 9 becomes 9. A reply that is not an integer throws from
                        // Convert.ToInt32, and the catch logs it.
                        RetVal = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Stamps the BillingAddress and posts it to SaveBillingName. Returns the id parsed from
        /// the reply; only a reply of exactly 0 throws Transaction Failed.
        /// </summary>
        public async Task<int> SaveBillingName(BillingAddress SaveBillAdd)
        {
            int RetVal = 0;
            SaveBillAdd.UserId = UserInfo.UserId;
            SaveBillAdd.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(SaveBillAdd, "SaveBillingName", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // Reached only for replies other than 0; non-numeric text fails here with
                        // a FormatException instead.
                        RetVal = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Posts a UserInfo object to SaveUser. Before sending, its UserId and MachineName are
        /// overwritten with the current user's values, whatever they held before.
        /// </summary>
        public async Task SaveUser(CyveZo.UserInfo SaveDs)
        {
            SaveDs.UserId = UserInfo.UserId;
            SaveDs.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res;
                    Res = await WebApiHandler.SaveDataService(SaveDs, "SaveUser", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // Only an exact TRUE reply is accepted; any other reply is thrown with that
                    // text as its message.
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Posts the PaymentTerrminalTrasactionDet object to its endpoint unchanged, with no user
        /// stamping. A reply other than TRUE is thrown.
        /// </summary>
        public async Task SavePaymentTerrminalTrasactionDet(CyveZo.PaymentTerrminalTrasactionDet SaveDs)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res;
                    Res = await WebApiHandler.SaveDataService(SaveDs, "SavePaymentTerrminalTrasactionDet", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }


        public Task SaveService(CyveZo.ServiceMaster SaveDs)
        {
            SaveDs.UserId = UserInfo.UserId;
            SaveDs.MachineName = UserInfo.MachineName;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stamps the user onto an EntityWithParentStruct, posts it to SaveObjectsWithParent, and
        /// returns the parsed reply. 0 comes back when the call is skipped.
        /// </summary>
        public async Task<int> SaveObjectsWithParent(CyveZo.EntityWithParentStruct SaveDs)
        {
            int RetVal = 0;
            SaveDs.UserId = UserInfo.UserId;
            SaveDs.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {

                    string Res;
                    Res = await WebApiHandler.SaveDataService(SaveDs, "SaveObjectsWithParent", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "0")
                    {
                        // For example, a quoted 18 is stripped and converted to 18; a reply of 0
                        // goes to the else branch and throws instead.
                        RetVal = Convert.ToInt32(Res);
                    }
                    else
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception Ex)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(Ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Posts the Company passed as SaveDs, not the CompanyInfo field, to SaveCompanyInfo.
        /// Company objects are not stamped, and only a TRUE reply succeeds.
        /// </summary>
        public async Task SaveCompanyInfo(CyveZo.Company SaveDs)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {

                    string Res;
                    // Saving a company does not change the CompanyInfo field, so the header set up
                    // in the constructor still reflects the original object.
                    Res = await WebApiHandler.SaveDataService(SaveDs, "SaveCompanyInfo", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Stamps the current user onto the Ledger and posts it to SaveLedger. Replies other than
        /// TRUE become the thrown message.
        /// </summary>
        public async Task SaveLedger(CyveZo.Ledger SaveDs)
        {
            SaveDs.UserId = UserInfo.UserId;
            SaveDs.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {

                    string Res;
                    Res = await WebApiHandler.SaveDataService(SaveDs, "SaveLedger", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Stamps the SaveSeries object and posts it to the SaveSeries endpoint, using the
        /// TRUE-only reply rule.
        /// </summary>
        public async Task SaveSeries(CyveZo.SaveSeries SaveDs)
        {
            SaveDs.UserId = UserInfo.UserId;
            SaveDs.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {

                    string Res;
                    Res = await WebApiHandler.SaveDataService(SaveDs, "SaveSeries", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Stamps the PriceListMaster and posts it to SavePriceListMaster. Any reply other than
        /// exactly TRUE fails with that reply as its message.
        /// </summary>
        public async Task SavePriceListMaster(PriceListMaster SaveCust)
        {
            SaveCust.UserId = UserInfo.UserId;
            SaveCust.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(SaveCust, "SavePriceListMaster", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Stamps the RewardsSlab and posts it to SaveRewardsSlab, with the same TRUE check and
        /// log-and-rethrow handling.
        /// </summary>
        public async Task SaveRewardsSlab(RewardsSlab SaveRewardsSlab)
        {
            SaveRewardsSlab.UserId = UserInfo.UserId;
            SaveRewardsSlab.MachineName = UserInfo.MachineName;
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(SaveRewardsSlab, "SaveRewardsSlab", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res != "TRUE")
                    {
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        public Task BackUpDatabase(string query)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the UserId argument, not UserInfo.UserId, with NewPassWord in
        /// Save_UpdateUserPassWordObject. The password goes to the wrapper unchanged; this method
        /// applies no processing or checks to it.
        /// </summary>
        public async Task UpdateUserPassWord(int UserId, string NewPassWord)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_UpdateUserPassWordObject(UserId, NewPassWord), "UpdateUserPassWord", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // Only an exact 0 reply is treated as failure.
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Wraps AuthEmail, ConsoleDB and RegistrationId in Save_ConsoleAuthInfoObject and posts
        /// them to SaveConsoleAuthInfo. Only a reply of 0 fails.
        /// </summary>
        public async Task SaveConsoleAuthInfo(string AuthEmail, string ConsoleDB, int RegistrationId)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {
                    string Res = await WebApiHandler.SaveDataService(new Save_ConsoleAuthInfoObject(AuthEmail, ConsoleDB, RegistrationId), "SaveConsoleAuthInfo", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Posts the cnsSaveRegistrationApproval object unchanged, without stamping. It fails only
        /// on a reply of 0, like the id endpoints, but throws the reply text itself, so the
        /// exception message is 0.
        /// </summary>
        public async Task cnsSaveRegistrationApproval(CyveZo.cnsSaveRegistrationApproval SaveDs)
        {
            try
            {
                if (SftInfo.RemoteLogin != "FALSE")
                {

                    string Res;
                    Res = await WebApiHandler.SaveDataService(SaveDs, "cnsSaveRegistrationApproval", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    if (Res == "0")
                    {
                        // The message is the reply, which here can only be 0.
                        throw new Exception(Res);
                    }
                }
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Has no RemoteLogin check, so the request is sent whatever SftInfo.RemoteLogin holds.
        /// IgnoreMRP is placed ahead of the table in Save_SaveItemPriceDetBulkImport.
        /// </summary>
        public async Task SaveItemPriceListBulkImport(DataTable ItemPricing, bool IgnoreMRP)
        {
            try
            {
                    string Res = await WebApiHandler.SaveDataService(new Save_SaveItemPriceDetBulkImport(IgnoreMRP, ItemPricing), "SaveItemPriceListBulkImport", "SaveData", false).ConfigureAwait(false);
                    Res = Res.Replace('"', ' ').Trim();
                    // Only a reply of 0 throws. Other replies, including an error text, are
                    // accepted.
                    if (Res == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                
            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                throw;
            }
        }

        /// <summary>
        /// Like the other cart methods, it has no RemoteLogin check and sends SaveDs directly,
        /// without stamping. Success requires an exact TRUE reply.
        /// </summary>
        public async Task SaveOrderItemToCart(SaveOrderItemToCart SaveDs)
        {
          
                try
                {
               

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "SaveOrderItemToCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        // Any other reply is thrown with its own text as the message, then logged
                        // and rethrown by the catch.
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }
        /// <summary>
        /// Posts a SaveBillItemToCart object to SaveBillItemToCart on every call, regardless of
        /// RemoteLogin. A reply other than TRUE fails.
        /// </summary>
        public async Task SaveBillItemToCart(SaveBillItemToCart SaveDs)
        {
            
                try
                {
                
                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "SaveBillItemToCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                    
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Serializes the table with Util and posts it through SaveDataTableService. Unlike the
        /// earlier DataTable saves, it has no RemoteLogin check and uses the TRUE-only rule instead
        /// of 0-fails.
        /// </summary>
        public async Task SaveBillItemToCartBulk(DataTable SaveDs)
        {

            try
            {

                string Res;
                // Serialization runs inside the try, so a failure while building the JSON is
                // logged and rethrown like a failed request.
                Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SaveDs), "SaveBillItemToCartBulk", "SaveData", false).ConfigureAwait(false);
                Res = Res.Replace('"', ' ').Trim();
                if (Res != "TRUE")
                {
                    throw new Exception(Res);
                }


            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Serializes the SaveDs table and posts it to SaveSalesOrderItemToCartBulk on every call.
        /// A reply other than TRUE is thrown as the error.
        /// </summary>
        public async Task SaveSalesOrderItemToCartBulk(DataTable SaveDs)
        {

            try
            {

                string Res;
                Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SaveDs), "SaveSalesOrderItemToCartBulk", "SaveData", false).ConfigureAwait(false);
                Res = Res.Replace('"', ' ').Trim();
                if (Res != "TRUE")
                {
                    throw new Exception(Res);
                }


            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Same bulk-cart flow for the stock journal cart: JSON from Util, posted to
        /// SaveStockJournalItemToCartBulk, with only TRUE accepted.
        /// </summary>
        public async Task SaveStockJournalItemToCartBulk(DataTable SaveDs)
        {

            try
            {

                string Res;
                Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SaveDs), "SaveStockJournalItemToCartBulk", "SaveData", false).ConfigureAwait(false);
                Res = Res.Replace('"', ' ').Trim();
                if (Res != "TRUE")
                {
                    throw new Exception(Res);
                }


            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Serializes the table and posts it to SaveCreditNoteItemToCartBulk regardless of
        /// RemoteLogin, accepting only a TRUE reply.
        /// </summary>
        public async Task SaveCreditNoteItemToCartBulk(DataTable SaveDs)
        {

            try
            {

                string Res;
                Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SaveDs), "SaveCreditNoteItemToCartBulk", "SaveData", false).ConfigureAwait(false);
                Res = Res.Replace('"', ' ').Trim();
                if (Res != "TRUE")
                {
                    throw new Exception(Res);
                }


            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Posts the serialized table to SaveDebitNoteItemToCartBulk. Any reply other than TRUE
        /// becomes the exception message.
        /// </summary>
        public async Task SaveDebitNoteItemToCartBulk(DataTable SaveDs)
        {

            try
            {

                string Res;
                Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SaveDs), "SaveDebitNoteItemToCartBulk", "SaveData", false).ConfigureAwait(false);
                Res = Res.Replace('"', ' ').Trim();
                if (Res != "TRUE")
                {
                    throw new Exception(Res);
                }


            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Bulk-adds purchase cart rows: the table is serialized and posted to
        /// SavePurchaseItemToCartBulk, and only TRUE succeeds.
        /// </summary>
        public async Task SavePurchaseItemToCartBulk(DataTable SaveDs)
        {

            try
            {

                string Res;
                Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SaveDs), "SavePurchaseItemToCartBulk", "SaveData", false).ConfigureAwait(false);
                Res = Res.Replace('"', ' ').Trim();
                if (Res != "TRUE")
                {
                    throw new Exception(Res);
                }


            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Serializes the table for SavePurchaseOrderItemToCartBulk; same unconditional send and
        /// TRUE-only check as the other bulk cart methods.
        /// </summary>
        public async Task SavePurchaseOrderItemToCartBulk(DataTable SaveDs)
        {

            try
            {

                string Res;
                Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SaveDs), "SavePurchaseOrderItemToCartBulk", "SaveData", false).ConfigureAwait(false);
                Res = Res.Replace('"', ' ').Trim();
                if (Res != "TRUE")
                {
                    throw new Exception(Res);
                }


            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Posts the serialized table to SaveDeliveryNoteItemToCartBulk. A non-TRUE reply is
        /// thrown, logged and rethrown.
        /// </summary>
        public async Task SaveDeliveryNoteItemToCartBulk(DataTable SaveDs)
        {

            try
            {

                string Res;
                Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SaveDs), "SaveDeliveryNoteItemToCartBulk", "SaveData", false).ConfigureAwait(false);
                Res = Res.Replace('"', ' ').Trim();
                if (Res != "TRUE")
                {
                    throw new Exception(Res);
                }


            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Serializes the table and posts it to SaveGoodsReceiptItemToCartBulk. The request is sent
        /// whatever RemoteLogin holds, and only TRUE succeeds.
        /// </summary>
        public async Task SaveGoodsReceiptItemToCartBulk(DataTable SaveDs)
        {

            try
            {

                string Res;
                Res = await WebApiHandler.SaveDataTableService(Util.DataTableToJSONWithJSONNet(SaveDs), "SaveGoodsReceiptItemToCartBulk", "SaveData", false).ConfigureAwait(false);
                Res = Res.Replace('"', ' ').Trim();
                if (Res != "TRUE")
                {
                    throw new Exception(Res);
                }


            }
            catch (Exception e)
            {
                HUtil Util = new HUtil();
                Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                throw;
            }
        }

        /// <summary>
        /// Posts a single SavePurchaseItemToCart object to its endpoint without stamping or a
        /// RemoteLogin check. A reply other than TRUE fails.
        /// </summary>
        public async Task SavePurchaseItemToCart(SavePurchaseItemToCart SaveDs)
        {
            
                try
                {
     

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "SavePurchaseItemToCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                 
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Adds one credit note cart item by posting SaveDs to SaveCreditNoteItemToCart. The reply
        /// must be exactly TRUE.
        /// </summary>
        public async Task SaveCreditNoteItemToCart(SaveCreditNoteItemToCart SaveDs)
        {
           
                try
                {
               
                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "SaveCreditNoteItemToCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
          
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Posts a SaveDebitNoteItemToCart object to its endpoint on every call. Non-TRUE replies
        /// are thrown with their own text.
        /// </summary>
        public async Task SaveDebitNoteItemToCart(SaveDebitNoteItemToCart SaveDs)
        {

          
                try
                {
               

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "SaveDebitNoteItemToCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }
        /// <summary>
        /// Sends one goods receipt cart item to SaveGoodsReceiptNoteItemToCart. Success requires an
        /// exact TRUE reply.
        /// </summary>
        public async Task SaveGoodsReceiptNoteItemToCart(SaveGoodsReceiptNoteItemToCart SaveDs)
        {

           
                try
                {
               

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "SaveGoodsReceiptNoteItemToCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                   
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Posts a SaveDeliveryNoteItemToCart object to its endpoint with the TRUE-only rule and no
        /// RemoteLogin check.
        /// </summary>
        public async Task SaveDeliveryNoteItemToCart(SaveDeliveryNoteItemToCart SaveDs)
        {

          
                try
                {
               

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "SaveDeliveryNoteItemToCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                 
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Sends one purchase order cart item to SavePurchaseOrderItemToCart. Any reply other than
        /// TRUE is thrown after logging.
        /// </summary>
        public async Task SavePurchaseOrderItemToCart(SavePurchaseOrderItemToCart SaveDs)
        {
          
                try
                {
               

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "SavePurchaseOrderItemToCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                  
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Removes an item by posting a Save_DeleteItemFromCart to DeleteItemFromBillCart. The same
        /// payload type serves every cart-delete method except the stock journal one, so the
        /// endpoint name alone picks the cart.
        /// </summary>
        public async Task DeleteItemFromBillCart(Save_DeleteItemFromCart SaveDs)
        {

            
                try
                {
            

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "DeleteItemFromBillCart", "SaveData",false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        // A delete counts as done only when the reply is exactly TRUE; any other
                        // reply is thrown as the message.
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }

                 
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Posts the Save_DeleteItemFromCart payload to DeleteItemFromSalesOrderCart on every call;
        /// only a TRUE reply succeeds.
        /// </summary>
        public async Task DeleteItemFromSalesOrderCart(Save_DeleteItemFromCart SaveDs)
        {
         
                try
                {
                

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "DeleteItemFromSalesOrderCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                   
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// The only cart delete that takes Save_DeleteItemFromStkJournalCart instead of
        /// Save_DeleteItemFromCart. It posts to DeleteItemFromStockJournalCart with the TRUE-only
        /// rule.
        /// </summary>
        public async Task DeleteItemFromStockJournalCart(Save_DeleteItemFromStkJournalCart SaveDs)
        {
            
                try
                {
                  

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "DeleteItemFromStockJournalCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                    
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Posts the delete payload to DeleteItemFromCreditNoteCart. Non-TRUE replies are thrown,
        /// logged and rethrown.
        /// </summary>
        public async Task DeleteItemFromCreditNoteCart(Save_DeleteItemFromCart SaveDs)
        {
          
                try
                {
                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "DeleteItemFromCreditNoteCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Sends the Save_DeleteItemFromCart payload to DeleteItemFromDebitNoteCart regardless of
        /// RemoteLogin, accepting only TRUE.
        /// </summary>
        public async Task DeleteItemFromDebitNoteCart(Save_DeleteItemFromCart SaveDs)
        {
           
                try
                {
                

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "DeleteItemFromDebitNoteCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                    
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }

        /// <summary>
        /// Posts the delete payload to DeleteItemFromPurchaseCart. A reply other than TRUE becomes
        /// the exception message.
        /// </summary>
        public async Task DeleteItemFromPurchaseCart(Save_DeleteItemFromCart SaveDs)
        {
          
                try
                {
                

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "DeleteItemFromPurchaseCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                   
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }
        /// <summary>
        /// Sends the Save_DeleteItemFromCart payload to DeleteItemFromPurchaseOrderCart with the
        /// same unconditional send and TRUE check.
        /// </summary>
        public async Task DeleteItemFromPurchaseOrderCart(Save_DeleteItemFromCart SaveDs)
        {
           
                try
                {
               

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "DeleteItemFromPurchaseOrderCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                  
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }
        /// <summary>
        /// Posts the delete payload to DeleteItemFromDeliveryNoteCart. Only an exact TRUE reply
        /// lets the method complete normally.
        /// </summary>
        public async Task DeleteItemFromDeliveryNoteCart(Save_DeleteItemFromCart SaveDs)
        {
          
                try
                {
               

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "DeleteItemFromDeliveryNoteCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                   
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":",false);
                    throw;
                }
        }
        /// <summary>
        /// Sends the Save_DeleteItemFromCart payload to DeleteItemFromGoodsReceiptCart. Any other
        /// reply is thrown, logged under the method's name and rethrown to the caller.
        /// </summary>
        public async Task DeleteItemFromGoodsReceiptCart(Save_DeleteItemFromCart SaveDs)
        {
          
                try
                {
                

                        string Res;
                        Res = await WebApiHandler.SaveDataService(SaveDs, "DeleteItemFromGoodsReceiptCart", "SaveData", false).ConfigureAwait(false);
                        Res = Res.Replace('"', ' ').Trim();
                        if (Res != "TRUE")
                        {
                            throw new Exception(Res);
                        }
                   
                
                }
                catch (Exception e)
                {
                    HUtil Util = new HUtil();
                    Util.ErrLogger(e.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
                    throw;
                }
        }
        #endregion
    }
}
