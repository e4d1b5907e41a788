/*
 * Window that builds a NativeMethodCallConfiguration from the given call target and makes it the
 * DataContext for the XAML bindings. It also filters the arrayMinimumSizeView resource down to
 * descriptors that can serve as an array's minimum size.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
namespace NationalInstruments.VI.Design
{
    
    
    /// <summary>
    /// Interaction logic for NativeMethodCallConfigurationDialog.xaml
    /// </summary>
    public sealed partial class NativeMethodCallConfigurationDialog : BaseWindow
    {
        private readonly NativeMethodCallConfiguration _methodCallConfiguration;

        /// <summary>
        /// Initializes a new instance of the NativeMethodCallConfigurationDialog.
        /// </summary>
        public NativeMethodCallConfigurationDialog(NativeMethodCallTarget methodTarget)
        {
            this.InitializeComponent();
            this._methodCallConfiguration = new NativeMethodCallConfiguration(methodTarget);
            this.DataContext = this.MethodCallConfiguration;
            CollectionViewSource arrayMinimumSizeView = ((CollectionViewSource)(this.Resources["arrayMinimumSizeView"]));
            // Live filtering on CanBeUsedAsMinimumSize makes the view rerun the filter whenever
            // that property changes on a descriptor, not only when items are added or removed.
            arrayMinimumSizeView.IsLiveFilteringRequested = true;
            arrayMinimumSizeView.LiveFilteringProperties.Add("CanBeUsedAsMinimumSize");
            arrayMinimumSizeView.Filter += this.MinimumSizeCandidateFilter;
        }

        private void MinimumSizeCandidateFilter(object sender, System.Windows.Data.FilterEventArgs e)
        {
            NativeMethodIODescriptor descriptor = e.Item as NativeMethodIODescriptor;
            if ((descriptor != null))
            {
                // Items that are not descriptors keep the default Accepted value of true.
                e.Accepted = descriptor.CanBeUsedAsMinimumSize;
            }
        }

        /// <summary>
        /// The NativeMethodCallConfiguration object associated with this dialog.
        /// </summary>
        public NativeMethodCallConfiguration MethodCallConfiguration
        {
            get
            {
                return this._methodCallConfiguration;
            }
        }

        /// <summary>
        /// Moves focus to the parameter name box when the parameters tab gets focus.
        /// </summary>
        private void ParametersTab_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus bubbles up from controls inside the tab, so the source check moves focus
            // only when the tab item itself receives it. Without the check, clicking any field in
            // the tab would pull focus back to the name box.
            if ((e.Source is TabItem))
            {
                this.ParameterNameBox.Focus();
            }
        }
    }
}
