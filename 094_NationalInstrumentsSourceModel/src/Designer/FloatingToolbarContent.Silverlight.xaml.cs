namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Defines the content for the <see cref="FloatingToolbar"/> where commands should be added.
    /// </summary>
    public partial class FloatingToolBarContent : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FloatingToolBarContent"/> class.
        /// </summary>
        public FloatingToolBarContent()
        {
            // Builds the XAML tree, including the StackPanel named ContentPanel that the toolbar
            // commands are placed in.
            InitializeComponent();
        }
    }
}
#pragma warning restore
