/*
 * Binds one item row for the stock and orders report: item and list names, last MRP, stock,
 * pending order quantity, item and category ids, and a stock flag. Each setter stores the value
 * and calls OnPropertyChanged with the property's name. Unlike the item list row, ItemId here is
 * an int rather than a long, and ItemCatId starts at 0 instead of 1. Ids copied from that row
 * therefore need a narrowing cast.
 */
namespace CyveZo
{
    public class MobOnlineRptItemStockAndOrdersType : BaseViewModel
    {
        private string _ItemName = string.Empty;
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; OnPropertyChanged("ItemName"); }
        }

        private string _ListName = string.Empty;
        public string ListName
        {
            get { return _ListName; }
            set { _ListName = value; OnPropertyChanged("ListName"); }
        }

        private decimal _LastMRP;
        public decimal LastMRP
        {
            get { return _LastMRP; }
            set { _LastMRP = value; OnPropertyChanged("LastMRP"); }
        }

        private decimal _Stock;
        public decimal Stock
        {
            get { return _Stock; }
            set { _Stock = value; OnPropertyChanged("Stock"); }
        }

        private decimal _PendingOrderQty;
        public decimal PendingOrderQty
        {
            get { return _PendingOrderQty; }
            set { _PendingOrderQty = value; OnPropertyChanged("PendingOrderQty"); }
        }

        private int _ItemId;
        public int ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; OnPropertyChanged("ItemId"); }
        }

        private int _ItemCatId;
        public int ItemCatId
        {
            get { return _ItemCatId; }
            set { _ItemCatId = value; OnPropertyChanged("ItemCatId"); }
        }

        private bool _StkFlg;
        public bool StkFlg
        {
            get { return _StkFlg; }
            set { _StkFlg = value; OnPropertyChanged("StkFlg"); }
        }
    }
}
