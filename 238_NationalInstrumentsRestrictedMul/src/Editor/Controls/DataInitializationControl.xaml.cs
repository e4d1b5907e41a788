using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    /// <summary>
    /// Responsible for the initialization portion of the Data Loader VI.
    /// </summary>
    /// <page name="DataInitializationControl">
    /// <section name="UiDescription">Control Description</section>
    /// </page>
    public partial class DataInitializationControl
    {
        /// <summary>
        /// The prefix and each command name form an info-tip command id; each radio button shares
        /// its id with the input it enables, so both show the same help topic.
        /// </summary>
        private static readonly string _commandPrefix = "DataInitializationControl";
        private static readonly string _manualCommand = "Manual";
        private static readonly string _csvFileCommand = "CSVFile";
        private static readonly string _graphCommand = "Graph";

        /// <summary>
        /// Initializes a new instance of the <see cref="DataInitializationControl" /> class.
        /// </summary>
        public DataInitializationControl()
        {
            InitializeComponent();
            // Subscribed in the constructor so the preview is refreshed every time a new view
            // model is assigned, including the first one.
            DataContextChanged += OnDataContextChanged;

            InfoTipProvider.SetupInfoTipForDialogElement(ManualRadioButton, ManualRadioButton.Content as string,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, _manualCommand));

            // The text box reuses the manual radio button's caption and command id, so hovering
            // over either shows the same info tip.
            InfoTipProvider.SetupInfoTipForDialogElement(ManualDataTextBox, ManualRadioButton.Content as string,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, _manualCommand));

            InfoTipProvider.SetupInfoTipForDialogElement(ProjectFilesRadioButton, ProjectFilesRadioButton.Content as string,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, _csvFileCommand));

            // The combo box reuses the project files radio button's caption and id, matching its
            // radio button.
            InfoTipProvider.SetupInfoTipForDialogElement(ProjectFilesComboBox, ProjectFilesRadioButton.Content as string,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, _csvFileCommand));

            InfoTipProvider.SetupInfoTipForDialogElement(DataPreviewControl, LocalizedStrings.DataInitializationContextViewModel_Graph_Label,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, _graphCommand));
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs eventArgs)
        {
            // The preview receives its data through a method call rather than a binding here, so
            // this must run again on every data context change.
            if (ViewModel != null)
            {
                DataPreviewControl.SetPreviewData(ViewModel.PreviewData);
            }
        }

        /// <summary>
        /// Updates the data in the editor when a user changes the manual text input.
        /// </summary>
        /// <param name="sender">Depends on event.</param>
        /// <param name="eventArgs">Depends on event.</param>
        private void ManualDataOnKeyUp(object sender, KeyEventArgs eventArgs)
        {
            // Any key press in the text box switches the source to manual, so typing selects the
            // manual option. The text itself is stored only when focus leaves.
            ViewModel.DataSource = DataSourceType.Manual;
        }
        
        /// <summary>
        /// Updates the data in the editor when a user completes text input.
        /// </summary>
        /// <param name="sender">Depends on event.</param>
        /// <param name="eventArgs">Depends on event.</param>
        private void ManualDataLostOnKeyboardFocus(object sender, KeyboardFocusChangedEventArgs eventArgs)
        {
            // Only set the manual data if we are set to manual data input since lost keyboard focus occurs
            // when they select the data from the import data view.
            if (ViewModel.DataSource == DataSourceType.Manual)
            {
                ViewModel.ManualData = ManualDataTextBox.Text;
            }
        }

        private void ManualDataRadioButtonOnClick(object sender, RoutedEventArgs eventArgs)
        {
            // Only a call with event args changes the source; a direct call with null leaves it as
            // it is.
            if (eventArgs != null)
            {
                ViewModel.DataSource = DataSourceType.Manual;
            }
        }

        private void DataFileRadioButtonOnClick(object sender, RoutedEventArgs eventArgs)
        {
            if (eventArgs != null)
            {
                ViewModel.DataSource = DataSourceType.DataFile;
            }
        }
        
        private DataInitializationViewModel ViewModel
        {
            // Null when the DataContext is unset or is another type.
            get { return DataContext as DataInitializationViewModel; }
        }
    }
}
