using System.Windows.Controls;
using System.Windows.Navigation;

namespace NationalInstruments.DynamicNavigation
{
    /// <summary>
    /// A page that a navigation host loads by its component URI.
    /// </summary>
    public class DynamicPage : Page
    {
        /// <summary>
        /// Called when the host has navigated to this page.
        /// </summary>
        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
