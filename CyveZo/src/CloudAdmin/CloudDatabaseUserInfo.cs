/*
 * Holds a cloud database user's id, key and name; each setter stores its value and raises
 * PropertyChanged with that property's name.
 */
namespace CyveZo.CloudAdmin
{
    public class CloudDatabaseUserInfo
    {
        /// <summary>
        /// Listeners subscribe through this class itself, since it does not list
        /// INotifyPropertyChanged.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        private string _CloudUserName = string.Empty;
        private int _CloudUserId = 0;
        private string _UserKey = string.Empty;


        public CloudDatabaseUserInfo() { }

        public int CloudUserId
        {
            get { return _CloudUserId; }
            // The event fires on every assignment, even when the new value equals the old one.
            set { _CloudUserId = value; OnPropertyChanged("CloudUserId"); }
        }

        public string UserKey
        {
            get { return _UserKey; }
            set { _UserKey = value; OnPropertyChanged("UserKey"); }
        }


        public string CloudUserName
        {
            get { return _CloudUserName; }
            set { _CloudUserName = value; OnPropertyChanged("CloudUserName"); }
        }
    }
}
