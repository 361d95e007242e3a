/*
 * Holds a non-billed counter's customer text and route name for binding. Each setter stores the
 * value and then passes the property name to the inherited OnPropertyChanged.
 */
namespace CyveZo
{
    public class MobOnlineDashBoardNonBilledCountersType: BaseViewModel
    {
        #region  ---------------- Private Variables ----------------
        /// <summary>
        /// Both backing fields start as string.Empty, so the getters return "" rather than null
        /// until a value is set.
        /// </summary>
        string _CustomerInfo = string.Empty;
        string _RouteName = string.Empty;
        #endregion

        #region  ---------------- Public Variables ----------------
        public string CustomerInfo
        {
            get
            {
                return _CustomerInfo;
            }
            set
            {
                _CustomerInfo = value;
                // The notification is sent even when the new value equals the old one, since the
                // setter does not compare them.
                OnPropertyChanged("CustomerInfo");
            }
        }

        public string RouteName
        {
            get
            {
                return _RouteName;
            }
            set
            {
                _RouteName = value;
                OnPropertyChanged("RouteName");
            }
        }
        #endregion
    }
}
