/*
 * Binds one pending sales order of a customer: voucher number, order date as text, grand total,
 * order id and bill date. Each setter stores the value and then calls OnPropertyChanged with the
 * property's name as a literal string, even when the value is unchanged.
 */
using System;

namespace CyveZo
{
    public class MobOnlineGetCustomerPendingSalesOrderType : BaseViewModel
    {

        private string _VchNo = "";
        public string VchNo
        {
            get { return _VchNo; }
            set { _VchNo = value; OnPropertyChanged("VchNo"); }
        }
        private string _OrderDate = "";
        public string OrderDate
        {
            get { return _OrderDate; }
            set { _OrderDate = value; OnPropertyChanged("OrderDate"); }
        }

        private decimal _GrandTotal;
        public decimal GrandTotal
        {
            get { return _GrandTotal; }
            set { _GrandTotal = value; OnPropertyChanged("GrandTotal"); }
        }

        private long _SalesOrderId;
        public long SalesOrderId
        {
            get { return _SalesOrderId; }
            set { _SalesOrderId = value; OnPropertyChanged("SalesOrderId"); }
        }

        /// <summary>
        /// DateTime.Now is read once at construction, so an unset BillDate holds the local creation
        /// time rather than DateTime.MinValue.
        /// </summary>
        private DateTime _BillDate = DateTime.Now;
        public DateTime BillDate
        {
            get { return _BillDate; }
            set { _BillDate = value; OnPropertyChanged("BillDate"); }
        }
    }
}
