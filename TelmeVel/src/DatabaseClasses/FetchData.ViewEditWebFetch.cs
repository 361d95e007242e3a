/*
 * Looks up the edit-screen records for a named view through a web service and returns them as an
 * async sequence of T. The single method of this FetchData part runs ViewName through an if/else
 * chain of fixed literals. Each matching branch picks an endpoint name, builds a query string from
 * ViewName, Id, PId, LId and GodownId, and awaits WebApiHandler.FetchService with that endpoint,
 * that query, "FetchData" and false. Most endpoints serve one view, but a few serve several names,
 * which the service tells apart by the ViewName in the query. The method keeps no state between
 * calls, so calls need no particular order, and concurrent calls do not share anything here.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeVel.GeneralClasses;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeVel.DatabaseClasses
{
    public partial class FetchData
    {
        /// <summary>
        /// Picks a web service endpoint by matching ViewName against fixed literals. The comparison
        /// is exact and case-sensitive, so "items" matches nothing and falls through every branch.
        /// When the caller omits them, the defaults PId = 1, LId = 24 and GodownId = 1 are still
        /// sent to the service. A null ViewName never throws here, because string == with null is
        /// simply false. It takes the same path as an unknown name.
        /// </summary>
        public async Task<IAsyncEnumerable<T>> GetMastDataForViewEditWebFetch<T>(string ViewName, long Id, int PId = 1, int LId = 24, int GodownId = 1)
        {
            // Stays null when no branch assigns it, so a name outside the list returns null rather
            // than throwing. Callers must check for null before enumerating.
            IAsyncEnumerable<T> _Record = null;                       
            // The method is async, so anything thrown inside this block is stored in the returned
            // task. The caller sees it when awaiting, not at the moment of the call. Branches with
            // an empty body, and names matching no branch, leave _Record untouched and reach the
            // return without any service call.
            try
            {
                // Branches are tested top to bottom and the first match wins. Each name appears in
                // only one condition, so the order does not change the result today. A name added
                // to two conditions would only ever reach the first.
                if (ViewName == "Items")
                {
                    // Every branch builds the same query shape. For Id = 5 with the defaults it is
                    // "ViewName=Items&Id=5&PId=1&LId=24&GodownId=1". Nothing is URL-encoded. This
                    // works only because ViewName here is always one of the literal names matched
                    // above, which contain no reserved characters, and the other values are plain
                    // integers. ConfigureAwait(false) lets the continuation run off the caller's
                    // context, so nothing after the await may touch UI state.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_Items",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "Customer")
                {
                    // The endpoint name is always "GetMastDataForViewEdit_" plus a suffix. In most
                    // branches the suffix equals ViewName, so renaming a view means renaming the
                    // endpoint too.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_Customer",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "ConnectedBanking")
                {
                    // ViewName.ToString() on a string that has just equalled a literal is that
                    // same non-null string, so this concatenation cannot fail on null. With Id =
                    // 12 and PId = 2 the query is
                    // "ViewName=ConnectedBanking&Id=12&PId=2&LId=24&GodownId=1". LId and GodownId
                    // keep their defaults there.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_ConnectedBanking", 
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "Supplier")
                {
                    // Supplier has its own endpoint, separate from Customer, although both send
                    // the same query shape. A caller passing "supplier" in lower case fails the
                    // exact comparison, matches no branch and gets null back instead of supplier
                    // data.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_Supplier",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "Employee")
                {
                    // No check is made on Id before sending. Id = 0 produces "&Id=0" and a
                    // negative Id is formatted as is, so any validation of the record key has to
                    // happen in the caller or in the service.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_Employee",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "Service")
                {
             }
                else if (ViewName == "Ledger")
                {
                    // A caller that passes LId explicitly overrides the default of 24. For
                    // example, Id = 9 and LId = 7 give
                    // "ViewName=Ledger&Id=9&PId=1&LId=7&GodownId=1", and only the LId part of the
                    // query changes.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_Ledger",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "PurchaseMaster")
                {
                    // Purchase master, item child and account child each have their own endpoint.
                    // A wrong T for the chosen view fails inside FetchService and is rethrown to
                    // the caller.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_PurchaseMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "PurchaseItemChild")
                {
                    // For a purchase document with Id = 40, the master, item child and account
                    // child calls send three queries that are the same apart from ViewName. Each
                    // also goes to an endpoint whose suffix repeats that ViewName.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_PurchaseItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "PurchaseAccChild")
                {
                    // Completes the purchase trio. The query begins
                    // "ViewName=PurchaseAccChild&Id=", and T here must describe an account row, as
                    // with the other account child views.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_PurchaseAccChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "GoodsReceiptMaster")
                {
                    // Goods receipts follow the same master, item child and account child split as
                    // purchases. Each part is a separate call on the same Id, and the three names
                    // differ only in their last word.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_GoodsReceiptMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "GoodsReceiptItemChild")
                {
                    // Item child rows of a goods receipt. The literal and the endpoint suffix are
                    // spelled the same, so a caller passing "GoodsReceiptItemChild" reaches
                    // "GetMastDataForViewEdit_GoodsReceiptItemChild".
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_GoodsReceiptItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "GoodsReceiptAccChild")
                {
                    // Account child rows of a goods receipt. This is kept apart from the item
                    // child branch so that each call can be given its own row type T.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_GoodsReceiptAccChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "PurchaseOrderMaster")
                {
                    // Because == compares whole strings, "PurchaseOrderMaster" never matches the
                    // earlier "PurchaseMaster" branch even though the two share a prefix.
                    // Likewise, "PurchaseMaster" never reaches this branch.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_PurchaseOrderMaster", 
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "PurchaseOrderItemChild")
                {
                    // This view uses the full "PurchaseOrder" spelling. Items being added to a
                    // purchase order use the shorter "PurchaseOrdItemAdd", which routes to the
                    // shared PurchaseItemAdd endpoint instead of this one.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_PurchaseOrderItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "PurchaseOrderAccChild")
                {
                    // Account child rows for a purchase order. This is the last of the purchase
                    // order trio, which matches the master and item child calls in query shape.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_PurchaseOrderAccChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "SalesMaster")
                {
                    // Sales master record. Its item and account child rows are fetched by the
                    // SalesItemChild and SalesAccChild branches further down, with the same Id.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_SalesMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "DeliveryNote")
                {
                    // This view has no "Master" suffix, and its child views use the shorter
                    // "DelNote" prefix. A caller passing "DeliveryNoteItemChild" would match
                    // nothing and get null.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_DeliveryNote",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "SalesItemChild" )
                {
                    // Item child rows use their own endpoint, separate from the sales master
                    // record. A caller editing a full document fetches master, item child and
                    // account child in separate calls, each with the same Id.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_SalesItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "DelNoteItemChild")
                {
                    // Uses the "DelNote" prefix. It sits between the sales item and sales account
                    // branches, but since every literal in the chain is distinct, its position has
                    // no effect on which branch runs.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_DelNoteItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "SalesAccChild")
                {
                    // Account child rows come from a separate endpoint from item rows. The T given
                    // for this call must match the account row shape, not the item row shape.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_SalesAccChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "DelNoteAccChild")
                {
                    // Account child rows of a delivery note. The query carries ViewName
                    // "DelNoteAccChild", which is also the endpoint suffix.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_DelNoteAccChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "SalesOrderMaster")
                {
                    // Sales orders follow the master, item child and account child pattern. This
                    // branch fetches the master record for the given Id.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_SalesOrderMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "SalesOrderItemChild")
                {
                    // Item child rows of a sales order. Items being added on a sales order screen
                    // use "SalesOrdItemAdd", which goes to the shared SalesItemAdd endpoint and
                    // not here.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_SalesOrderItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "SalesOrderAccChild")
                {
                    // Account child rows of a sales order. T for this call must match the account
                    // row shape that this endpoint returns.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_SalesOrderAccChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "CreditNoteMaster")
                {
                    // Credit notes follow the same three-part split. This branch returns the
                    // master record for the given Id.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_CreditNoteMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "CreditNoteItemChild")
                {
                    // Existing credit note item rows come from here. Adding items on a credit note
                    // screen uses "CreditNoteItemAdd", which is grouped with the sales add names
                    // on the SalesItemAdd endpoint.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_CreditNoteItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "CreditNoteAccChild")
                {
                    // Account child rows of a credit note. The query is the same as the master
                    // call apart from the ViewName value.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_CreditNoteAccChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "JournalMaster")
                {
                    // Journals have one master view and one child view. Unlike purchase, sales and
                    // note documents, they have no separate item and account child split in this
                    // method.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_JournalMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "JournalChild")
                {
                    // Journal child rows are fetched on their own. PId, LId and GodownId are sent
                    // here as in every other branch, whether or not the service uses them for this
                    // view.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_JournalChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "DebitNoteMaster")
                {
                    // Debit notes use the same master, item child and account child split as
                    // credit notes. This branch returns the master record.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_DebitNoteMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "DebitNoteItemChild")
                {
                    // Item child rows of a debit note. No debit note name appears in the shared
                    // item-add conditions of this method, so this is the only debit note item
                    // route here.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_DebitNoteItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "DebitNoteAccChild")
                {
                    // Account child rows of a debit note. This is the last of the debit note trio.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_DebitNoteAccChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "RecieptMaster")
                {
                    // The literal must match the caller's string character for character. The
                    // endpoint suffix uses the same spelling, so changing one side alone stops the
                    // match.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_RecieptMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "PaymentMaster")
                {
                    // Payment records have only a master view in this method, with no item or
                    // account child names, like the receipt branch above.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_PaymentMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "PurchaseItemAdd" || ViewName == "PurchaseOrdItemAdd")
                {
                    // Two view names share one endpoint. The original ViewName is still sent in
                    // the query, so the service receives which of the two was asked for. Adding a
                    // name here changes only the routing, not the query.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_PurchaseItemAdd",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
 
                }                
                else if (ViewName == "SalesItemAdd" || ViewName == "SalesOrdItemAdd" || ViewName == "StkJournalAdd" || ViewName == "CreditNoteItemAdd")
                {
                    // Four names from sales, sales order, stock journal and credit note screens
                    // share one endpoint. Each still passes its own ViewName in the query string.
                    // Keep this condition in step with the names the service accepts for that
                    // endpoint.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_SalesItemAdd",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "SalesBCodeItemAdd")
                {
                    // Barcode item lookups have a separate endpoint from SalesItemAdd. Id is sent
                    // unchanged as a long, so whatever identifies the barcode must fit that type.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_SalesBCodeItemAdd",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "StkJournalMaster")
                {
                    // Stock journal master and its item child rows are separate calls. Items added
                    // to a stock journal go through the shared SalesItemAdd endpoint further down,
                    // not this one.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_StkJournalMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "StkJournalItemChild")
                {
                    // Item child rows of a stock journal, fetched with the same Id as
                    // StkJournalMaster. StkJournalAdd, the name used for adding items, is routed
                    // elsewhere.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_StkJournalItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "ProductComposition")
                {
                    // Product composition header. The detail rows come from the separate
                    // ProductCompositionDet branch, which is called with the same Id.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_ProductComposition",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "ProductCompositionDet")
                {
                    // Detail rows of a product composition. This literal extends
                    // "ProductComposition", but because comparison is exact, the two names never
                    // match each other's branch.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_ProductCompositionDet",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "ManufacturingVchMaster")
                {
                    // Manufacturing voucher master record. Its item child rows are fetched through
                    // the next branch.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_ManufacturingVchMaster",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "ManufacturingVchItemChild")
                {
                    // Item child rows of a manufacturing voucher. The query carries this ViewName
                    // and the voucher's Id unchanged.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_ManufacturingVchItemChild",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "ManufacturingVchItemCmpDet")
                {
             }
                else if (ViewName == "User")
                {
                    // User records go through the same query as every document view. PId, LId and
                    // GodownId are sent with their defaults unless the caller overrides them.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_User",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "CustCatPListLink")
                {
                    // "CustCatPListLink" begins with "CustCatP", one of the Cat_Grp names below,
                    // but it is a different string. It is handled only here and never by the
                    // shared Cat_Grp branch.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_CustCatPListLink",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "CustItemPriceLink")
                {
                    // Customer item price links have their own endpoint, separate from the
                    // category price list link above, though the query is built the same way.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_CustItemPriceLink",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "LoadingSheet")
                {
                    // Loading sheet header. Its bill detail rows are fetched through the
                    // LoadingSheetBillDet branch with the same Id.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_LoadingSheet",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "LoadingSheetBillDet")
                {
                    // Bill detail rows of a loading sheet. The exact match keeps this apart from
                    // "LoadingSheet" despite the shared prefix.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_LoadingSheetBillDet",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "BillingAddress")
                {
                    // Billing address records. As with every single-name branch, the endpoint
                    // suffix and the ViewName sent in the query are the same text.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_BillingAddress",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "MobileOrderProfile")
                {
             }
                else if (ViewName == "GetPhysicalStkAdjItems")
                {
                    // The view name begins with "Get", and the endpoint suffix repeats it as it
                    // stands.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_GetPhysicalStkAdjItems",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "GetStockJournalItemsFromPhysicalStkAdj")
                {
                    // Same query shape as every branch. Only the endpoint suffix differs.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_GetStockJournalItemsFromPhysicalStkAdj",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "RewardsSlab")
                {
                    // Rewards slab records. Id is a long, so values beyond the int range, such as
                    // 3000000000, are written in full as digits in the query.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_RewardsSlab",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "IUnit")
                {
                    // The match is case-sensitive, so only "IUnit" exactly reaches this endpoint.
                    // "Iunit" or "IUNIT" fall through and return null.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_IUnit",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "PriceList")
                {
                    // "PriceList" is a separate literal from "CustCatPListLink" and
                    // "CustItemPriceLink", so each of the three reaches only its own endpoint.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_PriceList",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "Godown")
                {
                    // GodownId is sent here as well, alongside the Id of the record being fetched.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_Godown", 
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "Series")
                {
                    // Series records. The query still carries GodownId and LId, with their
                    // defaults of 1 and 24 when the caller omits them.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_Series",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "Area" || ViewName == "Route")
                {
                    // Area and Route share the SimpleObj endpoint and are told apart only by the
                    // ViewName sent in the query. T must fit the shape that endpoint returns for
                    // both.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_SimpleObj",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
                else if (ViewName == "CustCatP" || ViewName == "CustGroupP" || ViewName == "ItemCatP" || ViewName == "IGrpP" || ViewName == "ICatP" || ViewName == "ServiceCatP" || ViewName == "ServiceGroupP")
                {
                    // Seven category and group names share the Cat_Grp endpoint. The service
                    // receives the exact ViewName, so adding another name here needs matching
                    // support on the service side.
                    _Record = await WebApiHandler.FetchService<IAsyncEnumerable<T>>("GetMastDataForViewEdit_Cat_Grp",
                                 "ViewName=" + ViewName.ToString() + "&Id=" + Id.ToString() + "&PId=" + PId.ToString() + "&LId=" + LId.ToString() + "&GodownId=" + GodownId.ToString(),
                                 "FetchData",
                                 false).ConfigureAwait(false);
                }
             }
            catch (Exception Ex)
            {
                // The bare throw keeps the original stack trace, so any failure from FetchService
                // reaches the caller unchanged. This method never turns an error into a null
                // result; null only means no branch matched.
                throw;
            }

            // Returned only after the awaited call has finished. The caller enumerates the
            // sequence itself, so the records are consumed after this method returns.
            return _Record;
        }
    }
}
