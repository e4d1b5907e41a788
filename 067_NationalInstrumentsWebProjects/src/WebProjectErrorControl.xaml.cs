using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Visual component for showing a web project error message, optionally with extended details.
    /// </summary>
    public partial class WebProjectErrorControl : UserControl
    {
        // The bool flag that indicates whether we need to show error details
        #region ViewDetails DependencyProperty

        /// <summary>
        /// Gets or sets whether the control should view its details.
        /// </summary>
        public bool ViewDetails
        {
            // The default is false, so details stay hidden until the user toggles them.
            get { return (bool)GetValue(ViewDetailsProperty); }
            set { SetValue(ViewDetailsProperty, value); }
        }

        /// <summary>
        /// Backing store for <see cref="ViewDetails"/>.
        /// </summary>
        public static readonly DependencyProperty ViewDetailsProperty =
            DependencyProperty.Register("ViewDetails", typeof(bool), typeof(WebProjectErrorControl), new PropertyMetadata(false));

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public WebProjectErrorControl()
        {
            // InitializeComponent must run first, because it creates the "self" resource. The next
            // statement points that resource at this control so the XAML can bind to ViewDetails.
            InitializeComponent();

            ((NationalInstruments.SourceModel.SilverlightSupport.BindingHelper)this.FindResource("self")).Value = this;
        }

        private void OnViewDetails(object sender, RoutedEventArgs e)
        {
            // Each click flips visibility, so a second click hides the details again.
            ViewDetails = !ViewDetails;
        }
    }
}
