using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Common
{
    /// <summary>
    /// Describes the features and customizations of an application.
    /// </summary>
    public interface IApplicationFeatureSet
    {
        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        /// <value>The name of the application.</value>
        string ApplicationName { get; }

        /// <summary>
        /// Determines whether [is home ribbon tab shown].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [is home ribbon tab shown]; otherwise, <c>false</c>.
        /// </value>
        bool ShowHomeRibbonTab { get; }

        /// <summary>
        /// Gets a value indicating whether the project ribbon tabs are shown.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if to show project ribbon tabs; otherwise, <c>false</c>.
        /// </value>
        bool ShowProjectRibbonTab { get; }

        /// <summary>
        /// Determines whether to show the view ribbon tab.
        /// </summary>
        /// <value>
        ///   <c>true</c> if to show the ribbon tab; otherwise, <c>false</c>.
        /// </value>
        bool ShowViewRibbonTab { get; }

        /// <summary>
        /// Gets a value indicating whether to start with the ribbon minimized.
        /// </summary>
        /// <value><c>true</c> if start with the ribbon minimized; otherwise, <c>false</c>.</value>
        bool StartRibbonMinimized { get; }

        /// <summary>
        /// Gets a value indicating whether only one document editor can be open.
        /// </summary>
        /// <value>Is <c>true</c> if only one document editor supported at a time.</value>
        bool SingleDocumentEditor { get; }

        /// <summary>
        /// Gets the project file name pattern.
        /// </summary>
        /// <value>The project file name pattern.</value>
        string ProjectFileNamePattern { get; }

        /// <summary>
        /// Gets the single file zip project file name pattern.
        /// </summary>
        /// <value>The project file name pattern.</value>
        string SingleFileZipProjectFileNamePattern { get; }

        /// <summary>
        /// Gets a value indicating whether Save is executed on all open documents when the application is closed.
        /// </summary>
        /// <value>
        /// <c>true</c> if save all documents on close without prompt; otherwise, <c>false</c>.
        /// </value>
        bool SaveAllDocumentsOnCloseWithoutPrompt { get; }

        /// <summary>
        /// Gets a value indicating whether the FPGA VI saving idiosoncrasies are enabled for web UI builder.
        /// </summary>
        bool WebUIBuilderSavingIdiosyncrasiesEnabled { get; }

        /// <summary>
        /// Initializes the application.
        /// </summary>
        /// <param name="rootWindow">The root window.</param>
        void InitializeApplicationWindow(FrameworkElement rootWindow);

        /// <summary>
        /// Initializes the application.
        /// </summary>
        /// <param name="app">The app.</param>
        void InitializeApplication(Application app);

        /// <summary>
        /// Called when a project is created so the feature set can modify the the project accordingly.
        /// </summary>
        /// <param name="project">The project.</param>
        void InitializeProject(Project project);

        /// <summary>
        /// Initializes the given target.
        /// </summary>
        /// <param name="target">The target.</param>
        void InitializeTarget(TargetEnvoy target);

        /// <summary>
        /// Allows the specified tool window to be created.
        /// </summary>
        /// <param name="toolWindowID">The tool window ID.</param>
        /// <returns><c>true</c> to allow the tool window; otherwise, <c>false</c>.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        bool AllowToolWindow(IToolWindowTypeInfo toolWindowID);

        /// <summary>
        /// Allows the storage manager to be shown.
        /// </summary>
        /// <param name="storageTypeInfo">The storage manager name.</param>
        /// <returns><c>true</c> to allow the storage manager; otherwise <c>false</c>.</returns>
        bool AllowStorageManager(IStorageTypeInfo storageTypeInfo);

        /// <summary>
        /// Gets the project save formats supported for the specified storage type.
        /// </summary>
        /// <param name="storageTypeInfo">The storage type information.</param>
        /// <returns>The supported project save formats.</returns>
        ProjectSaveFormat GetProjectSaveFormats(IStorageTypeInfo storageTypeInfo);

        /// <summary>
        /// Creates the custom ribbon tabs.
        /// </summary>
        /// <returns>All the custom ribbon tabs.</returns>
        IEnumerable<RibbonTab> CreateCustomRibbonTabs();

        /// <summary>
        /// Gets the main window content.
        /// </summary>
        /// <returns>The main window content.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        FrameworkElement GetWelcomeWindowContent();

        /// <summary>
        /// Customizes the default ribbon tabs.
        /// </summary>
        /// <param name="ribbonTab">The ribbon tab.</param>
        void CustomizeDefaultRibbonTabs(IEnumerable<RibbonTab> ribbonTab);

        /// <summary>
        /// Called to deal with tunneled events before the element events, so derived application feature sets can override/modify native control behavior.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        void PreviewCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e);

        /// <summary>
        /// Called to deal with tunneled events before the element events, so derived application feature sets can override/modify native control behavior.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        void PreviewExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e);
    }
}
