using System.ComponentModel;

namespace LandaLix.EasyWebsitePro.Presenters
{
    /// <summary>
    /// Base of the presenters: keeps the view and tells bindings about changed properties.
    /// </summary>
    public class PresenterBase<T> : INotifyPropertyChanged
    {
        private readonly T _view;

        // The header path is not used by any view.
        public PresenterBase(T view, string headerPath)
        {
            _view = view;
        }

        public T View
        {
            get { return _view; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
