using WellaVanResources = NationalInstruments.Controls.Resources.WellaVan;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// ErrorPage class constructs the error page for the web browser
    /// </summary>
    public partial class ErrorPage
    {
        /// <summary>
        /// Constructor for ErrorPage.
        /// </summary>
        /// <param name="restartApp">Bool for message display</param>
        public ErrorPage(bool restartApp)
        {
            InitializeComponent();
            if (restartApp)
            {
                // restartApp picks which of the two resource messages is shown.
                PART_ErrorText.Text = WellaVanResources.ExplanationErrorMessage;
            }
            else
            {
                PART_ErrorText.Text = WellaVanResources.ReopenViewErrorMessage;
            }
        }
    }
}
