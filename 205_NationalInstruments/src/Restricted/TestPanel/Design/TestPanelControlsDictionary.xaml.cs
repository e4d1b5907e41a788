/*
 * Handles clicks on hyperlinks in the test panel controls dictionary by passing the link's target
 * address to the product web-request launcher, with the host looked up from the hyperlink element.
 */
namespace NationalInstruments.Restricted.TestPanel.Design
{
    /// <summary>
    /// Interaction logic for TestPanelControlsDictionary.xaml
    /// </summary>
    public partial class TestPanelControlsDictionary
    {
        private void OnHyperlinkClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var hyperLink = sender as System.Windows.Documents.Hyperlink;
            // Events raised by anything other than a Hyperlink are ignored.
            if (hyperLink == null)
            {
                return;
            }

            if (hyperLink.NavigateUri != null)
            {
                NationalInstruments.Core.LaunchProductWebRequestHelpers.LaunchProductWebRequest(
                    NationalInstruments.Design.DesignerExtensions.GetHost(hyperLink), 
                    hyperLink.NavigateUri.ToString());
            }
        }
    }
}
