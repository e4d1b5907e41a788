using System.Windows.Navigation;
using DynamicPage = NationalInstruments.DynamicNavigation.DynamicPage;

namespace NationalInstruments.Config.NetworkConfig
{
    /// <summary>
    /// Represents a dynamic page that is specified on User Experience dialog.
    /// </summary>
    public partial class Page : DynamicPage
    {
        /// <summary>
        /// Receives notification that the page is being navigated.
        /// </summary>
        /// <param name="e">
        /// An instance of the <see cref="NavigationEventArgs"/> class.
        /// Provides data for the <see cref="NavigationService.Navigated"/> event.
        /// </param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
