using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LicenseManagement.UI.Views
{
    [ExcludeFromCodeCoverage] //Reason: This layer is for rendering the UI and will be covered by integration tests.
    public partial class ResultsPage
    {
        public ResultsPage()
        {
            // Builds the visual tree declared in the XAML; the page has no code-behind logic.
            InitializeComponent();
        }
    }
}
