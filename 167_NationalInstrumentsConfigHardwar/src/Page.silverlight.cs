using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using NationalInstruments.Validation;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// This class is the DynamicPage used for the Silverlight hardware configuration UI.
    /// </summary>
	[ExcludeFromCodeCoverage]
    public partial class Page : DynamicNavigation.DynamicPage
    {
        /// <inheritdoc/>
        public Page()
        {
            InitializeComponent();

            // Use the host url, which is the web server of the Silverlight client xap,
            // to find the server that runs on the same web server as this xap.
            App.ServerIP = new System.Uri(Application.Current.Host.Source.AbsoluteUri).GetComponents(UriComponents.HostAndPort, UriFormat.UriEscaped);
            // The scheme is taken from the xap URL so server calls use the same http or https
            // scheme as the page.
            App.HttpScheme = new System.Uri(Application.Current.Host.Source.AbsoluteUri).GetComponents(UriComponents.Scheme, UriFormat.UriEscaped) + "://";
        }

        /// <inheritdoc/>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
