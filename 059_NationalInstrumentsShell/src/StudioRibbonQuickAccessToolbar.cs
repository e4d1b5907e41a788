using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The default Studio QATB
    /// </summary>
    public partial class StudioRibbonQuickAccessToolBar : Divelements.SandRibbon.QuickAccessToolBar
    {
        /// <summary>
        /// Set only once an edit site is found, so the buttons are added at most once even if
        /// Loaded fires again.
        /// </summary>
        bool _initializedDynamicContent = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="StudioRibbonQuickAccessToolBar"/> class.
        /// </summary>
        public StudioRibbonQuickAccessToolBar()
        {
            ApplyStyle();
            Loaded += StudioRibbonQuickAccessToolBar_Loaded;
            InitializeComponent();
        }

        /// <summary>
        /// Wires everything up
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Commands are assigned after the base template is applied, each time a template is
            // applied.
            base.OnApplyTemplate();
            _saveButton.Command = DocumentCommands.SaveDocument;
            _saveAllButton.Command = ShellCommands.SaveAll;
            _runButton.Command = DocumentCommands.RunDocument;
            _undoButton.Command = DocumentCommands.Undo;
            _redoButton.Command = DocumentCommands.Redo;
        }

        /// <summary>
        /// Adds the "New..." buttons based on the importance and if there are project open
        /// </summary>
        private void StudioRibbonQuickAccessToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeDynamicButtons();
        }

        private void InitializeDynamicButtons()
        {
            if (!_initializedDynamicContent)
            {
                var editSite = DocumentEditSite.GetEditSite(this);
                if (editSite != null)
                {
                    // The flag is set before the buttons are built, so an exception part way
                    // through is not retried on a later Loaded.
                    _initializedDynamicContent = true;

                    // Find NewXX commands
                    DocumentManager documentManager = (DocumentManager)editSite.Host.CompositionContainer.GetExportedValue<NationalInstruments.SourceModel.Shell.IDocumentManager>();
                    // Starting at index 1 places the new document buttons after the run button
                    // from the XAML, which stays first.
                    int index = 1;
                    // The loop stops at the first command above 0.5, so it shows only the leading
                    // run of commands at or below that value; this assumes CreateNewCommands is
                    // ordered by rising RelativeImportance. With values 0.2, 0.4, 0.7, 0.3 only
                    // the first two get buttons.
                    foreach (DocumentManager.CreateNewRibbonCommand createNewCommand in documentManager.CreateNewCommands)
                    {
                        // If the importance value is greater that 50% we don't want to display it on the QATB
                        if (createNewCommand.DocumentTypeInfo.RelativeImportance > .5)
                        {
                            break;
                        }

                        // Create the appropriate ribbon control
                        RibbonButton ribbonControl = RibbonButton.Create(NationalInstruments.ShellControls.Ribbon.RibbonItemSize.Large, createNewCommand);

                        // Force the tool tip for the QATB buttons
                        ToolTipService.SetToolTip(ribbonControl, createNewCommand.LabelTitle);

                        // Add the ribbon control
                        Items.Insert(index, ribbonControl);
                        // Each button goes after the one before it, keeping the order of
                        // CreateNewCommands.
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the style of this QuickAccessToolBar based on the static style found in
        /// ThemeHelpers.
        /// </summary>
        private void ApplyStyle()
        {
            this.Style = ThemeHelpers.GetThemeStyle(typeof(Divelements.SandRibbon.QuickAccessToolBar));
        }
    }
}
