using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyveZo;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// One item line of a sales bill or sales order, with the item's stock, cost and the customer's
    /// billing history of it.
    /// </summary>
    public class SalesItemsViewModel : VoucherItemViewModel<SalesItemTaxConfiguration>
    {
        private double _Stock;

        public int PriceListId { get; set; } = 1;
        public double TaxPer { get; set; }
        public double Cost { get; set; }
        public string Discription { get; set; } = string.Empty;
        public bool IsService { get; set; }
        public string OrdSeries { get; set; } = string.Empty;
        public List<GetItemBillingHistoryType> ItemBillingHistoryList { get; set; } = new List<GetItemBillingHistoryType>();
        public double Stock { get => _Stock; set { _Stock = value; OnPropertyChanged(nameof(StkFlg)); } }

        /// <summary>
        /// Set when the line needs more of the item than the godown holds.
        /// </summary>
        public bool StkFlg => BaseUnitQty > Stock;

        public async Task GetItemBillingHistory(int CustomerId, int ItemId)
        {
            ItemBillingHistoryList = await (await GetData.GetItemBillingHistory<GetItemBillingHistoryType>(CustomerId, ItemId).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            OnPropertyChanged(nameof(ItemBillingHistoryList));
        }
    }
}
