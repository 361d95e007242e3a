/*
 * Pairs an integer ID with a name as two properties that raise PropertyChanged after each
 * assignment, using the same store-then-notify pattern as the other classes in this namespace;
 * SoId starts at 1 and SoName at an empty string.
 */
namespace CyveZo.LeadManager
{
    public class SimpleObJect : System.ComponentModel.INotifyPropertyChanged
    {
        private int _SoId = 1;
        private string _SoName = string.Empty;
        public SimpleObJect()
        {

        }

        public int SoId
        {
            get => _SoId;
            set
            {
                _SoId = value;
                OnPropertyChanged(nameof(SoId));
            }
        }

        public string SoName
        {
            get => _SoName;
            set
            {
                _SoName = value;
                OnPropertyChanged(nameof(SoName));
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

    }
}
