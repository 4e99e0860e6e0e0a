using System.ComponentModel;

namespace DraneZo.QualeRia.UI.Base
{
    /// <summary>
    /// A view model that tells its view when a property has changed.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
