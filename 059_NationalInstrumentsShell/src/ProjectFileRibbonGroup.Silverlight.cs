using NationalInstruments;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

// the following are required so that ReSharper doesn't think these are unused
#pragma warning disable 1591

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Provides the ability to create and manage projects.
    /// </summary>
    /// <UsedImplicitly />
    public partial class ProjectFileRibbonGroup
    {
        /// <summary>
        /// Used to get/set the DocumentManager to use for opening projects.
        /// </summary>
        public IDocumentManager DocumentManager
        {
            get
            {
                // Returns null both when the property is unset and when the stored value is not an
                // IDocumentManager.
                return GetValue(DocumentManagerProperty) as IDocumentManager;
            }
            set
            {
                SetValue(DocumentManagerProperty, value);
            }
        }

        /// <summary>
        /// The DependencyProperty for the DocumentManager.
        /// </summary>
        public static readonly DependencyProperty DocumentManagerProperty = DependencyProperty.Register("DocumentManager", typeof(IDocumentManager),
            typeof(ProjectFileRibbonGroup), null);

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProjectFileRibbonGroup()
        {
            InitializeComponent();

            // The document manager is looked up from the edit site found through this element, so
            // the lookup waits until the element is loaded.
            Loaded += HandleLoaded;

            // Set the commands that we are using
            _newProjectButton.Command = ShellCommands.NewProject;
            // Commands are assigned in code, so the markup declares only the button names.
            _openProjectButton.Command = ShellCommands.OpenProject;
            _saveAllButton.Command = ShellCommands.SaveAll;
            _closeProjectButton.Command = ShellCommands.CloseProject;
            _manageProjectsButton.Command = ShellCommands.ManageProjects;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // set the document manager
            if (DocumentManager == null)
            {
                // The edit site can be missing on a given Loaded event. The handler stays attached
                // in that case, so a later Loaded retries the lookup.
                DocumentEditSite editSite = DocumentEditSite.GetEditSite(this);
                if (editSite != null)
                {
                    // The handler is detached only after a successful lookup, so the manager is
                    // resolved once and the open-project list is filled once.
                    Loaded -= HandleLoaded;
                    DocumentManager = editSite.Host.CompositionContainer.GetExportedValue<IDocumentManager>();
                    // setup file list
                    DocumentManager.AddOpenProjectCommands(_openProjectButton);
                }
            }
        }
    }
}
#pragma warning restore 1591
