/*
 * Converts the tables of a printable transaction into JSON strings so they can be carried as plain
 * string properties, and rebuilds a DataSet from those strings. Each class's DataSet constructor
 * reads tables by position and passes each one through HUtil.DataTableToJSONWithJSONNet.
 * GetAsDataSet runs HUtil.JSONToDataTableWithJSONNet on the same properties and adds the results
 * in the same order, so the table that went in at position N comes back at position N. Payment
 * uses three positions, SalesOrder uses five, and the purchase, goods receipt, credit note, debit
 * note and purchase order classes use four each. The parameterless constructors leave every
 * property null until it is assigned.
 */
using System.Data;

namespace CyveZo
{
    /// <summary>
    /// Payment print payload: position 0 fills TransMasterInfo, position 1 fills TransRefInfo, and
    /// position 2 fills TransPrintTemplateInfo.
    /// </summary>
    public class PrnObj_Payment
    {
        public string TransMasterInfo { get; set; }
        public string TransRefInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }

        public PrnObj_Payment() { }
        /// <summary>
        /// Needs at least three tables in _dataset, because the Tables indexer throws
        /// IndexOutOfRangeException for a missing position. For example, a two-table set fails at
        /// Tables[2]. Any tables past index 2 are ignored.
        /// </summary>
        public PrnObj_Payment(DataSet _dataset)
        {
            // One HUtil instance serves all three conversions in this constructor.
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransRefInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
        }
        /// <summary>
        /// Reverses the DataSet constructor. The collection initializer calls Tables.Add for each
        /// converted table in the order master, reference, template, which restores positions 0 to
        /// 2. A fresh DataSet is built on every call.
        /// </summary>
        public System.Data.DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet dataSet = new DataSet()
            {
                Tables = { _hUtil.JSONToDataTableWithJSONNet(TransMasterInfo), _hUtil.JSONToDataTableWithJSONNet(TransRefInfo), _hUtil.JSONToDataTableWithJSONNet(TransPrintTemplateInfo) }
            };

