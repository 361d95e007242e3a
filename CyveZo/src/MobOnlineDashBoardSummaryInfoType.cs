/*
 * Holds one dashboard summary row: a narration, a row count and a total value. Each setter updates
 * its backing field and then passes the property name to the inherited OnPropertyChanged, so a
 * bound view can refresh that single value.
 */
namespace CyveZo
{
    public class MobOnlineDashBoardSummaryInfoType : BaseViewModel
    {
        #region --------------- Private Variables ---------------
        /// <summary>
        /// Starts as string.Empty, so a row that is never filled shows blank text rather than null.
        /// </summary>
        string _Narration = string.Empty;
        int _RowsCount = 0;
        decimal _TotalValue = 0;
        #endregion
        #region --------------- public Variables ---------------
        public string Narration
        {
            get
            {
                return _Narration;
            }
            set
            {
                _Narration = value;
                // The notification fires on every assignment, including one that repeats the
                // current value.
                OnPropertyChanged("Narration");
            }
        }

        public int RowsCount
        {
            get
            {
                return _RowsCount;
            }
            set
            {
                // The count is stored as given; nothing here ties it to TotalValue or checks that
                // it is not negative.
                _RowsCount = value;
                OnPropertyChanged("RowsCount");
            }
        }

        public decimal TotalValue
        {
            get
            {
                return _TotalValue;
            }
            set
            {
                _TotalValue = value;
                OnPropertyChanged("TotalValue");
            }
        }
        #endregion

    }
}
