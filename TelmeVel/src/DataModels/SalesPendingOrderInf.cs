/*
 * Represents one pending sales-order item for data binding: each setter stores its value and then
 * raises a change notification through the base class, so bound views refresh.
 */
using TelmeVel.ViewModels;

namespace TelmeVel.DataModels
{
    public class SalesPendingOrderInf : ViewModelBaseClass
    {
        private string _ItemName = string.Empty;
        /// <summary>
        /// The notification passes the property name as a literal string, which must match the
        /// property exactly for bindings to update, so renaming a property means editing its string
        /// too.
        /// </summary>
        public string ItemName { get => _ItemName; set { _ItemName = value; OnPropertyChanged("ItemName"); } }

        private string _EntryDate = string.Empty;
        public string EntryDate { get => _EntryDate; set { _EntryDate = value; OnPropertyChanged("EntryDate"); } }

        private int _SalesOrderItemUID;
        public int SalesOrderItemUID { get => _SalesOrderItemUID; set { _SalesOrderItemUID = value; OnPropertyChanged("SalesOrderItemUID"); } }


        private string _OrderNo = string.Empty;
        public string OrderNo { get => _OrderNo; set { _OrderNo = value; OnPropertyChanged("OrderNo"); } }


        private double _OrderQty = 0;
        public double OrderQty { get => _OrderQty; set { _OrderQty = value; OnPropertyChanged("OrderQty"); } }


        /// <summary>
        /// Starts false, so an item is unmarked until a setter assigns true.
        /// </summary>
        private bool _ConvertToSales = false;
        public bool ConvertToSales { get => _ConvertToSales; set { _ConvertToSales = value; OnPropertyChanged("ConvertToSales"); } }

        protected override void ValidateData(string PropertyName)
        {

        }
    }
}
