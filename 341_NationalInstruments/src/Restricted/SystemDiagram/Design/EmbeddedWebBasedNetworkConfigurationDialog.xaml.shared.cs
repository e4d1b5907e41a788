using NationalInstruments.Core;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Navigation;

using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Provides a dialog with which to access the Edge Gateway embedded webpage to configure network interfaces.
    /// </summary>
    public partial class EmbeddedWebBasedNetworkConfigurationDialog
    {
        /// <summary>
        /// Plain HTTP with the IP address inserted as the host; the fragment selects the network
        /// page inside the device's web application.
        /// </summary>
        internal const String NetworkPageLocationFormat = "http://{0}/#/NationalInstruments.Config.NetworkConfig;component/Page.dyn.xaml";

        /// <summary>
        /// Delegates to the private constructor.
        /// </summary>
        /// <param name="hostname">System hostname of the target for the title.</param>
        /// <param name="ipAddress">IP Address for page and title.</param>
        [SuppressMessage( "Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Constructing scoped dialog." )]
        public EmbeddedWebBasedNetworkConfigurationDialog( String hostname, String ipAddress )
        {
            InitializeComponent();

            // The title format takes the hostname first and the IP address second.
            this.Title = String.Format( CultureInfo.CurrentCulture, LocalizedStrings.NetworkInterfaceCommands_EmbeddedWebBasedNetworkConfigurationDialogTitle, hostname, ipAddress );

            // Make sure the URI points to the config page that was trimmed from the embedded Web.
            var uri = String.Format( CultureInfo.CurrentCulture, NetworkPageLocationFormat, ipAddress );

            // Navigation starts from the constructor, so the page begins loading before the dialog
            // is shown.
            _webBrowser.Navigate( uri );
        }

        private void WebBrowser_Navigated(Object sender, NavigationEventArgs e)
        {
            // Set on any completed navigation, including an error page, so it means a route was
            // attempted rather than that the page loaded correctly.
            this.NavigatedToPage = true;
        }

        /// <summary>
        /// Whether or not the web dialog has attempted to route to the target page.
        /// </summary>
        public Boolean NavigatedToPage
        {
            get;
            private set;
        }
    }
}
