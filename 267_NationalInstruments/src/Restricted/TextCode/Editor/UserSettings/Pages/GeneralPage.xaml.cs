namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings.Pages
{
    /// <summary>
    /// Logic for GeneralPage.xaml
    /// </summary>
    public partial class GeneralPage
    {
        /// <summary>
        /// Creates the page.
        /// </summary>
        public GeneralPage()
        {
            InitializeComponent();
        }
    }
}
