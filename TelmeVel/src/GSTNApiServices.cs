/*
 * Turns sales invoices, credit notes and debit notes into e-invoice payloads, and sales invoices,
 * delivery notes and stock journals into e-way bill payloads. Each payload comes from a header
 * query whose rows are projected and materialised, after which line items are fetched and attached
 * per header row. Each Generate method that reaches the portal sets the WebApiHandler headers to
 * "Horizon" with the cloud licence key before posting, then hands the response to an update method
 * that switches to company database headers before it saves. The e-invoice methods also share the
 * _InvoiceData field on the instance. Failures surface in three ways: the e-invoice methods return
 * the exception text, the sales and stock journal e-way bill methods rethrow, and the delivery
 * note method writes the message into the response's error codes.
 */
using TelmeVel.ViewModels;
using CyveZo;
using HorizonMobility2021;
using Newtonsoft.Json;
using Org.BouncyCastle.Crypto.Tls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace TelmeVel
{
    /// <summary>
    /// Builds GST e-invoice and e-way bill payloads from ERP documents, sends them to the
    /// HorizonGSTVAS service and writes the returned numbers back against the source document. Each
    /// public Generate method follows the same order: load, reset headers for the portal, post,
    /// reset headers for the company database, save.
    /// </summary>
    public class GSTNApiServices : ViewModelBaseClass
    {
        /// <summary>
        /// Each e-invoice Generate method overwrites this with the payload it built last.
        /// Concurrent calls on one instance therefore share it.
        /// </summary>
        private EInvoice_InvoiceMasterDet _InvoiceData = new EInvoice_InvoiceMasterDet();

        /// <summary>
        /// Left empty, so this class adds no per-property validation of its own on top of the base
        /// view model.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }

        /// <summary>
        /// The caller receives the string "true" on success, or the exception message on any
        /// failure. Nothing is thrown, so callers must compare the returned text rather than catch.
        /// </summary>
        public async Task<string> GenerateEInvoiceSales(int SalesId)
        {
            // Replaced on every path before the return, either with "true" or with an exception
            // message, so callers never see the empty starting value.
            string ErrorMsg = "";
            try
            {
                // The fresh instance is overwritten by the portal response before anything reads
                // it.
                EInvoiceGetIRNResponseDeCryptType _IRNData = new EInvoiceGetIRNResponseDeCryptType();

                // When the header query returns no rows, the loader yields null, and that null is
                // what gets posted to the portal.
                _InvoiceData = await LoadSalesInvoiceData(SalesId);

                // The portal call needs the "Horizon" header set and the cloud licence key. This
                // reset must come before the post, because the handler keeps whichever headers
                // were set last.
                TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler("Horizon", SftInfo, UserInfo, false, TelmeVel.GeneralClasses.EnvironmentValues.CloudAccessConf.LicenseKey);
                // The returned IRN data is passed unchanged to the update step. If this call
                // throws, nothing is saved and the message is returned.
                _IRNData = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataServiceGeneric<EInvoiceGetIRNResponseDeCryptType>(_InvoiceData, "GenerateEInvoiceOnline", "HorizonGSTVAS", false, "").ConfigureAwait(false);

                // The save runs only after the portal has answered. A failed save still lands in
                // the catch, even though an IRN may already have been issued.
                await UpdateEInvoiceINRSales(_IRNData, SalesId);
                // Reached only when loading, posting and the write-back all completed without
                // throwing.
                ErrorMsg = "true";
            }
            catch (Exception ex)
            {
                // Only the message text and the method name are logged. The stack trace and any
                // inner exception are not recorded.
                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name+":");
                // The same text becomes the return value, so the raw exception message is what the
                // caller receives.
                ErrorMsg = ex.Message.ToString();
            }

            return ErrorMsg;

        }

        /// <summary>
        /// Writes the acknowledgement number, acknowledgement date, IRN, signed invoice and signed
        /// QR code back to the sales invoice. This happens only when the response carries a
        /// non-empty IRN.
        /// </summary>
        private async Task UpdateEInvoiceINRSales(EInvoiceGetIRNResponseDeCryptType _IRNData,int _SalesId)
        {
            // An empty IRN means nothing is stored. Irn is dereferenced directly here, so the
            // response must not leave it null.
            if (_IRNData.Irn.Length > 0)
            {
                // Created only inside the IRN check, so an empty IRN leaves the sales invoice's
                // stored e-invoice fields untouched by this call.
                UpdateEInvoiceInfoSalesInvoice _EInvoiceInfo = new UpdateEInvoiceInfoSalesInvoice();
                // Keyed by the SalesId the caller passed, not by any identifier inside the
                // response.
                _EInvoiceInfo.SalesId = _SalesId;
                // The acknowledgement and signed values are copied as received, with no parsing or
                // formatting in between.
                _EInvoiceInfo.AckNo = _IRNData.AckNo;
                _EInvoiceInfo.AckDt = _IRNData.AckDt;
                _EInvoiceInfo.IRN = _IRNData.Irn;
                _EInvoiceInfo.SignedInvoice = _IRNData.SignedInvoice;
                _EInvoiceInfo.SignedQRCode = _IRNData.SignedQRCode;
                // Switches the headers from the portal back to the company database. Without this
                // reset, SaveData would go out with the licence-key headers set at the start.
                TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");
                // A failure here propagates to GenerateEInvoiceSales, which returns its message.
                // ConfigureAwait(false) lets the rest of the call resume without the captured
                // context.
                await TelmeVel.GeneralClasses.WebApiHandler.SaveDataService(_EInvoiceInfo, "UpdateEInvoiceInfoSalesInvoice", "SaveData", false).ConfigureAwait(false);
            }

        }
       
        /// <summary>
        /// Maps the sales invoice header into the e-invoice master shape and attaches its lines.
        /// Only the first header row is returned.
        /// </summary>
        private async Task<EInvoice_InvoiceMasterDet> LoadSalesInvoiceData(int SalesId)
        {
            DataTable Dt = new DataTable();
            EInvoice_InvoiceMasterDet EInvoiceMastDet = new EInvoice_InvoiceMasterDet();

            // Typed as plain Task, so the single element has to be cast back to its generic task
            // type before its result can be read.
            List<Task> taskList = new List<Task>();

            // Only one task is added, so index 0 below is always this header query. The cast at 87
            // depends on that single element and its exact generic type.
            taskList.Add(GetData.EInvoiceGetSalesInvoiceHeader<EInvoiceGetSalesInvoiceHeaderType>(SalesId));
            // Awaiting WhenAll over one task behaves like awaiting that task directly: a failed
            // header query rethrows its exception here and the method stops.
            await Task.WhenAll(taskList.ToArray()).ConfigureAwait(false);


            // Reading Result is non-blocking here because WhenAll has already completed the task.
            IAsyncEnumerable<EInvoiceGetSalesInvoiceHeaderType> Data1 = ((Task<IAsyncEnumerable<EInvoiceGetSalesInvoiceHeaderType>>)taskList[0]).Result;

            // The projection below builds No and InvNo the same way: trimmed Series, a dash, then
            // Vno as an integer, so Series "INV " with Vno 42 gives "INV-42". Dates use the
            // current culture's short format with dashes turned into slashes. Ship fields copy the
            // buyer's ledger values when BillingAddressId is 0 and use the ShipBill columns
            // otherwise. A location falls back to the untrimmed second address line when the third
            // is null or empty. Discount carries LineSchemeTotalAmt only while
            // APPLYSCHEMESBEFORETAX is off; otherwise it is 0.
            List<EInvoice_InvoiceMasterDet> Temp = new List<EInvoice_InvoiceMasterDet>();
            // The projection is lazy. Any Trim on a null column or any failed Convert throws at
            // the ToList call at 143, not here.
            var Details = Data1.ToEnumerable().Select(b => new EInvoice_InvoiceMasterDet
            {
                DocUid = Convert.ToInt32(b.DocId),
                SupTyp = b.FormType.Trim(),
                No =  b.Series.Trim()+"-"+ Convert.ToInt32(b.Vno).ToString().Trim(),
                Typ = "INV",
                Dt = b.Billdate.ToShortDateString().Replace("-", "/"),
                SellerGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN,
                SellerLglNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                SellerTrdNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                SellerPos = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,                
                SellerAddr1 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo,
                SellerAddr2 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street,
                SellerLoc = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City,
                SellerPin = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode),
                SellerStcd = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                SellerPh = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Phone1,
                SellerEm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Email,
                BuyerGstin = b.GSTIN.Trim(),
                BuyerLglNm = b.LedgerName.Trim(),
                BuyerTrdNm = b.LedgerName.Trim(),
                BuyerPos = b.StateCode.Trim(),
                BuyerAddr1 = b.Add1.Trim(),
                BuyerAddr2 = b.Add2.Trim(),
                BuyerLoc = b.Add3 == "" || b.Add3 == null ? b.Add2 : b.Add3.Trim(),
                BuyerPin = Convert.ToInt32(b.Pincode),
                BuyerStcd = b.StateCode.Trim(),
                BuyerPh = b.Mobile.Trim(),
                BuyerEm = b.EmailId.Trim(),
                DispNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                DispAddr1 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo,
                DispAddr2 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street,
                DispLoc = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City,
                DispPin = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode),
                DispStcd = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                ShipGstin = Convert.ToInt32(b.BillingAddressId) == 0 ? b.GSTIN.Trim() : b.ShipBillGSTIN.Trim(),
                ShipLglNm = Convert.ToInt32(b.BillingAddressId) == 0 ? b.LedgerName.Trim() : b.ShipBillName.Trim(),
                ShipTrdNm = Convert.ToInt32(b.BillingAddressId) == 0 ? b.LedgerName.Trim() : b.ShipBillName.Trim(),
                ShipPos = Convert.ToInt32(b.BillingAddressId) == 0 ? b.StateCode.Trim() : b.ShipBillStcd.ToString(),
                ShipAddr1 = Convert.ToInt32(b.BillingAddressId) == 0 ? b.Add1.Trim() : b.ShipBillAdd1.Trim(),
                ShipAddr2 = Convert.ToInt32(b.BillingAddressId) == 0 ? b.Add2.Trim() : b.ShipBillAdd2.Trim(),
                ShipLoc = Convert.ToInt32(b.BillingAddressId) == 0 ? (b.Add3 == "" || b.Add3 == null ? b.Add2 : b.Add3.Trim()) : (b.ShipBillAdd3 == "" || b.ShipBillAdd3 == null ? b.ShipBillAdd2 : b.ShipBillAdd3.Trim()),
                ShipPin = Convert.ToInt32(b.BillingAddressId) == 0 ? Convert.ToInt32(b.Pincode) : Convert.ToInt32(b.ShipPincode),
                ShipStcd = Convert.ToInt32(b.BillingAddressId) == 0 ? b.StateCode.Trim() : b.ShipBillStcd.ToString().Trim(),
                ShipPh = Convert.ToInt32(b.BillingAddressId) == 0 ? b.Mobile.Trim() : b.ShipBillPh.Trim(),
                ShipEm = Convert.ToInt32(b.BillingAddressId) == 0 ? b.EmailId.Trim() : b.ShipEmailId.Trim(),
                InvNo = b.Series.Trim() + "-" + Convert.ToInt32(b.Vno).ToString().Trim(),
                InvDt = b.Billdate.ToShortDateString().Replace("-", "/"),
                OtherCharges = Convert.ToDouble(b.OtherCharges),
                InvoiceValue =Convert.ToDouble(b.GrandTotal),
                Discount = !TelmeVel.GeneralClasses.EnvironmentValues.CompanyConfig.APPLYSCHEMESBEFORETAX ? Convert.ToDouble(b.LineSchemeTotalAmt) : 0,
            });

            // Materialising first lets the loop below assign ItemDetails on the same objects that
            // get returned.
            Temp = Details.ToList();

            // One line query runs per header row, each awaited in turn rather than in parallel.
            foreach (EInvoice_InvoiceMasterDet Dat in Temp)
            {
                // _Dat refers to the same object as Dat, so setting ItemDetails through it changes
                // the instance held in Temp.
                EInvoice_InvoiceMasterDet _Dat = Dat;
                // Lines are looked up by the header's DocId, not by the SalesId argument.
                _Dat.ItemDetails = await LoadSalesItemData(Dat.DocUid);
            }

            // Returns null when the header query yields no rows.
            return Temp.FirstOrDefault();
        }
        /// <summary>
        /// The data provider may type numeric columns as decimal or double, and as int or long for
        /// counters. Field&lt;T&gt; throws InvalidCastException when T does not match the stored
        /// type, so each numeric column is checked with GetType before it is read. TotAmt is
        /// quantity times rate; for example, 3 × 12.50 = 37.5. Its branch checks only BaseUnitQty,
        /// so BaseUnitRate must share that column's type. When APPLYSCHEMESBEFORETAX is off,
        /// Discount is the line discount alone. When it is on, the scheme amount is added; for
        /// example, 10 + 5 = 15. The batch name, expiry date and manufacturing date are sent only
        /// for items with MaintainBatch set; otherwise they are empty strings.
        /// </summary>
        private async Task<List<EInvoice_InvoiceItemDet>> LoadSalesItemData(int SalesId)
        {
            DataTable Dt = new DataTable();
            List<EInvoice_InvoiceItemDet> EInvoiceItemDetailsList = new List<EInvoice_InvoiceItemDet>();
            // Each row of the returned table is projected into one line item. Field<bool> on
            // IsService and MaintainBatch throws when either column is DBNull, while Field<string>
            // yields null for ItemName, HSNCode or EWBUnitCode. The Discount expression reads
            // LineDiscountAmountTot and LineSchemeAmountTot as double with no type probe, so both
            // columns must arrive as double. PreTaxVal and AssAmt both take the Taxable column.
            var Details = (await GetData.EInvoiceGetSalesLineDetail(SalesId)).AsEnumerable().Select(b => new EInvoice_InvoiceItemDet
            {
                SlNo = b["Slno"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("Slno").ToString().Trim()) : Convert.ToInt32(b.Field<long>("Slno").ToString().Trim()),
                PrdDesc = b.Field<string>("ItemName"),
                IsServc = b.Field<bool>("IsService") == true ? "Y" : "N",
                HsnCd = b.Field<string>("HSNCode"),
                Qty = b["BaseUnitQty"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("BaseUnitQty").ToString().Trim()) : Convert.ToDouble(b.Field<double>("BaseUnitQty").ToString().Trim()),
                FreeQty = b["Freeqty"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("Freeqty").ToString().Trim()) : Convert.ToDouble(b.Field<double>("Freeqty").ToString().Trim()),
                Unit = b.Field<string>("EWBUnitCode"),
                UnitPrice = b["BaseUnitRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("BaseUnitRate").ToString().Trim()) : Convert.ToDouble(b.Field<double>("BaseUnitRate").ToString().Trim()),
                TotAmt = b["BaseUnitQty"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("BaseUnitQty") * b.Field<decimal>("BaseUnitRate")) : Convert.ToDouble(b.Field<double>("BaseUnitQty") * b.Field<double>("BaseUnitRate")),
                Discount = Convert.ToDouble(!TelmeVel.GeneralClasses.EnvironmentValues.CompanyConfig.APPLYSCHEMESBEFORETAX ? b.Field<double>("LineDiscountAmountTot") : b.Field<double>("LineDiscountAmountTot") + b.Field<double>("LineSchemeAmountTot")),
                PreTaxVal = b["Taxable"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("Taxable").ToString().Trim()) : Convert.ToDouble(b.Field<double>("Taxable").ToString().Trim()),
                AssAmt = b["Taxable"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("Taxable").ToString().Trim()) : Convert.ToDouble(b.Field<double>("Taxable").ToString().Trim()),
                GstRt = b["TaxPercent"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("TaxPercent").ToString().Trim()) : Convert.ToDouble(b.Field<double>("TaxPercent").ToString().Trim()),
                IgstAmt = b["IGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("IGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("IGST-ComputedAmt").ToString().Trim()),
                CgstAmt = b["CGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("CGST-ComputedAmt").ToString().Trim()),
                SgstAmt = b["SGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("SGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("SGST-ComputedAmt").ToString().Trim()),
                CesRt = b["CESSONGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedRate").ToString().Trim()) : Convert.ToDouble(b.Field<double>("CESSONGST-ComputedRate").ToString().Trim()),
                CesAmt = b["CESSONGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("CESSONGST-ComputedAmt").ToString().Trim()),
                Nm = b.Field<bool>("MaintainBatch") == true ? b.Field<string>("BatchName") : "",
                ExpDt = b.Field<bool>("MaintainBatch") == true ? b.Field<string>("ExpiryDate") : "",
                WrDt = b.Field<bool>("MaintainBatch") == true ? b.Field<string>("ManufacturingDate") : "",
            });

            // ToList runs the projection. Any cast, conversion or missing-column error surfaces
            // here and travels up to the Generate method that asked for the lines.
            return Details.ToList();

        }

        //----------------------CreditNoteEInvoice
        public async Task<string> GenerateEInvoiceCreditNote(int CreditNoteId)
        {
            // Follows the sales contract: "true" on success, otherwise the exception message, with
            // nothing thrown to the caller.
            string ErrorMsg = "";
            try
            {
                // Replaced by the portal response before it is read.
                EInvoiceGetIRNResponseDeCryptType _IRNData = new EInvoiceGetIRNResponseDeCryptType();
                
                // Overwrites the shared _InvoiceData field, so a payload left by an earlier sales
                // or debit note call on this instance is discarded.
                _InvoiceData = await LoadCreditNoteData(CreditNoteId);

                // Portal headers must be in place before the post, since an earlier call on this
                // instance may have left the company database headers set.
                TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler("Horizon", SftInfo, UserInfo, false, TelmeVel.GeneralClasses.EnvironmentValues.CloudAccessConf.LicenseKey);
                // Credit notes use the same endpoint and response type as sales invoices. Only the
                // payload content, such as its Typ value, differs.
                _IRNData= await TelmeVel.GeneralClasses.WebApiHandler.SaveDataServiceGeneric<EInvoiceGetIRNResponseDeCryptType>(_InvoiceData, "GenerateEInvoiceOnline", "HorizonGSTVAS", false, "").ConfigureAwait(false);

                // A failure in this save lands in the catch and is reported as the returned
                // message, even though the portal call already returned.
                await UpdateEInvoiceINRCreditNote(_IRNData,CreditNoteId);
                // Set only after both the post and the write-back finish.
                ErrorMsg = "true";
            }
            catch (Exception ex)
            {
                // Logs only the message and the method name, as the sales method does.
                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":");
                // Returned as the result instead of being rethrown.
                ErrorMsg = ex.Message.ToString();
            }

            return ErrorMsg;

        }

        /// <summary>
        /// The credit note uses the same layout as the sales header with these differences: SupTyp
        /// is fixed to "B2B" and Typ is "CRN". Every Ship field repeats the buyer's own ledger
        /// address; no ship-to address is read. OtherCharges and Discount are left unset.
        /// </summary>
        private async Task<EInvoice_InvoiceMasterDet> LoadCreditNoteData(int CreditNoteId)
        {
            DataTable Dt = new DataTable();
            EInvoice_InvoiceMasterDet EInvoiceMastDet = new EInvoice_InvoiceMasterDet();

            // Same single-task pattern as the sales loader; index 0 below is the credit note
            // header query.
            List<Task> taskList = new List<Task>();

            // The cast below assumes this call returns
            // Task<IAsyncEnumerable<EInvoiceGetCreditNoteHeaderType>>; a different task type would
            // make that cast throw.
            taskList.Add(GetData.EInvoiceGetCreditNoteHeader<EInvoiceGetCreditNoteHeaderType>(CreditNoteId));
            // Any exception from the header query is rethrown here.
            await Task.WhenAll(taskList.ToArray()).ConfigureAwait(false);


            // Result is read after WhenAll has finished, so the task is already complete when it
            // is accessed.
            IAsyncEnumerable<EInvoiceGetCreditNoteHeaderType> Data1 = ((Task<IAsyncEnumerable<EInvoiceGetCreditNoteHeaderType>>)taskList[0]).Result;

            // As in the sales projection, No and InvNo are built identically from trimmed Series,
            // a dash and Vno as an integer, so Series "CN" with Vno 7 gives "CN-7" for both. The
            // Trim calls on ledger columns throw NullReferenceException for a null column when
            // Details is materialised below, not at the Select. Dt and InvDt use the current
            // culture's short date with dashes replaced by slashes.
            List<EInvoice_InvoiceMasterDet> Temp = new List<EInvoice_InvoiceMasterDet>();
            var Details = Data1.ToEnumerable().Select(b => new EInvoice_InvoiceMasterDet
            {
                DocUid = Convert.ToInt32(b.DocId),
                SupTyp ="B2B",
                No = b.Series.Trim() + "-" + Convert.ToInt32(b.Vno).ToString().Trim(),
                Typ = "CRN",
                Dt = b.Billdate.ToShortDateString().Replace("-", "/"),
                SellerGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN,
                SellerLglNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                SellerTrdNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                SellerPos = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                SellerAddr1 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo,
                SellerAddr2 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street,
                SellerLoc = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City,
                SellerPin = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode),
                SellerStcd = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                SellerPh = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Phone1,
                SellerEm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Email,
                BuyerGstin = b.GSTIN.Trim(),
                BuyerLglNm = b.LedgerName.Trim(),
                BuyerTrdNm = b.LedgerName.Trim(),
                BuyerPos = b.StateCode.Trim(),
                BuyerAddr1 = b.Add1.Trim(),
                BuyerAddr2 = b.Add2.Trim(),
                BuyerLoc = b.Add3 == "" || b.Add3 == null ? b.Add2 : b.Add3.Trim(),
                BuyerPin = Convert.ToInt32(b.Pincode),
                BuyerStcd = b.StateCode.Trim(),
                BuyerPh = b.Mobile.Trim(),
                BuyerEm = b.EmailId.Trim(),
                DispNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                DispAddr1 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo,
                DispAddr2 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street,
                DispLoc = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City,
                DispPin = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode),
                DispStcd = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                ShipGstin = b.GSTIN.Trim(),
                ShipLglNm = b.LedgerName.Trim(),
                ShipTrdNm = b.LedgerName.Trim(),
                ShipPos = b.StateCode.Trim(),
                ShipAddr1 = b.Add1.Trim(),
                ShipAddr2 = b.Add2.Trim(),
                ShipLoc = b.Add3 == "" || b.Add3 == null ? b.Add2 : b.Add3.Trim(),
                ShipPin = Convert.ToInt32(b.Pincode),
                ShipStcd = b.StateCode.Trim(),
                ShipPh = b.Mobile.Trim(),
                ShipEm = b.EmailId.Trim(),
                InvNo = b.Series.Trim() + "-" + Convert.ToInt32(b.Vno).ToString().Trim(),
                InvDt = b.Billdate.ToShortDateString().Replace("-", "/"),
                InvoiceValue = Convert.ToDouble(b.GrandTotal),
            });

            // Runs the projection once, so the loop below can attach lines to the same objects
            // that get returned.
            Temp = Details.ToList();

            // Each header row gets its lines through its DocId, awaited one row at a time.
            foreach (EInvoice_InvoiceMasterDet Dat in Temp)
            {
                // An alias of the loop variable; setting ItemDetails through it updates the object
                // in Temp.
                EInvoice_InvoiceMasterDet _Dat = Dat;
                // Credit note lines come from their own query, with the discount rule described on
                // LoadCreditNoteItemData.
                _Dat.ItemDetails = await LoadCreditNoteItemData(Dat.DocUid);
            }

            // null when the header query yields no rows; GenerateEInvoiceCreditNote then posts
            // that null.
            return Temp.FirstOrDefault();
        }

        /// <summary>
        /// The credit note line discount always adds the scheme amount, whatever
        /// APPLYSCHEMESBEFORETAX says. This differs from sales lines.
        /// </summary>
        private async Task<List<EInvoice_InvoiceItemDet>> LoadCreditNoteItemData(int CreditNoteId)
        {
            DataTable Dt = new DataTable();
            List<EInvoice_InvoiceItemDet> EInvoiceItemDetailsList = new List<EInvoice_InvoiceItemDet>();

            // The discount probe checks only LineDiscountAmountTot and then reads
            // LineSchemeAmountTot with the same type, so both columns must share it; decimal 10.00
            // and 5.00 give 15. Every other numeric column is probed on its own, and Slno must be
            // int or long. PreTaxVal and AssAmt both come from Taxable. A null MaintainBatch or
            // IsService value throws when Field<bool> reads it.
            var Details = (await GetData.EInvoiceGetCreditNoteLineDetail(CreditNoteId)).AsEnumerable().Select(b => new EInvoice_InvoiceItemDet
            {
                SlNo = b["Slno"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("Slno").ToString().Trim()) : Convert.ToInt32(b.Field<long>("Slno").ToString().Trim()),

                PrdDesc = b.Field<string>("ItemName"),
                IsServc = b.Field<bool>("IsService") == true ? "Y" : "N",
                HsnCd = b.Field<string>("HSNCode"),

                Qty = b["BaseUnitQty"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("BaseUnitQty").ToString().Trim()) : Convert.ToDouble(b.Field<double>("BaseUnitQty").ToString().Trim()),
                FreeQty = b["Freeqty"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("Freeqty").ToString().Trim()) : Convert.ToDouble(b.Field<double>("Freeqty").ToString().Trim()),
                Unit = b.Field<string>("EWBUnitCode"),
                UnitPrice = b["BaseUnitRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("BaseUnitRate").ToString().Trim()) : Convert.ToDouble(b.Field<double>("BaseUnitRate").ToString().Trim()),
                TotAmt = b["BaseUnitQty"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("BaseUnitQty") * b.Field<decimal>("BaseUnitRate")) : Convert.ToDouble(b.Field<double>("BaseUnitQty") * b.Field<double>("BaseUnitRate")),
                Discount = b["LineDiscountAmountTot"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("LineDiscountAmountTot") + b.Field<decimal>("LineSchemeAmountTot")) : Convert.ToDouble(b.Field<double>("LineDiscountAmountTot") + b.Field<double>("LineSchemeAmountTot")),
                PreTaxVal = b["Taxable"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("Taxable").ToString().Trim()) : Convert.ToDouble(b.Field<double>("Taxable").ToString().Trim()),
                AssAmt = b["Taxable"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("Taxable").ToString().Trim()) : Convert.ToDouble(b.Field<double>("Taxable").ToString().Trim()),
                GstRt = b["TaxPercent"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("TaxPercent").ToString().Trim()) : Convert.ToDouble(b.Field<double>("TaxPercent").ToString().Trim()),
                IgstAmt = b["IGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("IGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("IGST-ComputedAmt").ToString().Trim()),
                CgstAmt = b["CGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("CGST-ComputedAmt").ToString().Trim()),
                SgstAmt = b["SGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("SGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("SGST-ComputedAmt").ToString().Trim()),
                CesRt = b["CESSONGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedRate").ToString().Trim()) : Convert.ToDouble(b.Field<double>("CESSONGST-ComputedRate").ToString().Trim()),
                CesAmt = b["CESSONGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("CESSONGST-ComputedAmt").ToString().Trim()),
                Nm = b.Field<bool>("MaintainBatch") == true ? b.Field<string>("BatchName") : "",
                ExpDt = b.Field<bool>("MaintainBatch") == true ? b.Field<string>("ExpiryDate") : "",
                WrDt = b.Field<bool>("MaintainBatch") == true ? b.Field<string>("ManufacturingDate") : "",
            });

            // ToList executes the projection, so row-level failures surface here and end up as
            // GenerateEInvoiceCreditNote's returned message.
            return Details.ToList(); ;

        }

        /// <summary>
        /// Unlike the sales update, this writes back without checking for an empty IRN.
        /// </summary>
        private async Task UpdateEInvoiceINRCreditNote(EInvoiceGetIRNResponseDeCryptType _IRNData, int _CreditNoteId)
        {
            // Built for every response, so an empty or null Irn is saved as received.
            UpdateEInvoiceInfoCreditNote _EInvoiceInfo = new UpdateEInvoiceInfoCreditNote();
            // Keyed by the CreditNoteId passed in by GenerateEInvoiceCreditNote.
            _EInvoiceInfo.CreditNoteId = _CreditNoteId;
            // Response values are copied without conversion.
            _EInvoiceInfo.AckNo = _IRNData.AckNo;
            _EInvoiceInfo.AckDt = _IRNData.AckDt;
            _EInvoiceInfo.IRN = _IRNData.Irn;
            _EInvoiceInfo.SignedInvoice = _IRNData.SignedInvoice;
            _EInvoiceInfo.SignedQRCode = _IRNData.SignedQRCode;
            // CompanyInfo here is the unqualified member, not EnvironmentValues.CompanyInfo; its
            // DBname selects the company database headers for the save.
            TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");
            // Any failure here propagates to GenerateEInvoiceCreditNote's catch and comes back as
            // text.
            await TelmeVel.GeneralClasses.WebApiHandler.SaveDataService(_EInvoiceInfo, "UpdateEInvoiceInfoCreditNote", "SaveData", false).ConfigureAwait(false);
            
        }

        //--------------------------------------------
        //----------------------DebitNoteEInvoice ------

        public async Task<string> GenerateEInvoiceDebitNote(int DebitNoteId)
        {
            // Replaced before the return on every path, as in the other e-invoice methods.
            string ErrorMsg = "";
            try
            {
                // Overwritten by the portal response before use.
                EInvoiceGetIRNResponseDeCryptType _IRNData = new EInvoiceGetIRNResponseDeCryptType();
                // Stores the debit note payload in the shared _InvoiceData field, replacing any
                // earlier payload on this instance.
                _InvoiceData = await LoadDebitNoteData(DebitNoteId);

                // Headers switch to the portal and the licence key before the post.
                TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler("Horizon", SftInfo, UserInfo, false, TelmeVel.GeneralClasses.EnvironmentValues.CloudAccessConf.LicenseKey);
                // Same endpoint and response type as sales invoices and credit notes.
                _IRNData = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataServiceGeneric<EInvoiceGetIRNResponseDeCryptType>(_InvoiceData, "GenerateEInvoiceOnline", "HorizonGSTVAS", false, "").ConfigureAwait(false);

                // The write-back saves whatever the response held, because
                // UpdateEInvoiceINRDebitNote does not inspect it.
                await UpdateEInvoiceINRDebitNote(_IRNData, DebitNoteId);
                // Set only once the post and the save both succeed.
                ErrorMsg = "true";
            }
            catch (Exception ex)
            {
                // Logs the message with the method name as context.
                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":");
                // The message becomes the return value; nothing is rethrown.
                ErrorMsg = ex.Message.ToString();
            }

            return ErrorMsg;

        }

        /// <summary>
        /// Typ is "DBN". BuyerPos and ShipPos take the company's state code rather than the
        /// ledger's. BuyerStcd and ShipStcd still use the ledger's state code.
        /// </summary>
        private async Task<EInvoice_InvoiceMasterDet> LoadDebitNoteData(int CreditNoteId)
        {
            DataTable Dt = new DataTable();
            EInvoice_InvoiceMasterDet EInvoiceMastDet = new EInvoice_InvoiceMasterDet();

            // Single-task list; index 0 below is the debit note header query.
            List<Task> taskList = new List<Task>();

            // The CreditNoteId parameter carries the DebitNoteId passed by
            // GenerateEInvoiceDebitNote into the debit note header query.
            taskList.Add(GetData.EInvoiceGetDebitNoteHeader<EInvoiceGetDebitNoteHeaderType>(CreditNoteId));
            // A failing header query rethrows here.
            await Task.WhenAll(taskList.ToArray()).ConfigureAwait(false);


            // The cast assumes the query task's result type is exactly
            // IAsyncEnumerable<EInvoiceGetDebitNoteHeaderType>.
            IAsyncEnumerable<EInvoiceGetDebitNoteHeaderType> Data1 = ((Task<IAsyncEnumerable<EInvoiceGetDebitNoteHeaderType>>)taskList[0]).Result;

            // In the projection below, the Pos fields come from the company and the Stcd fields
            // from the ledger. With a company state code "10" and a ledger state code "20",
            // BuyerPos and ShipPos become "10" while BuyerStcd and ShipStcd become "20". Every
            // other Ship field copies the buyer's ledger value, and No and InvNo are the same
            // Series-Vno string.
            List<EInvoice_InvoiceMasterDet> Temp = new List<EInvoice_InvoiceMasterDet>();
            var Details = Data1.ToEnumerable().Select(b => new EInvoice_InvoiceMasterDet
            {
                DocUid = Convert.ToInt32(b.DocId),
                SupTyp = "B2B",
                No = b.Series.Trim() + "-" + Convert.ToInt32(b.Vno).ToString().Trim(),
                Typ = "DBN",
                Dt = b.Billdate.ToShortDateString().Replace("-", "/"),
                SellerGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN,
                SellerLglNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                SellerTrdNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                SellerPos = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                SellerAddr1 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo,
                SellerAddr2 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street,
                SellerLoc = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City,
                SellerPin = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode),
                SellerStcd = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                SellerPh = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Phone1,
                SellerEm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Email,
                BuyerGstin = b.GSTIN.Trim(),
                BuyerLglNm = b.LedgerName.Trim(),
                BuyerTrdNm = b.LedgerName.Trim(),
                BuyerPos = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                BuyerAddr1 = b.Add1.Trim(),
                BuyerAddr2 = b.Add2.Trim(),
                BuyerLoc = b.Add3 == "" || b.Add3 == null ? b.Add2 : b.Add3.Trim(),
                BuyerPin = Convert.ToInt32(b.Pincode),
                BuyerStcd = b.StateCode.Trim(),
                BuyerPh = b.Mobile.Trim(),
                BuyerEm = b.EmailId.Trim(),
                DispNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                DispAddr1 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo,
                DispAddr2 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street,
                DispLoc = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City,
                DispPin = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode),
                DispStcd = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                ShipGstin = b.GSTIN.Trim(),
                ShipLglNm = b.LedgerName.Trim(),
                ShipTrdNm = b.LedgerName.Trim(),
                ShipPos = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                ShipAddr1 = b.Add1.Trim(),
                ShipAddr2 = b.Add2.Trim(),
                ShipLoc = b.Add3 == "" || b.Add3 == null ? b.Add2 : b.Add3.Trim(),
                ShipPin = Convert.ToInt32(b.Pincode),
                ShipStcd = b.StateCode.Trim(),
                ShipPh = b.Mobile.Trim(),
                ShipEm = b.EmailId.Trim(),
                InvNo = b.Series.Trim() + "-" + Convert.ToInt32(b.Vno).ToString().Trim(),
                InvDt = b.Billdate.ToShortDateString().Replace("-", "/"),
                InvoiceValue = Convert.ToDouble(b.GrandTotal),
            });

            // Materialises once so the loop attaches lines to the returned objects; a null column
            // under Trim throws here.
            Temp = Details.ToList();

            // Lines are fetched per header row by its DocId, one awaited query at a time.
            foreach (EInvoice_InvoiceMasterDet Dat in Temp)
            {
                // Alias of the loop variable, used to set ItemDetails on the same object.
                EInvoice_InvoiceMasterDet _Dat = Dat;
                // Debit note lines use their own query and the discount that always adds the
                // scheme amount.
                _Dat.ItemDetails = await LoadDebitNoteItemData(Dat.DocUid);
            }

            // null when there are no header rows.
            return Temp.FirstOrDefault();
        }

        /// <summary>
        /// Same line mapping as credit notes, including the discount that always adds the scheme
        /// amount.
        /// </summary>
        private async Task<List<EInvoice_InvoiceItemDet>> LoadDebitNoteItemData(int DebitNoteId)
        {
            DataTable Dt = new DataTable();
            List<EInvoice_InvoiceItemDet> EInvoiceItemDetailsList = new List<EInvoice_InvoiceItemDet>();

            // Matches LoadCreditNoteItemData column for column. The discount adds
            // LineSchemeAmountTot to LineDiscountAmountTot, and the type of LineDiscountAmountTot
            // decides how both are read, so 4.5 plus 0.5 gives 5 when both are decimal or both
            // double. Slno is accepted only as int or long.
            var Details = (await GetData.EInvoiceGetDebitNoteLineDetail(DebitNoteId)).AsEnumerable().Select(b => new EInvoice_InvoiceItemDet
            {
                SlNo = b["Slno"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("Slno").ToString().Trim()) : Convert.ToInt32(b.Field<long>("Slno").ToString().Trim()),
                PrdDesc = b.Field<string>("ItemName"),
                IsServc = b.Field<bool>("IsService") == true ? "Y" : "N",
                HsnCd = b.Field<string>("HSNCode"),
                Qty = b["BaseUnitQty"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("BaseUnitQty").ToString().Trim()) : Convert.ToDouble(b.Field<double>("BaseUnitQty").ToString().Trim()),
                FreeQty = b["Freeqty"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("Freeqty").ToString().Trim()) : Convert.ToDouble(b.Field<double>("Freeqty").ToString().Trim()),
                Unit = b.Field<string>("EWBUnitCode"),
                UnitPrice = b["BaseUnitRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("BaseUnitRate").ToString().Trim()) : Convert.ToDouble(b.Field<double>("BaseUnitRate").ToString().Trim()),
                TotAmt = b["BaseUnitQty"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("BaseUnitQty") * b.Field<decimal>("BaseUnitRate")) : Convert.ToDouble(b.Field<double>("BaseUnitQty") * b.Field<double>("BaseUnitRate")),
                Discount = b["LineDiscountAmountTot"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("LineDiscountAmountTot") + b.Field<decimal>("LineSchemeAmountTot")) : Convert.ToDouble(b.Field<double>("LineDiscountAmountTot") + b.Field<double>("LineSchemeAmountTot")),
                PreTaxVal = b["Taxable"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("Taxable").ToString().Trim()) : Convert.ToDouble(b.Field<double>("Taxable").ToString().Trim()),
                AssAmt = b["Taxable"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("Taxable").ToString().Trim()) : Convert.ToDouble(b.Field<double>("Taxable").ToString().Trim()),
                GstRt = b["TaxPercent"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("TaxPercent").ToString().Trim()) : Convert.ToDouble(b.Field<double>("TaxPercent").ToString().Trim()),
                IgstAmt = b["IGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("IGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("IGST-ComputedAmt").ToString().Trim()),
                CgstAmt = b["CGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("CGST-ComputedAmt").ToString().Trim()),
                SgstAmt = b["SGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("SGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("SGST-ComputedAmt").ToString().Trim()),
                CesRt = b["CESSONGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedRate").ToString().Trim()) : Convert.ToDouble(b.Field<double>("CESSONGST-ComputedRate").ToString().Trim()),
                CesAmt = b["CESSONGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedAmt").ToString().Trim()) : Convert.ToDouble(b.Field<double>("CESSONGST-ComputedAmt").ToString().Trim()),
                Nm = b.Field<bool>("MaintainBatch") == true ? b.Field<string>("BatchName") : "",
                ExpDt = b.Field<bool>("MaintainBatch") == true ? b.Field<string>("ExpiryDate") : "",
                WrDt = b.Field<bool>("MaintainBatch") == true ? b.Field<string>("ManufacturingDate") : "",
            });

            // ToList runs the projection; a failure here is returned as text by
            // GenerateEInvoiceDebitNote.
            return Details.ToList(); ;
        }

        /// <summary>
        /// Writes back unconditionally, the same way as the credit note update.
        /// </summary>
        private async Task UpdateEInvoiceINRDebitNote(EInvoiceGetIRNResponseDeCryptType _IRNData, int _DebitNoteId)
        {

            // Filled from the response on every call; an empty Irn is saved as it arrives.
            UpdateEInvoiceInfoDebitNote _EInvoiceInfo = new UpdateEInvoiceInfoDebitNote();
            // Keyed by the DebitNoteId handed in by the caller.
            _EInvoiceInfo.DebitNoteId = _DebitNoteId;
            _EInvoiceInfo.AckNo = _IRNData.AckNo;
            _EInvoiceInfo.AckDt = _IRNData.AckDt;
            _EInvoiceInfo.IRN = _IRNData.Irn;
            _EInvoiceInfo.SignedInvoice = _IRNData.SignedInvoice;
            _EInvoiceInfo.SignedQRCode = _IRNData.SignedQRCode;
            // Switches to the company database headers through the unqualified CompanyInfo before
            // saving.
            TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");
            // Failures propagate to GenerateEInvoiceDebitNote, which returns their message.
            await TelmeVel.GeneralClasses.WebApiHandler.SaveDataService(_EInvoiceInfo, "UpdateEInvoiceInfoDebitNote", "SaveData", false).ConfigureAwait(false);

        }

        //---------------------------------------------------------------
        


        public async Task<EWayBillGetEWayBillResponseDeCryptType> GenerateEWayBillSales(int SalesId, string IrnNo = "")
        {
            // Returned as a default response when SalesId is 0, with no portal call and no
            // write-back.
            EWayBillGetEWayBillResponseDeCryptType EwbResponseDecryptData = new EWayBillGetEWayBillResponseDeCryptType();
            // The catch only rethrows, so unlike the e-invoice methods, failures reach the caller
            // as exceptions.
            try
            {
                // A zero id skips all work.
                if (SalesId != 0)
                {
                    // A non-empty IrnNo selects the from-IRN endpoint with the smaller EInvoice
                    // payload. Otherwise the full e-way bill payload is posted to
                    // GenerateEWayBillOnline.
                    if (IrnNo.Length > 0)
                    {
                        // Replaced immediately by the loader's result.
                        EInvoice_InvoiceMasterDet EwayBillMastDet = new EInvoice_InvoiceMasterDet();
                        // The loader returns null when the header query has no rows, and the IrnNo
                        // assignment below then throws NullReferenceException.
                        EwayBillMastDet = await LoadEwayBillSalesInvoiceDataWithIRN(SalesId);
                        // The loader reads no IRN, so the caller's value is attached here.
                        EwayBillMastDet.IrnNo = IrnNo;
                        // The seller GSTIN is set after loading because the IRN mapping at 654
                        // does not fill it.
                        EwayBillMastDet.SellerGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN;
                        // Portal headers are set only after the payload is complete.
                        TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler("Horizon", SftInfo, UserInfo, false, TelmeVel.GeneralClasses.EnvironmentValues.CloudAccessConf.LicenseKey);
                        // Not followed by ConfigureAwait(false), unlike the e-invoice posts, so
                        // the continuation may resume on a captured context if one exists.
                        EwbResponseDecryptData = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataServiceGeneric<EWayBillGetEWayBillResponseDeCryptType>(EwayBillMastDet, "GenerateEWayBillFromIRN", "HorizonGSTVAS", false);
                    }
                    else
                    {
                        // The default instance is replaced by the loader's result.
                        EWayBill_InvoiceMasterDet EwayBillMastDet = new EWayBill_InvoiceMasterDet();
                        // A failure inside the loader, including an empty header result,
                        // propagates through the rethrowing catch.
                        EwayBillMastDet = await LoadEwayBillSalesMasterData(SalesId);
                        // Same header switch as the IRN branch.
                        TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler("Horizon", SftInfo, UserInfo, false, TelmeVel.GeneralClasses.EnvironmentValues.CloudAccessConf.LicenseKey);
                        // Posts the full payload together with its item list and main HSN code.
                        EwbResponseDecryptData = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataServiceGeneric<EWayBillGetEWayBillResponseDeCryptType>(EwayBillMastDet, "GenerateEWayBillOnline", "HorizonGSTVAS", false);
                    }
                    // Runs for both branches. The update itself skips the write when no e-way bill
                    // number came back.
                    await UpdateEwbInfoSalesInvoice(EwbResponseDecryptData, SalesId);                    
                }
            }
            catch (Exception)
            {
                // throw; rethrows without resetting the original stack trace.
                throw;
            }
            // Holds the portal response, or the default instance when SalesId was 0.
            return EwbResponseDecryptData;
        }

        /// <summary>
        /// Also used by GenerateEWayBillStockJournal, which passes a stock journal id as _SalesId.
        /// </summary>
        private async Task UpdateEwbInfoSalesInvoice(EWayBillGetEWayBillResponseDeCryptType _EwbData, int _SalesId)
        {
            // A bill number of 0 or less means none was issued, so nothing is stored.
            if (_EwbData.ewayBillNo>0)
            {
                // Created only for a positive bill number.
                UpdateEwbInfoSalesInvoice _UpdateEwbInfo = new UpdateEwbInfoSalesInvoice();
                // Keyed by the id the caller passed.
                _UpdateEwbInfo.SalesId = _SalesId;
                // The number, date and validity come straight from the response fields.
                _UpdateEwbInfo.EwayBillNo = _EwbData.ewayBillNo;
                _UpdateEwbInfo.EwayBillDate = _EwbData.ewayBillDate;
                _UpdateEwbInfo.EwbValidUpto = _EwbData.validUpto;
                // Company database headers replace the portal headers before this save.
                TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");
                // Failures here reach the callers of both Generate methods that use this update as
                // exceptions, since both rethrow.
                await TelmeVel.GeneralClasses.WebApiHandler.SaveDataService(_UpdateEwbInfo, "UpdateEwbInfoSalesInvoice", "SaveData", false).ConfigureAwait(false);
            }

        }
        /// <summary>
        /// Address sources depend on TransactionType. For "from" fields, values other than 3 and 4
        /// use the company address; 3 and 4 use the godown columns. For "to" fields, values other
        /// than 2 and 4 use the ledger address; 2 and 4 use the ship-to columns. Pincode columns
        /// that do not parse as an int, or that parse to 0, are sent as 666666. An empty company
        /// pincode is sent as 0 instead.
        /// </summary>
        private async Task<EWayBill_InvoiceMasterDet> LoadEwayBillSalesMasterData(int SalesId)
        {
            DataTable Dt = new DataTable();
            EWayBill_InvoiceMasterDet EWayBillMastDet = new EWayBill_InvoiceMasterDet();

            // TransactionType is read again for every address field, each time as int or else as
            // long, so the column must hold one of those two types. Worked cases: 1 gives the
            // company from-address and the ledger to-address; 2 keeps the company from-address but
            // uses the ShipBill to-address; 3 uses the godown from-address with the ledger
            // to-address; 4 uses the godown and ShipBill. fromAddr1 joins trimmed DoorNo and
            // Street with a comma, so "12 " and " Main Rd" become "12,Main Rd". fromStateCode
            // stays the company's even when actualFromStateCode follows the godown.
            var Details = (await GetData.EWayBillGetSalesInvoiceHeader(SalesId)).AsEnumerable().Select(b => new EWayBill_InvoiceMasterDet
            {
                userGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN,
                supplyType = b.Field<string>("SupplyTypeCode").ToString().Trim(),
                transType = b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim()),
                fromGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN,
                fromTrdName = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                fromAddr1 = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo.Trim() + "," + TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street.Trim() : b.Field<string>("GodownAdd1").ToString().Trim(),
                fromAddr2 = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City : b.Field<string>("GodownAdd2").ToString().Trim(),
                fromPlace = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.District : b.Field<string>("GodownAdd3").ToString().Trim(),
                
                fromPincode = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? (TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode == "" ? 0 : Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode)) : (int.TryParse(b.Field<string>("GodownPincode"), out _) == false ? 666666 : Convert.ToInt32(b.Field<string>("GodownPincode")) == 0 ? 666666 : Convert.ToInt32(b.Field<string>("GodownPincode"))),
                fromStateCode = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode),
                actualFromStateCode = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode) : (b["GodownStateCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("GodownStateCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("GodownStateCode").ToString().Trim())),
                subSupplyType = b["SubSupplyTypeCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("SubSupplyTypeCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("SubSupplyTypeCode").ToString().Trim()),
                docType = b.Field<string>("DocType").ToString().Trim(),
                docNo = b.Field<string>("DocNo").ToString().Trim(),
                docDate = b.Field<string>("DocDate"),
                toGstin = b.Field<string>("GSTIN").ToString().Trim(),
                toTrdname = b.Field<string>("LedgerName").ToString().Trim(),
                toStateCode = b["StateCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("StateCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("StateCode").ToString().Trim()),
                toAddr1 = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? b.Field<string>("Add1").ToString().Trim() : b.Field<string>("ShipBillAdd1").ToString().Trim(),
                toAddr2 = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? b.Field<string>("Add2").ToString().Trim() : b.Field<string>("ShipBillAdd2").ToString().Trim(),
                toPlace = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? b.Field<string>("Add3").ToString().Trim() : b.Field<string>("ShipBillAdd3").ToString().Trim(),
                toPincode = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? (int.TryParse(b.Field<string>("PinCode"), out _) ? (Convert.ToInt32(b.Field<string>("PinCode")) != 0 ? Convert.ToInt32(b.Field<string>("PinCode")) : 666666) : 666666) : (int.TryParse(b.Field<string>("ShipPincode"), out _) == false ? 666666 : Convert.ToInt32(b.Field<string>("ShipPincode")) == 0 ? 666666 : Convert.ToInt32(b.Field<string>("ShipPincode"))),
                actualToStateCode = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? (b["StateCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("StateCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("StateCode").ToString().Trim())) : (b["ShipBillStcd"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("ShipBillStcd").ToString().Trim()) : Convert.ToInt32(b.Field<long>("ShipBillStcd").ToString().Trim())),
                totalValue = b["TaxableAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("TaxableAmt").ToString().Trim()) : b.Field<double>("TaxableAmt"),
                cgstValue = b["CGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CGST-ComputedAmt").ToString().Trim()) : b.Field<double>("CGST-ComputedAmt"),
                sgstValue = b["SGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("SGST-ComputedAmt").ToString().Trim()) : b.Field<double>("SGST-ComputedAmt"),
                igstValue = b["IGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("IGST-ComputedAmt").ToString().Trim()) : b.Field<double>("IGST-ComputedAmt"),
                cessValue = b["CESSONGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedAmt").ToString().Trim()) : b.Field<double>("CESSONGST-ComputedAmt"),
                transMode = b["TransportationModeCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransportationModeCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransportationModeCode").ToString().Trim()),
                transDistance = b["TransportDistance"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransportDistance").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransportDistance").ToString().Trim()),
                transporterName = b.Field<string>("TransporterName").ToString().Trim(),
                transporterId = b.Field<string>("TransportedId").ToString().Trim(),
                transDocNo = b.Field<string>("TransportDocNumber").ToString().Trim(),
                transDocDate = b.Field<string>("TransDocDate").ToString().Trim(),
                vehicleNo = b.Field<string>("VehicleNumber").ToString().Trim(),
                totInvValue = b["GrandTotal"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("GrandTotal").ToString().Trim()) : b.Field<double>("GrandTotal"),
                TrnId = b["TrnId"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TrnId").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TrnId").ToString().Trim()),
            });

            // Materialised so that itemList and mainHsnCode are set on the objects returned at
            // 596.
            List<EWayBill_InvoiceMasterDet> Temp = Details.ToList();

            // Each header row gets its item list and main HSN code, awaited in turn.
            foreach (EWayBill_InvoiceMasterDet Dat in Temp)
            {
                // Alias of the loop variable, used to set properties on the returned object.
                EWayBill_InvoiceMasterDet _Dat = Dat;
                // Items are fetched by the header's TrnId, not by SalesId.
                _Dat.itemList = await LoadEwayBillItemData(Dat.TrnId);
                // Must run after itemList is filled, because the main HSN code is chosen from
                // those items.
                _Dat.mainHsnCode = await LoadMainHsnCode(Dat);
            }

            // Throws ArgumentOutOfRangeException when the header query returns no rows.
            return Temp[0];
        }
        /// <summary>
        /// The SalesId parameter receives the header's TrnId and is passed to the item query.
        /// </summary>
        private async Task<List<EWB_ItemDetail>> LoadEwayBillItemData(int SalesId)
        {
            DataTable Dt = new DataTable();
            // hsnCode falls back to 11 when ItemHSN is not a whole number: "8471" gives 8471,
            // while "84.71", an empty string or null give 11. quantity is parsed from the ItemQty
            // text with the current culture, and a null ItemQty becomes 0. The rate and taxable
            // columns are probed for decimal, and any other type is read as double.
            var Details = (await GetData.RptEWBSalesBillItemDet(SalesId)).AsEnumerable().Select(b => new EWB_ItemDetail
            {
                itemNo = b["ItemSlno"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("ItemSlno").ToString().Trim()) : Convert.ToInt32(b.Field<long>("ItemSlno").ToString().Trim()),
                productName = b.Field<string>("ItemName").ToString().Trim(),
                productDesc = b.Field<string>("ItemDesc").ToString().Trim(),
                hsnCode = int.TryParse(b.Field<string>("ItemHSN"), out _) == false ? 11 : Convert.ToInt32(b.Field<string>("ItemHSN").ToString().Trim()),
                quantity = Convert.ToDouble(b.Field<string>("ItemQty")),
                qtyUnit = b.Field<string>("ItemUnit").ToString().Trim(),
                taxableAmount = b["TAXABLEAMOUNTGST-AssesableAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("TAXABLEAMOUNTGST-AssesableAmt").ToString().Trim()) : b.Field<double>("TAXABLEAMOUNTGST-AssesableAmt"),
                sgstRate = b["SGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("SGST-ComputedRate").ToString().Trim()) : b.Field<double>("SGST-ComputedRate"),
                cgstRate = b["CGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CGST-ComputedRate").ToString().Trim()) : b.Field<double>("CGST-ComputedRate"),
                igstRate = b["IGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("IGST-ComputedRate").ToString().Trim()) : b.Field<double>("IGST-ComputedRate"),
                cessRate = b["CESSONGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedRate").ToString().Trim()) : b.Field<double>("CESSONGST-ComputedRate"),
            });
            // ToList runs the projection, so conversion errors surface here during the header
            // loader's loop.
            return Details.ToList();
        }

        /// <summary>
        /// Picks the HSN code of the line with the highest combined rate. Each line appears twice
        /// in the ranking: once as CGST × 2 and once as IGST alone, both stored in cgstRate. For
        /// example, line A with CGST 9 ranks as 18, line B with IGST 12 ranks as 12, so A's HSN is
        /// chosen. OrderByDescending is stable, so on a tie the earlier entry wins. All
        /// CGST-derived entries precede the IGST ones. Returns 0 when the list is empty. Nothing is
        /// awaited, so the method completes synchronously.
        /// </summary>
        private async Task<int> LoadMainHsnCode(EWayBill_InvoiceMasterDet EwayBillMastDet)
        {
            // Stays 0 when the master is null or has no items.
            int MainHsn = 0;

            // A null master skips the ranking rather than throwing.
            if (EwayBillMastDet != null)
            {
                // itemList must be non-null here, because Count on a null list throws.
                if(EwayBillMastDet.itemList.Count>0)
                {
                    // The projection keeps only itemNo, hsnCode and a doubled CGST rate, stored in
                    // cgstRate so that both lists can be sorted by one field.
                    var SgstList = EwayBillMastDet.itemList.AsEnumerable().Select(b => new EWB_ItemDetail
                    {
                        itemNo = b.itemNo,
                        hsnCode = b.hsnCode,
                        cgstRate = b.cgstRate * 2
                    });

                    // Materialised so the IGST entries can be appended to the same list.
                    List<EWB_ItemDetail> EWBSItem= SgstList.ToList();

                    // IGST rates go into cgstRate unchanged, so a line with CGST 6 and IGST 0
                    // contributes entries ranked 12 and 0.
                    var IgstList = EwayBillMastDet.itemList.AsEnumerable().Select(b => new EWB_ItemDetail
                    {
                        itemNo = b.itemNo,
                        hsnCode = b.hsnCode,
                        cgstRate = b.igstRate * 1
                    });
                    // After AddRange the list holds two entries per item, with the CGST-based ones
                    // first.
                    EWBSItem.AddRange(IgstList);
                    // Index 0 is always present because Count greater than 0 yields at least two
                    // entries; the winner's hsnCode is converted to int and becomes the main code.
                    MainHsn = Convert.ToInt32(EWBSItem.ToList().OrderByDescending(x => x.cgstRate).ToList()[0].hsnCode);
                }
                
            }

            return MainHsn;
        }

        /// <summary>
        /// Builds only the dispatch, ship-to and transport fields that the from-IRN endpoint takes.
        /// Pincodes that are unparseable or 0 are sent as 666666.
        /// </summary>
        private async Task<EInvoice_InvoiceMasterDet> LoadEwayBillSalesInvoiceDataWithIRN(int SalesId)
        {
            DataTable Dt = new DataTable();
            EInvoice_InvoiceMasterDet EInvoiceMastDet = new EInvoice_InvoiceMasterDet();
            // Reads the same header query as the full e-way bill path but fills only dispatch,
            // ship and transport fields. DispPin converts the company PinCode with no empty-string
            // guard, so an empty PinCode throws FormatException here, while the full path sends 0.
            // ShipPos and ShipStcd are the numeric StateCode rendered as text; for example, 7
            // becomes "7". ShipLoc falls back to the untrimmed Add2 when Add3 is null or empty.
            var Details = (await GetData.EWayBillGetSalesInvoiceHeader(SalesId)).AsEnumerable().Select(b => new EInvoice_InvoiceMasterDet
            {
                No = b.Field<string>("DocNo").Trim(),
                Typ = "INV",
                Dt = b.Field<string>("DocDate").Trim(),
                DispNm = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                DispAddr1 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo,
                DispAddr2 = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street,
                DispLoc = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City,
                DispPin = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode),
                DispStcd = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode,
                ShipGstin = b.Field<string>("GSTIN").Trim(),
                ShipLglNm = b.Field<string>("LedgerName").Trim(),
                ShipTrdNm = b.Field<string>("LedgerName").Trim(),
                ShipPos = Convert.ToString(b["StateCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("StateCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("StateCode").ToString().Trim())),
                ShipAddr1 = b.Field<string>("Add1").Trim(),
                ShipAddr2 = b.Field<string>("Add2").Trim(),
                ShipLoc = b.Field<string>("Add3") == "" || b.Field<string>("Add3") == null ? b.Field<string>("Add2") : b.Field<string>("Add3").Trim(),
                ShipPin = int.TryParse(b.Field<string>("PinCode"), out _) == false ? 666666 : Convert.ToInt32(b.Field<string>("PinCode")) == 0 ? 666666 : Convert.ToInt32(b.Field<string>("PinCode")),
                ShipStcd = Convert.ToString(b["StateCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("StateCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("StateCode").ToString().Trim())),
                TransMode = Convert.ToString(b["TransportationModeCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransportationModeCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransportationModeCode").ToString().Trim())),
                Distance = b["TransportDistance"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransportDistance").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransportDistance").ToString().Trim()),
                TransName = b.Field<string>("TransporterName").ToString().Trim(),
                TransId = b.Field<string>("TransportedId").ToString().Trim(),
                TransDocNo = b.Field<string>("TransportDocNumber").ToString().Trim(),
                TransDocDt = b.Field<string>("TransDocDate").ToString().Trim(),
                VehNo = b.Field<string>("VehicleNumber").ToString().Trim()
            });

            // Replaced by the materialised list on the next line.
            List<EInvoice_InvoiceMasterDet> Temp = new List<EInvoice_InvoiceMasterDet>();
            // Runs the projection once, so item lines can be attached to the returned objects.
            Temp = Details.ToList();

            // Lines come from the e-invoice sales line query, not from the e-way bill item query.
            foreach (EInvoice_InvoiceMasterDet Dat in Temp)
            {
                // Alias of the loop variable, used to set ItemDetails.
                EInvoice_InvoiceMasterDet _Dat = Dat;
                // DocUid is not assigned in this projection, so the line lookup receives whatever
                // default the type gives it.
                _Dat.ItemDetails = await LoadSalesItemData(Dat.DocUid);
            }
            // null when there are no header rows; GenerateEWayBillSales then throws when it sets
            // IrnNo.
            return Temp.FirstOrDefault();
        }

        /// <summary>
        /// Unlike the sales e-way bill, failures are logged and their message is placed in
        /// error.errorCodes on the returned object instead of being thrown. This relies on the new
        /// response having a non-null error.
        /// </summary>
        public async Task<EWayBillGetEWayBillResponseDeCryptType> GenerateEWayBillDeliveryNote(int DeliveryNoteId)
        {
            // Declared outside the try so the catch can write the error text into it and still
            // return it.
            EWayBillGetEWayBillResponseDeCryptType EwbResponseDecryptData = new EWayBillGetEWayBillResponseDeCryptType();
            try
            {
                // Replaced by the loader's result.
                EWayBill_InvoiceMasterDet EwayBillMastDet = new EWayBill_InvoiceMasterDet();
                // Throws when the header query returns no rows, and the catch below turns that
                // into error text.
                EwayBillMastDet = await LoadEwayBillDeliveryNoteMasterData(DeliveryNoteId);
                // Portal headers go on before the post.
                TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler("Horizon", SftInfo, UserInfo, false, TelmeVel.GeneralClasses.EnvironmentValues.CloudAccessConf.LicenseKey);
                // Posts to GenerateEWayBillOnline without ConfigureAwait(false).
                EwbResponseDecryptData = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataServiceGeneric<EWayBillGetEWayBillResponseDeCryptType>(EwayBillMastDet, "GenerateEWayBillOnline", "HorizonGSTVAS", false);

                // Saves only when a positive e-way bill number came back.
                await UpdateEwbInfoDeliveryNote(EwbResponseDecryptData, DeliveryNoteId);
            }
            catch (Exception ex)
            {
                // Logs only the message and the method name.
                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":");
                // If the exception came after the post, this writes into the portal's response
                // object; otherwise it writes into the default instance.
                EwbResponseDecryptData.error.errorCodes= ex.Message.ToString();
            }
            // Returns either the portal response or the object carrying the error text.
            return EwbResponseDecryptData;
        }

        /// <summary>
        /// Mirrors the sales write-back but saves against a delivery note id.
        /// </summary>
        private async Task UpdateEwbInfoDeliveryNote(EWayBillGetEWayBillResponseDeCryptType _EwbData, int _DeliveryNoteId)
        {
            // A bill number of 0 or less skips the save.
            if (_EwbData.ewayBillNo > 0)
            {
                // Created only when a bill number was issued.
                UpdateEwbInfoDeliveryNote _UpdateEwbInfo = new UpdateEwbInfoDeliveryNote();
                _UpdateEwbInfo.DeliveryNoteId = _DeliveryNoteId;
                // The response's number, date and validity are copied unchanged.
                _UpdateEwbInfo.EwayBillNo = _EwbData.ewayBillNo;
                _UpdateEwbInfo.EwayBillDate = _EwbData.ewayBillDate;
                _UpdateEwbInfo.EwbValidUpto = _EwbData.validUpto;
                // Company database headers replace the portal headers before saving.
                TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");
                // Failures here surface in GenerateEWayBillDeliveryNote's catch and become error
                // text.
                await TelmeVel.GeneralClasses.WebApiHandler.SaveDataService(_UpdateEwbInfo, "UpdateEwbInfoDeliveryNote", "SaveData", false).ConfigureAwait(false);
            }

        }
        /// <summary>
        /// Same TransactionType-based address rules and 666666 pincode substitution as the sales
        /// e-way bill header. Here the data comes from the delivery note header query.
        /// </summary>
        private async Task<EWayBill_InvoiceMasterDet> LoadEwayBillDeliveryNoteMasterData(int DeliveryNoteId)
        {
            DataTable Dt = new DataTable();
            EWayBill_InvoiceMasterDet EWayBillMastDet = new EWayBill_InvoiceMasterDet();

            // Unlike the sales header projection, userGstin is not assigned here and keeps the
            // type's default. TransactionType is read as int or long for each address field, with
            // the same cases as sales: 3 means godown to ledger, 2 means company to ShipBill.
            // Pincodes that do not parse or parse to 0 become 666666, while an empty company
            // PinCode becomes 0 and a non-numeric one throws FormatException.
            var Details = (await GetData.EWayBillGetDeliveryNoteHeader(DeliveryNoteId)).AsEnumerable().Select(b => new EWayBill_InvoiceMasterDet
            {
                fromTrdName = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.FirmName,
                fromGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN,
                transType = b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim()),
                fromAddr1 = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo.Trim() + "," + TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street.Trim() : b.Field<string>("GodownAdd1").ToString().Trim(),
                fromAddr2 = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City : b.Field<string>("GodownAdd2").ToString().Trim(),
                fromPlace = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.District : b.Field<string>("GodownAdd3").ToString().Trim(),
                fromPincode = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? (TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode == "" ? 0 : Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode)) : (int.TryParse(b.Field<string>("GodownPincode"), out _) == false ? 666666 : Convert.ToInt32(b.Field<string>("GodownPincode")) == 0 ? 666666 : Convert.ToInt32(b.Field<string>("GodownPincode"))),
                fromStateCode = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode),
                actualFromStateCode = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 3 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode) : (b["GodownStateCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("GodownStateCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("GodownStateCode").ToString().Trim())),
                subSupplyType = b["SubSupplyTypeCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("SubSupplyTypeCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("SubSupplyTypeCode").ToString().Trim()),
                supplyType = b.Field<string>("SupplyTypeCode").ToString().Trim(),
                docType = b.Field<string>("DocType").ToString().Trim(),
                docNo = b.Field<string>("DocNo").ToString().Trim(),
                docDate = b.Field<string>("DocDate"),
                toGstin = b.Field<string>("GSTIN").ToString().Trim(),
                toTrdname = b.Field<string>("LedgerName").ToString().Trim(),
                toStateCode = b["StateCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("StateCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("StateCode").ToString().Trim()),
                toAddr1 = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? b.Field<string>("Add1").ToString().Trim() : b.Field<string>("ShipBillAdd1").ToString().Trim(),
                toAddr2 = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? b.Field<string>("Add2").ToString().Trim() : b.Field<string>("ShipBillAdd2").ToString().Trim(),
                toPlace = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? b.Field<string>("Add3").ToString().Trim() : b.Field<string>("ShipBillAdd3").ToString().Trim(),
                toPincode = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? (int.TryParse(b.Field<string>("PinCode"), out _) ? (Convert.ToInt32(b.Field<string>("PinCode")) != 0 ? Convert.ToInt32(b.Field<string>("PinCode")) : 666666) : 666666) : (int.TryParse(b.Field<string>("ShipPincode"), out _) == false ? 666666 : Convert.ToInt32(b.Field<string>("ShipPincode")) == 0 ? 666666 : Convert.ToInt32(b.Field<string>("ShipPincode"))),
                actualToStateCode = (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 2 && (b["TransactionType"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransactionType").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransactionType").ToString().Trim())) != 4 ? (b["StateCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("StateCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("StateCode").ToString().Trim())) : (b["ShipBillStcd"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("ShipBillStcd").ToString().Trim()) : Convert.ToInt32(b.Field<long>("ShipBillStcd").ToString().Trim())),
                totalValue = b["TaxableAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("TaxableAmt").ToString().Trim()) : b.Field<double>("TaxableAmt"),
                cgstValue = b["CGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CGST-ComputedAmt").ToString().Trim()) : b.Field<double>("CGST-ComputedAmt"),
                sgstValue = b["SGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("SGST-ComputedAmt").ToString().Trim()) : b.Field<double>("SGST-ComputedAmt"),
                igstValue = b["IGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("IGST-ComputedAmt").ToString().Trim()) : b.Field<double>("IGST-ComputedAmt"),
                cessValue = b["CESSONGST-ComputedAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedAmt").ToString().Trim()) : b.Field<double>("CESSONGST-ComputedAmt"),
                transMode = b["TransportationModeCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransportationModeCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransportationModeCode").ToString().Trim()),
                transDistance = b["TransportDistance"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransportDistance").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransportDistance").ToString().Trim()),
                transporterName = b.Field<string>("TransporterName").ToString().Trim(),
                transporterId = b.Field<string>("TransportedId").ToString().Trim(),
                transDocNo = b.Field<string>("TransportDocNumber").ToString().Trim(),
                transDocDate = b.Field<string>("TransDocDate").ToString().Trim(),
                vehicleNo = b.Field<string>("VehicleNumber").ToString().Trim(),
                totInvValue = b["GrandTotal"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("GrandTotal").ToString().Trim()) : b.Field<double>("GrandTotal"),
                TrnId = b["TrnId"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TrnId").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TrnId").ToString().Trim())
            });

            // Replaced by the materialised list below.
            List<EWayBill_InvoiceMasterDet> Temp = new List<EWayBill_InvoiceMasterDet>();
            // Materialised so that itemList and mainHsnCode land on the returned objects.
            Temp = Details.ToList();

            // Items and the main HSN code are loaded per header row, awaited in turn.
            foreach (EWayBill_InvoiceMasterDet Dat in Temp)
            {
                // Alias of the loop variable, used to set properties on the returned object.
                EWayBill_InvoiceMasterDet _Dat = Dat;
                // Items are fetched by TrnId through the delivery note item query.
                _Dat.itemList = await LoadEwayBillDeliveryNoteItemData(Dat.TrnId);
                // Must follow the item load, because the ranking reads itemList.
                _Dat.mainHsnCode = await LoadMainHsnCode(Dat);
            }
            // Throws when the header query returns no rows.
            return Temp[0];
        }

        /// <summary>
        /// Same line mapping as sales e-way bill items: the 11 HSN substitute, and quantity parsed
        /// from text.
        /// </summary>
        private async Task<List<EWB_ItemDetail>> LoadEwayBillDeliveryNoteItemData(int DeliveryNoteId)
        {
            DataTable Dt = new DataTable();
            // Column names and fallbacks match the sales item mapping: a non-integer ItemHSN such
            // as "9405.10" becomes 11, and ItemQty text "2.5" parses to 2.5 under a culture that
            // uses a dot as the decimal separator.
            var Details = (await GetData.EWBDeliveryNoteItemDet(DeliveryNoteId)).AsEnumerable().Select(b => new EWB_ItemDetail
            {
                itemNo = b["ItemSlno"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("ItemSlno").ToString().Trim()) : Convert.ToInt32(b.Field<long>("ItemSlno").ToString().Trim()),
                productName = b.Field<string>("ItemName").ToString().Trim(),
                productDesc = b.Field<string>("ItemDesc").ToString().Trim(),
                hsnCode = int.TryParse(b.Field<string>("ItemHSN"), out _) == false ? 11 : Convert.ToInt32(b.Field<string>("ItemHSN").ToString().Trim()),
                quantity = Convert.ToDouble(b.Field<string>("ItemQty")),
                qtyUnit = b.Field<string>("ItemUnit").ToString().Trim(),
                taxableAmount = b["TAXABLEAMOUNTGST-AssesableAmt"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("TAXABLEAMOUNTGST-AssesableAmt").ToString().Trim()) : b.Field<double>("TAXABLEAMOUNTGST-AssesableAmt"),
                sgstRate = b["SGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("SGST-ComputedRate").ToString().Trim()) : b.Field<double>("SGST-ComputedRate"),
                cgstRate = b["CGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CGST-ComputedRate").ToString().Trim()) : b.Field<double>("CGST-ComputedRate"),
                igstRate = b["IGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("IGST-ComputedRate").ToString().Trim()) : b.Field<double>("IGST-ComputedRate"),
                cessRate = b["CESSONGST-ComputedRate"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("CESSONGST-ComputedRate").ToString().Trim()) : b.Field<double>("CESSONGST-ComputedRate"),
            });
            // ToList runs the projection; errors surface during the header loader's loop and end
            // up as error text in GenerateEWayBillDeliveryNote.
            return Details.ToList();
        }

        /// <summary>
        /// When StkJournalId is 0, returns an empty response without calling the portal. Exceptions
        /// propagate to the caller.
        /// </summary>
        public async Task<EWayBillGetEWayBillResponseDeCryptType> GenerateEWayBillStockJournal(int StkJournalId)
        {
            // Stays a default response when StkJournalId is 0.
            EWayBillGetEWayBillResponseDeCryptType EwbResponseDecryptData = new EWayBillGetEWayBillResponseDeCryptType();
            // The catch rethrows, so failures reach the caller as exceptions.
            try
            {
                if (StkJournalId != 0)
                {
                    // Replaced by the loader's result.
                    EWayBill_InvoiceMasterDet EwayBillMastDet = new EWayBill_InvoiceMasterDet();
                    // Throws when the stock journal header query has no rows.
                    EwayBillMastDet = await LoadEwayBillStkJournalMasterData(StkJournalId);
                    // Portal headers go on before the post.
                    TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler("Horizon", SftInfo, UserInfo, false, TelmeVel.GeneralClasses.EnvironmentValues.CloudAccessConf.LicenseKey);
                    // Posted to the same GenerateEWayBillOnline endpoint as sales invoices and
                    // delivery notes.
                    EwbResponseDecryptData = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataServiceGeneric<EWayBillGetEWayBillResponseDeCryptType>(EwayBillMastDet, "GenerateEWayBillOnline", "HorizonGSTVAS", false);

                    // The write-back goes through the sales invoice update with the stock journal
                    // id.
                    await UpdateEwbInfoSalesInvoice(EwbResponseDecryptData, StkJournalId);
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace.
                throw;
            }
            // Either the portal response or the default instance.
            return EwbResponseDecryptData;
        }
        /// <summary>
        /// A godown named exactly "Main Location" after trimming uses the company address; any
        /// other godown uses its own address columns. The from GSTIN and to GSTIN are both the
        /// company's, and all state codes are the company's. Tax totals are sent as 0. Company data
        /// here comes from TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.
        /// </summary>
        private async Task<EWayBill_InvoiceMasterDet> LoadEwayBillStkJournalMasterData(int StkJournalId)
        {
            DataTable Dt = new DataTable();
            EWayBill_InvoiceMasterDet EWayBillMastDet = new EWayBill_InvoiceMasterDet();

            // Godown names are compared after Trim with case-sensitive equality, so " Main
            // Location " matches and "main location" does not. A matching source godown gives the
            // company address with DoorNo and Street joined by a comma; any other source godown
            // reads the SourceGodow columns, and pincodes that fail to parse or parse to 0 are
            // sent as 666666. The destination side applies the same rule to DestinationGodownName.
            // fromTrdName and toTrdname carry the godown names themselves.
            var Details = (await GetData.EWayBillGetStkJournalHeader(StkJournalId)).AsEnumerable().Select(b => new EWayBill_InvoiceMasterDet
            {
                userGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN,
                fromTrdName = b.Field<string>("SourceGodownName").ToString().Trim(),
                fromGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN,
                fromAddr1 = (b.Field<string>("SourceGodownName").ToString().Trim()) == "Main Location" ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo.Trim() + "," + TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street.Trim() : b.Field<string>("SourceGodowAdd1").ToString().Trim(),
                fromAddr2 = (b.Field<string>("SourceGodownName").ToString().Trim()) == "Main Location" ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City : b.Field<string>("SourceGodowAdd2").ToString().Trim(),
                fromPlace = (b.Field<string>("SourceGodownName").ToString().Trim()) == "Main Location" ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.District : b.Field<string>("SourceGodowAdd3").ToString().Trim(),
                fromPincode = (b.Field<string>("SourceGodownName").ToString().Trim()) == "Main Location" ? (TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode == "" ? 0 : Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode)) : (int.TryParse(b.Field<string>("SourceGodowPinCode"), out _) == false ? 666666 : Convert.ToInt32(b.Field<string>("SourceGodowPinCode")) == 0 ? 666666 : Convert.ToInt32(b.Field<string>("SourceGodowPinCode"))),
                fromStateCode = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode),
                actualFromStateCode = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode),
                subSupplyType = b["SubSupplyTypeCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("SubSupplyTypeCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("SubSupplyTypeCode").ToString().Trim()),
                supplyType = b.Field<string>("SupplyTypeCode").ToString().Trim(),
                docType = b.Field<string>("DocType").ToString().Trim(),
                docNo = b.Field<string>("DocNo").ToString().Trim(),
                docDate = b.Field<string>("DocDate"),
                toGstin = TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.GSTIN,
                toTrdname = b.Field<string>("DestinationGodownName").ToString().Trim(),
                toAddr1 = (b.Field<string>("DestinationGodownName").ToString().Trim()) == "Main Location" ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.DoorNo.Trim() + "," + TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.Street.Trim() : b.Field<string>("DestinationGodowAdd1").ToString().Trim(),
                toAddr2 = (b.Field<string>("DestinationGodownName").ToString().Trim()) == "Main Location" ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.City : b.Field<string>("DestinationGodowAdd2").ToString().Trim(),
                toPlace = (b.Field<string>("DestinationGodownName").ToString().Trim()) == "Main Location" ? TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.District : b.Field<string>("DestinationGodowAdd3").ToString().Trim(),
                toPincode = (b.Field<string>("DestinationGodownName").ToString().Trim()) == "Main Location" ? (TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode == "" ? 0 : Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.PinCode)) : (int.TryParse(b.Field<string>("DestinationGodowPinCode"), out _) == false ? 666666 : Convert.ToInt32(b.Field<string>("DestinationGodowPinCode")) == 0 ? 666666 : Convert.ToInt32(b.Field<string>("DestinationGodowPinCode"))),
                toStateCode = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode),
                actualToStateCode = Convert.ToInt32(TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo.StateCode),
                totalValue = 0,
                cgstValue = 0,
                sgstValue = 0,
                igstValue = 0,
                cessValue = 0,
                transMode = b["TransportationModeCode"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransportationModeCode").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransportationModeCode").ToString().Trim()),
                transDistance = b["TransportDistance"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TransportDistance").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TransportDistance").ToString().Trim()),
                transporterName = b.Field<string>("TransporterName").ToString().Trim(),
                transporterId = b.Field<string>("TransportedId").ToString().Trim(),
                transDocNo = b.Field<string>("TransportDocNumber").ToString().Trim(),
                transDocDate = b.Field<string>("TransDocDate").ToString().Trim(),
                vehicleNo = b.Field<string>("VehicleNumber").ToString().Trim(),
                totInvValue = b["GrandTotal"].GetType() == typeof(decimal) ? Convert.ToDouble(b.Field<decimal>("GrandTotal").ToString().Trim()) : b.Field<double>("GrandTotal"),
                TrnId = b["TrnId"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("TrnId").ToString().Trim()) : Convert.ToInt32(b.Field<long>("TrnId").ToString().Trim())
            });

            // Materialised so items and the main HSN code attach to the returned objects.
            List<EWayBill_InvoiceMasterDet> Temp = Details.ToList();

            // For each header row, items are loaded before the ranking that reads them.
            foreach (EWayBill_InvoiceMasterDet Dat in Temp)
            {
                // Alias of the loop variable, used to set properties on the returned object.
                EWayBill_InvoiceMasterDet _Dat = Dat;
                // Items come from the stock journal item query, keyed by TrnId.
                _Dat.itemList = await LoadEwayStkJournalItemData(Dat.TrnId);
                // Runs after the item load; with an empty item list it yields 0.
                _Dat.mainHsnCode = await LoadMainHsnCode(Dat);
            }

            // Throws when the header query returns no rows.
            return Temp[0];
        }

        /// <summary>
        /// Taxable amount and all tax rates are sent as 0. Because of that, the main HSN ranking
        /// ties on every line and picks the first item.
        /// </summary>
        private async Task<List<EWB_ItemDetail>> LoadEwayStkJournalItemData(int StkJournalId)
        {
            DataTable Dt = new DataTable();
            // Only identity, HSN, quantity and unit come from the row. hsnCode falls back to 11
            // for non-integer text, and quantity parses the ItemQty string, with null giving 0.
            var Details = (await GetData.EWBStkJournalItemDet(StkJournalId)).AsEnumerable().Select(b => new EWB_ItemDetail
            {
                itemNo = b["ItemSlno"].GetType() == typeof(int) ? Convert.ToInt32(b.Field<int>("ItemSlno").ToString().Trim()) : Convert.ToInt32(b.Field<long>("ItemSlno").ToString().Trim()),
                productName = b.Field<string>("ItemName").ToString().Trim(),
                productDesc = b.Field<string>("ItemDesc").ToString().Trim(),
                hsnCode = int.TryParse(b.Field<string>("ItemHSN"), out _) == false ? 11 : Convert.ToInt32(b.Field<string>("ItemHSN").ToString().Trim()),
                quantity = Convert.ToDouble(b.Field<string>("ItemQty")),
                qtyUnit = b.Field<string>("ItemUnit").ToString().Trim(),
                taxableAmount = 0,
                sgstRate = 0,
                cgstRate = 0,
                igstRate = 0,
                cessRate = 0,
            });
            // ToList runs the projection; errors surface in the header loader and are rethrown
            // from GenerateEWayBillStockJournal.
            return Details.ToList();
        }

    }
}
