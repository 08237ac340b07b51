/*
 * A WPF user control whose code loads its XAML and turns its Back, Close and Next button clicks
 * into the BackClick, CloseClick and NextClick events, each raised with the control as sender and
 * empty arguments, so the host decides what each click does.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LandaLix.EasyWebsitePro.Components.HtmlEditor
{
    /// <summary>
    /// Interaction logic for PayPalView3.xaml
    /// </summary>
    public partial class PayPalView3 : UserControl
    {
        public PayPalView3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigned by the host; the click handlers below do not use it.
        /// </summary>
        public Window winParent { get; set; }

        #region Events

        public event EventHandler<EventArgs> BackClick;
        public event EventHandler<EventArgs> CloseClick;
        public event EventHandler<EventArgs> NextClick;

        #endregion Events

        #region Buttons Events

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Raise the BackClick event.
            BackClick(this, EventArgs.Empty);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Raise the CloseClick event.
            CloseClick(this, EventArgs.Empty);
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Raise the NextClick event.
            NextClick(this, EventArgs.Empty);
        }

        #endregion Buttons Events
    }
}
