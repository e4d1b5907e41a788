using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Core.Localization.Restricted;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Envoys;
using Application = System.Windows.Application;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.SourceModel.Shell
{
    ///<summary>
    /// ApplicationFeatureSet
    ///</summary>
    public abstract class ApplicationFeatureSet : IApplicationFeatureSet
    {
        /// <summary>
        /// Gets the name of the localized application.
        /// </summary>
        /// <value>
        /// The name of the localized application.
        /// </value>
        public virtual string ApplicationName
        {
            get
            {
                // The name is looked up by the runtime type, so a subclass's own resources supply
                // it.
                return LocalizationHelpers.GetLocalizedString(GetType(), "ApplicationName");
            }
        }

        ///<summary>
        /// Get whether the Home Ribbon Tab is visible
        ///</summary>
        public virtual bool ShowHomeRibbonTab
        {
            get
            {
                // The defaults here show the full ribbon and allow multiple documents; derived
                // shells override single properties to change that.
                return true;
            }
        }

        ///<summary>
        /// Get whether the Project Ribbon Tab is visible
        ///</summary>
        public virtual bool ShowProjectRibbonTab
        {
            get
            {
                return true;
            }
        }

        ///<summary>
        /// Get whether the View Ribbon Tab is visible
        ///</summary>
        public virtual bool ShowViewRibbonTab
        {
            get
            {
                return true;
            }
        }

        ///<summary>
        /// Determines whether the ribbon should be minimized when starting the application
        ///</summary>
        public virtual bool StartRibbonMinimized
        {
            get
            {
                return false;
            }
        }

        ///<summary>
        /// Configure the Shell to run in single document mode so that the user must close one document to open another.
        ///</summary>
        public virtual bool SingleDocumentEditor
        {
            get
            {
                // When false, several documents can be open at once.
                return false;
            }
        }

        /// <summary>
        /// Initializes the root window of the shell.
        /// </summary>
        /// <param name="rootWindow">The root window of the shell.</param>
        public virtual void InitializeApplicationWindow(FrameworkElement rootWindow)
        {
        }

        ///<summary>
        /// Constructed from the fully loaded Project, so that the IApplicationFeatures can wire up any specific initialization for their
        /// own Project concept.
        ///</summary>
        public virtual void InitializeProject(Project project)
        {
        }

        ///<summary>
        /// Constructed from the fully loaded Target, so that the IApplicationFeatures can wire up any specific initialization for their
        /// own Target concept.
        ///</summary>
        public virtual void InitializeTarget(TargetEnvoy target)
        {
        }

        /// <summary>
        /// Returns whether or not to allow a Tool Window of the specified ID to be shown.
        /// </summary>
        public virtual bool AllowToolWindow(IToolWindowTypeInfo toolWindowID)
        {
            // By default every tool window is allowed.
            return true;
        }

        /// <summary>
        /// Returns whether or not to allow a Storage Manager of the specified ID to user framework services in 
        /// shell functionality
        /// </summary>
        public virtual bool AllowStorageManager(IStorageTypeInfo storageTypeInfo)
        {
            // By default, File Storage is only allowed when running out of browser
            if (Guid.Parse(storageTypeInfo.UniqueID) == StandardStorageTypeIDs.FileStorageID
                && System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                // File storage needs the out-of-browser runtime, so inside the browser it is
                // refused by default.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determines the saving formats which can be used to save projects to.
        /// </summary>
        /// <param name="storageTypeInfo">Storage type information.</param>
        /// <returns>The formats the project can save to with the given storageTypeInfo.</returns>
        public virtual ProjectSaveFormat GetProjectSaveFormats(IStorageTypeInfo storageTypeInfo)
        {
            return ProjectSaveFormat.Any;
        }

        ///<summary>
        /// Custom filter string for the project save/open dialogs
        ///<returns>null to inherit the default from the framework</returns>
        ///</summary>
        public virtual string ProjectFileNamePattern
        {
            get
            {
                // A null return means the framework default is used, as the summary notes.
                return Project.DefaultFileNamePattern;
            }
        }

        ///<summary>
        /// Custom filter string for the project save/open dialogs when WriteOnlyZipFile is selected as the save format
        ///<returns>null to inherit the default from the framework</returns>
        ///</summary>
        public virtual string SingleFileZipProjectFileNamePattern
        {
            get
            {
                return Project.DefaultSingleFileZipFileNamePattern;
            }
        }

        ///<summary>
        /// Specifies whether the project will prompt to save dirty documents when it is closed.
        ///</summary>
        public virtual bool SaveAllDocumentsOnCloseWithoutPrompt
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [web UI builder saving idiosyncrasies enabled].
        /// </summary>
        /// <value><c>true</c> if [web UI builder saving idiosyncrasies enabled]; otherwise, <c>false</c>.</value>
        public virtual bool WebUIBuilderSavingIdiosyncrasiesEnabled
        {
            get
            {
                // This defaults to true, so after each entry change ZipStorageManager writes the
                // whole archive out to the backing store.
                return true;
            }
        }

        /// <summary>
        /// Creates the custom ribbon tabs.
        /// </summary>
        /// <returns>A collection of the custom ribbon tabs.</returns>
        public virtual IEnumerable<NationalInstruments.ShellControls.Ribbon.RibbonTab> CreateCustomRibbonTabs()
        {
            // Null means there are no custom ribbon tabs.
            return null;
        }

        /// <summary>
        /// Gets the welcome window content.
        /// </summary>
        /// <returns>A custom framework element.</returns>
        public virtual FrameworkElement GetWelcomeWindowContent()
        {
            // Null means no custom welcome content is shown.
            return null;
        }

        /// <summary>
        /// initializes the application.
        /// </summary>
        /// <param name="app">The application.</param>
        public virtual void InitializeApplication(Application app)
        {
            return;
        }

        /// <summary>
        /// customs the default ribbon tabs.
        /// </summary>
        /// <param name="ribbonTab">The ribbon tab.</param>
        public virtual void CustomizeDefaultRibbonTabs(IEnumerable<NationalInstruments.ShellControls.Ribbon.RibbonTab> ribbonTab)
        {
        }

        /// <summary>
        /// Checks if the user can execute a command.
        /// </summary>
        /// <param name="sender">Command that executed.</param>
        /// <param name="e">Event data.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public virtual void PreviewCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Handles a command being executed.
        /// </summary>
        /// <param name="sender">Command that executed.</param>
        /// <param name="e">Event data.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public virtual void PreviewExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
        }
    }
}
