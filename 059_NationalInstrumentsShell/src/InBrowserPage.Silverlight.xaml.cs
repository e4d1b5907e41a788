using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.SilverlightSupport;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Top level page for the 'In Browser' configuration
    /// </summary>
    public partial class InBrowserPage : IPartImportsSatisfiedNotification, IApplicationPage
    {        
        private string _productName;

        /// <summary>
        /// Gets the name of the application product.
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InBrowserPage"/> class.
        /// </summary>
        /// <param name="productName">Name of the product.</param>
        public InBrowserPage(string productName)
        {
            InitializeComponent();
            _productName = productName;
            ((BindingHelper)this.FindResource("self")).Value = this;

            // Both right-button events are marked handled, which keeps the browser plug-in's
            // default context menu from appearing over the page.
            MouseRightButtonDown += this.HandleMouseRightButton;
            MouseRightButtonUp += this.HandleMouseRightButton;
        }

        private void HandleMouseRightButton(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Gets or sets the host / composition container used by all parts in this installation
        /// </summary>
        /// <value>The host.</value>
        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        /// <summary>
        /// Called to show the Shell UI
        /// </summary>
        public void ShowShell()
        {
            // ContentRoot is collapsed in markup, so the studio window stays hidden until this is
            // called.
            ContentRoot.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Called when the shell has been initialized.
        /// </summary>
        public void HandleShellInitialized()
        {
            // Hide the loading overlay
            LoadingOverlay.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Called when an application update is available.
        /// </summary>
        public void HandleUpdateAvailable()
        {
            AppUpdatedPanel.Visibility = Visibility.Visible;
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void AppUpdatedPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking the update banner dismisses it.
            AppUpdatedPanel.Visibility = Visibility.Collapsed;
        }

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Called when imports have been satisfied by the Composition Container.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Attach the UIFramework to the part
            CompositionBatch batch = new CompositionBatch();
            // The studio window is created by XAML, not by MEF, so it is added to a batch to have
            // its imports satisfied from the shared container.
            AttributedModelServices.AddPart(batch, _studioWindow);
            Host.CompositionContainer.Compose(batch);
        }

        #endregion
    }
}
