using System.ComponentModel;

namespace LandaLix.EasyWebsitePro.Project
{
    /// <summary>
    /// A node of the button template browser's tree: Type 1 holds a template, any other Type is a group node.
    /// </summary>
    public class clsTreeButtonTemplate : INotifyPropertyChanged
    {
        private bool _isSelected;

        public int Type { get; set; }

        public clsTemplateButtonTemplate TemplateButtonTemplate { get; set; }

        /// <summary>
        /// Bound to the tree item's IsSelected, so setting it selects the node.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
