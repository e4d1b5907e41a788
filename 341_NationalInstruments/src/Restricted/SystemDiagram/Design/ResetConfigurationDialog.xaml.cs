using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.Design;
using System.Windows;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for ResetConfigurationDialog.xaml
    /// </summary>
    public partial class ResetConfigurationDialog :
        BaseWindow
    {
        /// <summary>
        /// Constructor for ResetConfigurationDialog
        /// </summary>
        /// <param name="resetConfigurationViewModel">View model for ResetConfigurationDialog</param>
        public ResetConfigurationDialog(ResetConfigurationViewModel resetConfigurationViewModel)
        {
            InitializeComponent();
            Background = PlatformBrushes.NIWhite;
            DataContext = resetConfigurationViewModel;
            // The command must be set before the window is shown, because the OK button binds to
            // this property through its ancestor window.
            LaunchResetConfigurationUtility = CreateLaunchCommand();
            // Runs after InitializeComponent, since the named text blocks do not exist before it.
            HideTextBlocks();
        }

        /// <summary>
        /// Property to expect whether the result was OK or cancel.
        /// </summary>
        public bool DialogResult { get; set; }

        /// <summary>
        /// Method to create a launch command and set necesarry command properties.
        /// </summary>
        /// <returns>The newly created launch command.</returns>
        private ICommandEx CreateLaunchCommand()
        {
            var launchCommand = new NationalInstruments.Controls.Shell.ShellRelayCommand(OnLaunchResetConfigurationData)
            {
                LabelTitle = "OK",
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ResetConfigurationDialog), nameof(LaunchResetConfigurationUtility))
            };

            return launchCommand;
        }

        private void HideTextBlocks()
        {
            // On Windows both the superuser warning and the first result line are collapsed; other
            // systems show both.
            if(OSInformation.OSType == OSType.Windows)
            {
                SuperUsersWarningTextBlock.Visibility = Visibility.Collapsed;
                SystemResult1TextBlock.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Method to execute when you want to launch the reset configuration utility
        /// </summary>
        /// <param name="parameter">Command parameter</param>
        /// <param name="host">composition host for the command</param>
        /// <param name="site">Document edit site</param>
        private void OnLaunchResetConfigurationData(ICommandParameter parameter,
            NationalInstruments.Composition.ICompositionHost host,
            NationalInstruments.Shell.DocumentEditSite site)
        {
            // The result is set before Close so it is already valid when closing handlers run.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Launch command showing the way to launch the reset configuration utility once you're done reading.
        /// </summary>
        public ICommandEx LaunchResetConfigurationUtility { get; }
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Cancel sets false explicitly; closing the window any other way leaves the last
            // assigned value, which is false by default.
            DialogResult = false;
            Close();
        }
    }
}
