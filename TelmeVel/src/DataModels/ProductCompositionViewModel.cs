/*
 * Holds one component row of a product: serial number, item id, item name and quantity, each
 * raising a change notification when set.
 */
using TelmeVel.ViewModels;
using System.Collections.ObjectModel;

namespace TelmeVel.DataModels
{
    public class ProductCompositionViewModel : ViewModels.ViewModelBaseClass
    {
        #region PROPERTIES
        private int _SlNo { get; set; }
        private int _ItemId { get; set; }
        private string _ItemName { get; set; }
        private double _Qty { get; set; }

        public int SlNo { get => _SlNo; set { _SlNo = value; OnPropertyChanged("SlNo"); } }
        public int ItemId { get => _ItemId; set { _ItemId = value; OnPropertyChanged("ItemId"); } }
        public string ItemName { get => _ItemName; set { _ItemName = value; OnPropertyChanged("ItemName"); } }
        public double Qty { get => _Qty; set { _Qty = value; OnPropertyChanged("Qty"); } }
        #endregion PROPERTIES

        /// <summary>
        /// No per-property validation is done for these rows.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        { }
    }
    /// <summary>
    /// Adds no members of its own; it only names an observable list of component rows.
    /// </summary>
    public class ProductCompositionCollection : ObservableCollection<ProductCompositionViewModel>
    {
    }
}
