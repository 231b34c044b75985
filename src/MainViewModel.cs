using System.Collections.ObjectModel;
using System.ComponentModel;

namespace PanoramaApp2
{
    /// <summary>
    /// The main page's view model: one item per level, as GameViewModel plays it.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged
    {
        public MainViewModel()
        {
            this.Items = new ObservableCollection<ItemViewModel>();
        }

        /// <summary>
        /// The levels, each named as its button shows it.
        /// </summary>
        public ObservableCollection<ItemViewModel> Items { get; private set; }

        private bool _IsDataLoaded;
        public bool IsDataLoaded
        {
            get
            {
                return _IsDataLoaded;
            }
            private set
            {
                if (value != _IsDataLoaded)
                {
                    _IsDataLoaded = value;
                    NotifyPropertyChanged("IsDataLoaded");
                }
            }
        }

        /// <summary>
        /// Fills Items with Easy, Medium and Hard: their operations and the one-minute round.
        /// </summary>
        public void LoadData()
        {
            this.Items.Add(new ItemViewModel() { LineOne = "Easy", LineTwo = "+ and −", LineThree = "One-minute round" });
            this.Items.Add(new ItemViewModel() { LineOne = "Medium", LineTwo = "+, − and ×", LineThree = "One-minute round" });
            this.Items.Add(new ItemViewModel() { LineOne = "Hard", LineTwo = "+, −, × and ÷", LineThree = "One-minute round" });
            this.IsDataLoaded = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
