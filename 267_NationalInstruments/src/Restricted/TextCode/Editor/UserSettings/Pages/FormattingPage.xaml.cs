namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings.Pages
{
    /// <summary>
    /// Logic for FormattingPage.xaml
    /// </summary>
    public partial class FormattingPage
    {
        /// <summary>
        /// Creates the page.
        /// </summary>
        public FormattingPage()
        {
            InitializeComponent();
        }
    }
}
