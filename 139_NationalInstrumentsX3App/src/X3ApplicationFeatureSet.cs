using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Restricted;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Shared;
using SourceModelProject=NationalInstruments.SourceModel.Envoys.Project;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.X3.App
{
    /// <summary>
    /// Interaction logic for X3 application (clientside)
    /// </summary>
    [Export(typeof(IApplicationFeatureSet)), PartNotDiscoverable]
    public class X3ApplicationFeatureSet : ApplicationFeatureSet, INotifyPropertyChanged
    {
        #region Properties 
        /// <summary>
        /// TargetType (e.g. PBR, cRIO, XNI)
        /// </summary>
        public string TargetType
        {
            get { return _targetType; }
            private set
            {
                // PropertyChanged fires only on an actual change. The constructor's assignment
                // raises it before anyone can have subscribed.
                if (_targetType != value)
                {
                    _targetType = value;
                    RaisePropertyChanged(TargetTypePropertyName);
                }
            }
        }
        #endregion

        #region Fields
        private string _targetType;

        private static List<string> _allowedWindowIDs;

        /// <summary>
        /// TargetType
        /// </summary>
        public const string TargetTypePropertyName = "TargetType";
        /// <summary>
        /// The common link's name is exactly this prefix; target links append a folder name to it.
        /// </summary>
        private const string ViLibPrefix = "vi.lib_";
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public X3ApplicationFeatureSet()
            : base()
        {
            // This initial value is what the first InitializeViLib call uses to name the target
            // link.
            TargetType = "PBR";
        }

        #endregion   

        #region Imports

        [Import]
        public AsyncTransactionAvoider AsyncTransactionAvoider { get; set; }
        /// <summary>
        /// Composition host
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Client
        /// </summary>
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// The X3ProjectInitializer for setting up the initially shown project contents.
        /// </summary>
        [Import]
        public IX3ProjectInitializer X3ProjectInitializer { get; set; }

        #endregion

        #region ApplicationFeatureSet Overrides
        /// <summary>
        /// Overriden to initialize project.  This is used for new projects.  Note that V2 and V3 loading paths take a
        /// different route, chosen by the <see cref="X3ProjectLoader"/>.
        /// </summary>
        /// <param name="project"></param>
        public override void InitializeProject(SourceModelProject project)
        {
            // DefaultTarget has to be set before InitializeProjectCore, since InitializeViLib does
            // nothing without it.
            TargetEnvoy pbrTarget = project.AddNewTarget("VIVMTarget", 
                                                         new QualifiedName("VI Virtual Machine"));
            project.DefaultTarget = pbrTarget;

            // Used to add references to any assemblies that Windows needed in order to display the UI.
            TempAddReference(project, "NationalInstruments.VI.VirtualMachine.Runtime, Version=0.0.0.0");
            TempAddReference(project, "NationalInstruments.LabVIEW.CoreRuntime, Version=0.0.0.0");

            InitializeProjectCore(project, null);
        }

        /// <summary>
        /// Function called when the new project or single file zip projects need to be initialized.  This calls into the
        /// <see cref="X3ProjectInitializer"/>, which updates the UI and builds an initial set of translated Source diagrams.
        /// This is not done by the <see cref="NIProjectLoader"/>, because it either loads existing source, or as in this case,
        /// assumes a project has already been populated with a source diagram in LVProj format.
        /// </summary>
        /// <param name="project">Source Envoy project to initialize.</param>
        /// <param name="templateProjectPath">An optional initial project that is shown when the app starts.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="projectPath", Justification="TODO")]
        public void InitializeProjectCore(SourceModelProject project, string templateProjectPath)
        {
            // Only the active project gets the initializer's setup, but every project gets its
            // vi.lib links. templateProjectPath may be null, as it is when called from
            // InitializeProject.
            if (project == DocumentManager.ActiveProject)
            {
                X3ProjectInitializer.Initialize(project, templateProjectPath);
            }

            InitializeViLib(project);
        }

        /// <summary>
        /// Overriden to initialize the application window with the initial project content.
        /// </summary>
        /// <param name="rootWindow">The main AppWindow</param>
        public override void InitializeApplicationWindow(FrameworkElement rootWindow)
        {
            // Base initialization runs first so the window exists before the active project's
            // files are opened into it.
            base.InitializeApplicationWindow(rootWindow);

            X3ProjectInitializer.OpenFilesOnProjectOpen(DocumentManager.ActiveProject);
        }

        #endregion

        #region Private Helper Methods
        /// <summary>
        /// Document Manager
        /// </summary>
        public IDocumentManager DocumentManager { get { return Host.GetExportedValue<IDocumentManager>(); } }

        #endregion
        
        #region VILib Management
        /// <summary>
        /// Refresh the project's VILibs to point at correct locations based on
        /// the new target type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", 
            MessageId = "Vi", Justification = "TODO")]
        public void RefreshViLibForNewTarget(string newTargetType, SourceModelProject project)
        {
            // The core is handed to DoActionWhenSafe instead of being called directly, so the
            // avoider decides when it executes.
            AsyncTransactionAvoider.DoActionWhenSafe(() => this.RefreshViLibForNewTargetCore(newTargetType, project));
        }

        /// <summary>
        /// Refresh the project's VILibs to point at correct locations based on
        /// the new target type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", 
            MessageId = "Vi", Justification = "TODO")]
        public void RefreshViLibForNewTargetCore(string newTargetType, SourceModelProject project)
        {
            // Passing the current target type is a no-op: no links are rebuilt and nothing is
            // recompiled.
            if (newTargetType != TargetType)
            {
                // TargetType must change before InitializeViLib, because the new link's folder
                // name is read from TargetType.
                TargetType = newTargetType;
                InitializeViLib(project);

                // Only SourceFile items directly under the default target's root scope are
                // visited; files in nested scopes are not.
                IEnumerable<SourceFile> sourceFiles = ((Envoy)project.DefaultTarget).RootScope.Children.OfType<SourceFile>();
                foreach (var sourceFile in sourceFiles)
                {
                    var d = sourceFile.Envoy.Definition;
                    foreach (var dependency in d.QualifiedDependencies)
                    {
                        // Dependencies with no resolved objects are resolved again by name so they
                        // can bind under the newly linked folder. Already resolved ones are left
                        // as they are.
                        if (!dependency.QualifiedObjects.Any())
                            d.Resolve(dependency.Name);
                    }

                    // Files without a compiler service are skipped. For the rest the counter is
                    // bumped after re-resolving, so the bump follows the new bindings.
                    IVICompilerService compileConsumer = sourceFile.Envoy.QueryService<IVICompilerService>().FirstOrDefault();
                    if (compileConsumer != null)
                        compileConsumer.IncrementCompileCounter();
                }
            }
        }
        #endregion

        #region VI Lib Management
        /// <summary>
        /// Gets the directory that contains the correct VILib for the current
        /// target type.
        /// Target names do not necessarily equal directory names so this method
        /// is the spot to manage that logic.
        /// </summary>
        /// <returns>Name of directory that contains the correct VILib for the
        /// current target type.</returns>
        private string GetViLibTargetFolderName()
        {
            return TargetType;
        }

        /// <summary>
        /// Gets all vi.lib folder links in the project
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private List<EmbeddedProjectReference> GetVILibs(SourceModelProject project)
        {
            var existingVILibs = new List<EmbeddedProjectReference>();
            // The predicate accepts every element, so all embedded project references under the
            // project are collected, common and target-specific alike.
            project.ForEachDescendantOfType<EmbeddedProjectReference>(element => true, reference => existingVILibs.Add(reference));
            return existingVILibs;
        }

        /// <summary>
        /// Gets the vi.lib folder link that is shared by all targets
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        private EmbeddedProjectReference GetCommonViLib(SourceModelProject project)
        {
            // The common link is the one whose head equals the prefix exactly; null when absent.
            return GetVILibs(project).Where(reference => reference.Name.Head.Equals(ViLibPrefix)).FirstOrDefault();
        }

        /// <summary>
        /// Gets the vi.lib folder link of the current target
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        private EmbeddedProjectReference GetTargetSpecificViLib(SourceModelProject project)
        {
            // Any name containing the prefix, other than the bare prefix, counts as
            // target-specific. Only the first such link is returned, or null when there is none.
            return GetVILibs(project).Where(reference => reference.Name.Head.Contains(ViLibPrefix) && !reference.Name.Head.Equals(ViLibPrefix)).FirstOrDefault();
        }

        /// <summary>
        /// Initializes the VILib folder link for the project
        /// </summary>
        /// <param name="project"></param>
        private void InitializeViLib(SourceModelProject project)
        {
            Envoy envoy = project.DefaultTarget;
            // Does nothing when the project has no default target, which is why InitializeProject
            // sets DefaultTarget before calling InitializeProjectCore.
            if (envoy != null)
            {
                // A transaction is opened only when a transaction manager exists and reports
                // ShouldBegin. Otherwise activeTransaction is null, the edits run without a
                // transaction of this method's own, and nothing is committed here.
                using (var activeTransaction = project.TransactionManager != null &&
                                               project.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction
                    ? project.TransactionManager.BeginTransaction("Refresh VILib", TransactionPurpose.NonUser)
                    : null)
                {
                    EmbeddedProjectReference vilib = GetCommonViLib(project);
                    EmbeddedProjectReference targetVILib = GetTargetSpecificViLib(project);

                    if (targetVILib != null)
                    {
                        DocumentManager.RemoveFromProject(targetVILib);
                    }
                    
                    // Concatenating null gives the bare prefix "vi.lib_", which is the common link
                    // GetCommonViLib matches exactly. It is added only when absent, so repeated
                    // calls do not duplicate it.
                    if (vilib == null)
                        AddViLib(envoy,null);
                    // The link name is ViLibPrefix plus TargetType, so with TargetType "PBR" this
                    // adds "vi.lib_PBR", replacing the target link removed above.
                    AddViLib(envoy, GetViLibTargetFolderName());

                    if (activeTransaction != null)
                        activeTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Add a vi.lib_ folder link to the project
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="subfolderName"></param>
        private static void AddViLib(Envoy envoy, string subfolderName)
        {
            envoy.AddNewEmbeddedProjectReference("NationalInstruments.X3.App.X3FolderLoaderDefinition", 
                                                 new QualifiedName(ViLibPrefix + subfolderName));
        }
        #endregion

        #region Temporary Stuff
        /// <summary>
        /// Obsolete: We should remove this and add the reference once we have the a Target Picker
        /// </summary>
        /// <param name="project"></param>
        /// <param name="referenceName"></param>
        private void TempAddReference(SourceModelProject project, string referenceName)
        {
            AssemblyReference reference = Host.CreateInstance<AssemblyReference>();
            // Needs the project to have at least one child. The reference is attached to the tree
            // before Initialize runs.
            project.Children[0].Children.Add(reference);
            reference.Initialize(referenceName, null);
        }
        #endregion

        #region Application Identity
        /// <summary>
        /// In the design editor for now...
        /// </summary>
        public override string ApplicationName { get { return "X3"; } }
        #endregion

        #region Application Settings
        /// <summary>
        /// Always start the ribbon minimized
        /// </summary>
        public override bool StartRibbonMinimized { get { return true; } }

        /// <summary>
        /// Checks whether a tool window is allowed for this feature set.
        /// </summary>
        public override bool AllowToolWindow(IToolWindowTypeInfo toolWindowID)
        {
            // Exact, case-sensitive string comparison, so a tool window's UniqueID must match an
            // entry character for character.
            return ListHelper.Find(_allowedWindowIDs, a => a == toolWindowID.UniqueID) != null;
        }

        static X3ApplicationFeatureSet()
        {
            // Filled once by the static constructor, before any instance can call AllowToolWindow.
            _allowedWindowIDs = new List<string>
            {
                "{BD4709B6-D2E4-4926-81F5-FF2EFBF0AFB6}",
                "{658190E3-007E-47FF-9226-9206294768DE}",
                "{F90D16E4-A3E1-451D-8B65-BAD963DB9E26}",
                "{CA8AB5D8-ECD0-4362-9B4D-74AE018E0E40}",
                "{8A701AFA-BE17-4099-81E7-58FF8548D3B9}",
                "{AE0A038B-306A-4FA0-A032-4D2452F4E00D}",
                "{0399FA8C-D9E6-4F22-AC7F-FA39E2E7368B}",
                "{40799628-A321-4BFB-AE40-19E2B8F0AD6C}",
                "{904b435c-a447-4a94-a5f8-d9317b9eaa83}",
            };
        }
        #endregion

        #region Welcome Overrides
        /// <summary>
        /// Returns the welcome window content.
        /// </summary>
        /// <returns></returns>
        public override FrameworkElement GetWelcomeWindowContent()
        {
            return X3ProjectInitializer.CreateWelcomeWindowContent();
        }

        #endregion

        #region Storage Management
        /// <summary>
        /// Allow only the listed Storage Managers
        /// </summary>
        /// <param name="storageTypeInfo">Storage Manager</param>
        /// <returns>True/False</returns>
        public override bool AllowStorageManager(IStorageTypeInfo storageTypeInfo)
        {
            // Only these two storage managers are allowed, and IDs must match exactly.
            IEnumerable<string> allowedIDs = new[] { X3StorageIDs.LocalStorageManagerID, "{2915D894-A7B9-4DC5-A9BB-7379BE9588FA}" };
            return allowedIDs.Contains(storageTypeInfo.UniqueID);
        }

        /// <summary>
        /// File name pattern to use for filtering dialogs when opening and saving single file zip projects
        /// </summary>
        public override string SingleFileZipProjectFileNamePattern
        {
            get { return StringUtilities.MakeFileNameFilter("EV3 Project", ".ev3"); }
        }
        #endregion

        /// <summary>
        /// Overridden to always save all document on close without prompting
        /// </summary>
        public override bool SaveAllDocumentsOnCloseWithoutPrompt { get { return true; } }

        /// <summary>
        /// Overridden to disable iBuilder saving idiosyncrasies/full project storyboards
        /// </summary>
        public override bool WebUIBuilderSavingIdiosyncrasiesEnabled
        {
            get { return false; }
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// Raised when a property value changes
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps a handler removed after the null check from
            // causing a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Command Handling
        /// <summary>
        /// Overridden to always allow a double click on a document tab
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public override void PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            base.PreviewCanExecute(sender, e);
            // Runs after base and only turns a refused tab double-click into an allowed one; every
            // other command keeps the base result.
            if (!e.CanExecute && e.Command is RoutedCommand && ReferenceEquals(e.Command, DocumentCommands.DocumentTabDoubleClick))
            {
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Overridden to start editing the document name on a double click on a document tab
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public override void PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            base.PreviewExecuted(sender, e);
            // Acts only when base has not already handled the command.
            if (!e.Handled)
            {
                e.Handled = e.Command is RoutedCommand && ReferenceEquals(e.Command, DocumentCommands.DocumentTabDoubleClick);
                if (e.Handled)
                {
                    // The command parameter must be the tab as a FrameworkElement with an adorner
                    // layer above it; the name editor is placed in that layer.
                    AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(e.Parameter as UIElement);
                    adornerLayer.Add(new DocumentNameEditorAdorner(e.Parameter as FrameworkElement, false, adornerLayer));
                }
            }
        }
        #endregion
    }

   
}