            return dataSet;

        }
    }

    /// <summary>
    /// Sales order payload with five positions: 0 master, 1 items, 2 accounts, 3 print template, 4
    /// TransHSNInfo. It is the only print class here with a fifth table.
    /// </summary>
    public class PrnObj_SalesOrder
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransAccountInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }
        public string TransHSNInfo { get; set; }

        public PrnObj_SalesOrder() { }
        /// <summary>
        /// Reads Tables[0] through Tables[4], so a DataSet with only four tables throws at
        /// Tables[4].
        /// </summary>
        public PrnObj_SalesOrder(DataSet _dataset)
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransAccountInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[3]);
            TransHSNInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[4]);
        }
        /// <summary>
        /// Adds the five tables back in constructor order, so TransHSNInfo lands at index 4 again
        /// and callers can index the result the same way as the source.
        /// </summary>
        public System.Data.DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet dataSet = new DataSet()
            {
                Tables = { _hUtil.JSONToDataTableWithJSONNet(TransMasterInfo), _hUtil.JSONToDataTableWithJSONNet(TransItemInfo), _hUtil.JSONToDataTableWithJSONNet(TransAccountInfo), _hUtil.JSONToDataTableWithJSONNet(TransPrintTemplateInfo), _hUtil.JSONToDataTableWithJSONNet(TransHSNInfo) }
            };

            return dataSet;

        }

    }

    /// <summary>
    /// Four-table payload: 0 master, 1 items, 2 accounts, 3 print template. PrnObj_GRNote,
    /// PrnObj_CreditNote, PrnObj_DebitNote and PrnObj_PurchaseOrder below share this layout and
    /// code.
    /// </summary>
    public class PrnObj_Purchase
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransAccountInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }

        public PrnObj_Purchase() { }
        /// <summary>
        /// Reads positions 0 to 3. Extra tables are dropped, and a set with fewer than four tables
        /// throws at the first missing index.
        /// </summary>
        public PrnObj_Purchase(DataSet _dataset)
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransAccountInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[3]);
        }
        /// <summary>
        /// Rebuilds the four tables in the order they were read. Keep this order aligned with the
        /// constructor if either one changes.
        /// </summary>
        public System.Data.DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet dataSet = new DataSet()
            {
                Tables = { _hUtil.JSONToDataTableWithJSONNet(TransMasterInfo), _hUtil.JSONToDataTableWithJSONNet(TransItemInfo), _hUtil.JSONToDataTableWithJSONNet(TransAccountInfo), _hUtil.JSONToDataTableWithJSONNet(TransPrintTemplateInfo) }
            };

            return dataSet;

        }

    }

    /// <summary>
    /// Goods receipt payload with the same four positions as PrnObj_Purchase.
    /// </summary>
    public class PrnObj_GRNote
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransAccountInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }

        public PrnObj_GRNote() { }
        /// <summary>
        /// Reads positions 0 to 3 in the same order as the purchase payload.
        /// </summary>
        public PrnObj_GRNote(DataSet _dataset)
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransAccountInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[3]);
        }
        /// <summary>
        /// Returns a new DataSet holding master, items, accounts and template at indexes 0 to 3.
        /// </summary>
        public System.Data.DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet dataSet = new DataSet()
            {
                Tables = { _hUtil.JSONToDataTableWithJSONNet(TransMasterInfo), _hUtil.JSONToDataTableWithJSONNet(TransItemInfo), _hUtil.JSONToDataTableWithJSONNet(TransAccountInfo), _hUtil.JSONToDataTableWithJSONNet(TransPrintTemplateInfo) }
            };

            return dataSet;

        }

    }

    /// <summary>
    /// Credit note payload with the four-position layout.
    /// </summary>
    public class PrnObj_CreditNote
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransAccountInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }

        public PrnObj_CreditNote() { }
        public PrnObj_CreditNote(DataSet _dataset)
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransAccountInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[3]);
        }
        /// <summary>
        /// Round-trips the four tables in constructor order.
        /// </summary>
        public System.Data.DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet dataSet = new DataSet()
            {
                Tables = { _hUtil.JSONToDataTableWithJSONNet(TransMasterInfo), _hUtil.JSONToDataTableWithJSONNet(TransItemInfo), _hUtil.JSONToDataTableWithJSONNet(TransAccountInfo), _hUtil.JSONToDataTableWithJSONNet(TransPrintTemplateInfo) }
            };

            return dataSet;

        }

    }

    /// <summary>
    /// Debit note payload with the four-position layout.
    /// </summary>
    public class PrnObj_DebitNote
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransAccountInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }

        public PrnObj_DebitNote() { }
        public PrnObj_DebitNote(DataSet _dataset)
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransAccountInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[3]);
        }
        /// <summary>
        /// Round-trips the four tables in constructor order.
        /// </summary>
        public System.Data.DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet dataSet = new DataSet()
            {
                Tables = { _hUtil.JSONToDataTableWithJSONNet(TransMasterInfo), _hUtil.JSONToDataTableWithJSONNet(TransItemInfo), _hUtil.JSONToDataTableWithJSONNet(TransAccountInfo), _hUtil.JSONToDataTableWithJSONNet(TransPrintTemplateInfo) }
            };

            return dataSet;

        }

    }

    /// <summary>
    /// Purchase order payload with the four-position layout.
    /// </summary>
    public class PrnObj_PurchaseOrder
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransAccountInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }

        public PrnObj_PurchaseOrder() { }
        public PrnObj_PurchaseOrder(DataSet _dataset)
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransAccountInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[3]);
        }
        /// <summary>
        /// Round-trips the four tables in constructor order, master first and template last.
        /// </summary>
        public System.Data.DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet dataSet = new DataSet()
            {
                Tables = { _hUtil.JSONToDataTableWithJSONNet(TransMasterInfo), _hUtil.JSONToDataTableWithJSONNet(TransItemInfo), _hUtil.JSONToDataTableWithJSONNet(TransAccountInfo), _hUtil.JSONToDataTableWithJSONNet(TransPrintTemplateInfo) }
            };

            return dataSet;

        }

    }
}
