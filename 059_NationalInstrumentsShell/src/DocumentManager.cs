/*
 * Keeps one open project and the list of open documents for the shell, and handles the shell's
 * project and document commands through a set of command bindings. Composition fills the imported
 * type lists and then calls OnImportsSatisfied, which sorts document types, filters and sorts
 * storage types, builds a ribbon command for each, and creates a default project if there is none.
 * BindDocument matches an envoy's model definition type against the imported document types,
 * creates a document, and adds it to OpenDocuments. Save, close and delete run as asynchronous
 * chains in which each completion callback re-enters a step method to handle the next item. Naming
 * dialogs run inside project transactions that are committed or cancelled according to how the
 * dialog ends, and zip import and export go through a ZipStorageManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using ICSharpCode.SharpZipLib.Zip;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.X3.Shared;
namespace NationalInstruments.Shell
{
    /// <summary>
    /// Composition creates this class for IDocumentManager, sets its [Import] and [ImportMany]
    /// properties after construction, and then calls OnImportsSatisfied. Because of that order, the
    /// constructor uses none of the imported members, and every type list and ribbon command is
    /// built later.
    /// </summary>
    [Export(typeof(IDocumentManager))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public sealed class DocumentManager : IDocumentManager, IPartImportsSatisfiedNotification, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// A ribbon command that remembers which document type it creates. OnNewDocument reads
        /// DocumentTypeInfo from the executed command to choose the type to create, and
        /// GetCreateNewCommand finds a command by comparing this reference with a type's metadata.
        /// </summary>
        internal class CreateNewRibbonCommand : RibbonCommand
        {
            internal CreateNewRibbonCommand(string label, Type ownerType)
                : base(label, ownerType)
            {
            }

            /// <summary>
            /// BuildCreateNewCommands sets this to the metadata object of the imported Lazy entry.
            /// That is the same object GetDocumentTypeInfo returns, so the reference comparison in
            /// GetCreateNewCommand works.
            /// </summary>
            internal IDocumentTypeInfo DocumentTypeInfo { get; set; }
        }

        /// <summary>
        /// One command is made for each filtered storage type. OnOpenProject opens a project with a
        /// prompt using the command's StorageType, and the explicit
        /// IDocumentManager.OpenProjectCommands property exposes these commands as RoutedCommands.
        /// </summary>
        internal class OpenProjectCommand : RibbonCommand
        {
            internal OpenProjectCommand(string label, Type ownerType)
                : base(label, ownerType)
            {
            }

            /// <summary>
            /// The storage type instance taken from Lazy.Value. Calling CreateStorageManager on it
            /// gives a fresh manager for each open.
            /// </summary>
            internal IStorageType StorageType { get; set; }

            /// <summary>
            /// The metadata of the same imported entry. It supplies the label name and the image
            /// names used for the command's icons.
            /// </summary>
            internal IStorageTypeInfo StorageTypeInfo { get; set; }
        }

        /// <summary>
        /// PromptComplete records the storage name it receives in StorageName, replacing any
        /// earlier value.
        /// </summary>
        internal class PromptCompleteHandler 
        {
            internal string StorageName
            {
                get;
                set;
            }

            internal void PromptComplete(string storageName)
            {
                this.StorageName = storageName;
            }
        }

        /// <summary>
        /// Holds every shell command binding this manager handles. The constructor and PlatformInit
        /// fill it with the fixed bindings, and BuildCreateNewCommands and BuildOpenProjectCommands
        /// add one binding for each command they build. ConnectCommands and DisconnectCommands pass
        /// this same collection to a UI element.
        /// </summary>
        private CommandBindingCollection _commands;
        /// <summary>
        /// Holds the metadata of each document type for which BindDocument has created a document.
        /// CreateNewProject clears it before it makes a project. Because it is a HashSet, each type
        /// appears at most once.
        /// </summary>
        private HashSet<IDocumentTypeInfo> _didProjectInitilization;
        /// <summary>
        /// The backing field for Project. The Project setter disposes the old value before it
        /// stores a new one, so a caller still holding the previous project gets a disposed object.
        /// </summary>
        private Project _project;
        /// <summary>
        /// The SourceFile whose MainDefinition is the current Project. It is written only through
        /// ActiveProjectFile, which keeps the file and Project in step.
        /// </summary>
        private SourceFile _projectSourceFile;

        /// <summary>
        /// Creates the empty collections and the bindings that do not depend on imports. The
        /// imported properties are still unset at this point.
        /// </summary>
        public DocumentManager()
        {
            this._didProjectInitilization = new HashSet<IDocumentTypeInfo>();

            this.OpenDocuments = new ObservableCollection<Document>();
            this.OrderedDocumentTypes = new ObservableCollection<Lazy<IDocumentType, IDocumentTypeInfo>>();
            this.FilteredStorageTypes = new ObservableCollection<Lazy<IStorageType, IStorageTypeInfo>>();
            this.CreateNewCommands = new ObservableCollection<CreateNewRibbonCommand>();
            this.OpenProjectCommands = new ObservableCollection<OpenProjectCommand>();

            // Each binding maps a ShellCommands routed command to its handler. Only SaveAll has a
            // CanExecute handler, CanSaveAll, which disables it while any open persistable
            // document cannot write to storage.
            this._commands = new CommandBindingCollection();
            this._commands.Add(new CommandBinding(ShellCommands.OpenProject, this.OnOpenProject));
            this._commands.Add(new CommandBinding(ShellCommands.CloseProject, this.OnCloseProject));
            this._commands.Add(new CommandBinding(ShellCommands.NewProject, this.OnNewProject));
            this._commands.Add(new CommandBinding(ShellCommands.SaveProject, this.OnSaveProject));
            this._commands.Add(new CommandBinding(ShellCommands.SaveProjectAs, this.OnSaveProjectAs));
            this._commands.Add(new CommandBinding(ShellCommands.SaveAll, this.OnSaveAll, this.CanSaveAll));
            this._commands.Add(new CommandBinding(ShellCommands.NewDocument, this.OnNew));

            // Adds the import, export and manage-project bindings to the same _commands collection
            // and hooks the main window's Closing event.
            this.PlatformInit();
        }

        /// <summary>
        /// Gets or sets the 'document editor'. Used by various subsystems to get a single editor to work with
        /// </summary>
        public StudioWindow ActiveAde { get; set; }

        /// <summary>
        /// Gets or sets the IDocumentTypes (and their associated metadata) available to the DocumentManager)
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [ImportMany]
        public IEnumerable<Lazy<IDocumentType, IDocumentTypeInfo>> DocumentTypes { get; set; }


        /// <summary>
        /// The WebUI feature set defines the set of features that are available for this ADE, such as document types and menu items.
        /// </summary>
        [Import(AllowDefault = true)]
        public IApplicationFeatureSet FeatureSet { get; set; }

        /// <summary>
        /// Gets or sets the filtered IStorageTypes (and their associated metadata) available to the DocumentManager)
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public ObservableCollection<Lazy<IStorageType, IStorageTypeInfo>> FilteredStorageTypes { get; internal set; }

        /// <summary>
        /// This provides access to the interface IHost, if you have a dependency property
        /// including this interface you should not use the [Import] MEF attribute or you
        /// will override the higher precedence import by the ADE
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets the providers that describe how to provide UI for a given model. This is
        /// a model MEF import
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [ImportMany]
        public IEnumerable<Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo>> PresentationProviders { get; set; }

        /// <summary>
        /// Gets or sets the IStorageTypes (and their associated metadata) available to the DocumentManager)
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [ImportMany]
        public IEnumerable<Lazy<IStorageType, IStorageTypeInfo>> StorageTypes { get; set; }

        /// <summary>
        /// Gets or sets the UI element that hosts the user interface. 
        /// </summary>
        [Import]
        public IUserInterface UserInterface { get; set; }

        /// <summary>
        /// Holds one command per user-creatable document type, in RelativeImportance order.
        /// BuildCreateNewCommands clears and refills it.
        /// </summary>
        internal ObservableCollection<CreateNewRibbonCommand> CreateNewCommands { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the underlying controls should allow the
        /// project tab and related features. This should always be true in the RalneLorUIBuilder but 
        /// could be false in certain hosting scenarios.
        /// </summary>
        internal bool EnableProjectSupport
        {
            // FeatureSet is imported with AllowDefault, so it can be null. When it is null,
            // project support is on; otherwise ShowProjectRibbonTab decides.
            get { return (FeatureSet == null) || FeatureSet.ShowProjectRibbonTab; }
        }

        /// <summary>
        /// Holds one command per entry of FilteredStorageTypes, in the same ascending Weight order.
        /// </summary>
        internal ObservableCollection<OpenProjectCommand> OpenProjectCommands { get; private set; }

        /// <summary>
        /// Holds the DocumentTypes entries sorted ascending by RelativeImportance. The first entry
        /// is the type CreateNewDocument uses when it gets an empty name, and this order is also
        /// the order of the parts of OpenDocumentFilter.
        /// </summary>
        internal ObservableCollection<Lazy<IDocumentType, IDocumentTypeInfo>> OrderedDocumentTypes { get; private set; }

        /// <summary>
        /// Gets or sets the project open for this ADE's document manager
        /// </summary>
        internal Project Project
        {
            get
            {
                return this._project;
            }

            set
            {
                // The outgoing project is disposed before it is replaced, so assigning a new
                // project also releases the old one. Assigning the same instance again would
                // dispose the instance being stored.
                if (this._project != null)
                {
                    this._project.Dispose();
                }

                this._project = value;
                // ActiveProject only returns Project, so listeners bound to either name are told
                // about the change.
                this.NotifyPropertyChanged("Project");
                this.NotifyPropertyChanged("ActiveProject");
            }
        }

        /// <summary>
        /// The value must be non-null and its MainDefinition must be a Project, because the setter
        /// dereferences it and casts it. Only the setter is internal; other code reads the file
        /// through the getter.
        /// </summary>
        public SourceFile ActiveProjectFile
        {
            get
            {
                return this._projectSourceFile;
            }

            internal set
            {
                this._projectSourceFile = value;
                // Assigning through the Project setter disposes the previously open project and
                // raises both change notifications.
                this.Project = (Project)this._projectSourceFile.MainDefinition;
            }
        }

        /// <summary>
        /// Documents created by BindDocument, in the order they were added. CloseDocument removes
        /// entries, and GetAlreadyBoundDocument searches the list by envoy reference.
        /// </summary>
        public ObservableCollection<Document> OpenDocuments { get; internal set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Disposes only the current project. Open documents and command bindings are left as they
        /// are.
        /// </summary>
        public void Dispose()
        {
            if (this.Project != null)
            {
                this.Project.Dispose();
            }
        }

        /// <summary>
        /// Composition calls this once the imports are set. Each list is filled before the Build
        /// call that reads it: create-new commands come from OrderedDocumentTypes and open-project
        /// commands come from FilteredStorageTypes. A default project is created only when none
        /// exists, and the StudioWindow resources are loaded last.
        /// </summary>
        public void OnImportsSatisfied()
        {
            this.OrderedDocumentTypes.Clear();
            var sortedDocumentTypes = new List<Lazy<IDocumentType, IDocumentTypeInfo>>();
            foreach (var documentType in this.DocumentTypes)
            {
                sortedDocumentTypes.Add(documentType);
            }

            // Sorts ascending, so a type with RelativeImportance 1 comes before one with 5.
            // List.Sort is not stable, so types with equal importance may come out in any order.
            sortedDocumentTypes.Sort((x, y) => x.Metadata.RelativeImportance.CompareTo(y.Metadata.RelativeImportance));
            foreach (var documentType in sortedDocumentTypes)
            {
                this.OrderedDocumentTypes.Add(documentType);
            }

            this.BuildCreateNewCommands();

            this.FilteredStorageTypes.Clear();
            var allowedStorageTypes = new List<Lazy<IStorageType, IStorageTypeInfo>>();
            foreach (var storageType in this.StorageTypes)
            {
                // Without a feature set every imported storage type is kept. With one,
                // AllowStorageManager decides for each type from its metadata.
                if (this.FeatureSet == null || this.FeatureSet.AllowStorageManager(storageType.Metadata))
                {
                    allowedStorageTypes.Add(storageType);
                }
            }

            // Sorts ascending by Weight. FilteredStorageTypes.First(), the fallback whenever no
            // storage type is given, is therefore the allowed type with the lowest weight.
            allowedStorageTypes.Sort((x, y) => x.Metadata.Weight.CompareTo(y.Metadata.Weight));
            foreach (var storageType in allowedStorageTypes)
            {
                this.FilteredStorageTypes.Add(storageType);
            }

            this.BuildOpenProjectCommands();
            // The default project uses the first filtered storage type. It is what makes Project
            // non-null for methods called before the user opens or creates a project.
            if (this.Project == null)
            {
                this.InitializeDefaultProject();
            }

            this.LoadApplicationResources();
        }

        /// <summary>
        /// With prompt set, fileName is not used. A multi-select open dialog offers every document
        /// type that has a file extension, and the chosen files go to MultiOpenAndEditComplete.
        /// Without prompt, fileName is read through the project's storage manager, added to the
        /// project and opened in an editor.
        /// </summary>
        public void OpenAndEditDocument(string fileName, bool prompt, IStorageType storageType)
        {
            if (prompt)
            {
                IStorageManager storageManager = null;
                // Chooses the manager that shows the dialog: a new manager of the given storage
                // type, else the project's manager, else a new manager of the first imported
                // storage type. That last fallback takes the unfiltered StorageTypes, not
                // FilteredStorageTypes.
                if (storageType != null)
                {
                    storageManager = storageType.CreateStorageManager();
                }
                else
                {
                    storageManager = this.Project.StorageManager;
                }

                if (storageManager == null)
                {
                    // Throws an InvalidOperationException that states the cause, rather than
                    // letting First() fail on an empty sequence.
                    if (this.StorageTypes.Count() == 0)
                    {
                        throw new InvalidOperationException("No project storage types available");
                    }

                    storageManager = this.StorageTypes.First().Value.CreateStorageManager();
                }

                // TargetStorageManager is the project's manager even when a different manager
                // shows the dialog. OpenStream asks for the chosen files to be opened for reading,
                // and MultiSelect allows several files to be chosen.
                var options = new PromptForStorageNameOptions(null)
                {
                    Title = Resources.DocumentManager.OpenPrompt,
                    Pattern = this.OpenDocumentFilter,
                    OpenStream = true,
                    MultiSelect = true,
                    PromptForOpen = true,
                    AllowImport = true,
                    TargetStorageManager = this.Project.StorageManager
                };

                // The callback passes the chosen file list on. MultiOpenAndEditComplete does
                // nothing when the list is null.
                storageManager.PromptForStorageName(
                    options,
                    this.Host.Dispatcher,
                    (fileInfo, errorInfo) => this.MultiOpenAndEditComplete(fileInfo, errorInfo));
                return;
            }

            // The stream from OpenReadStream and the display name from GetFileName are wrapped in
            // a FileStreamInfo, and the file is opened in an editor because editDocument is true.
            // The storage name stays the fileName argument itself.
            this.Project.StorageManager.OpenReadStream(
                fileName,
                this.Host.Dispatcher,
                (s, e) => this.OpenAndEditComplete(new FileStreamInfo(fileName, this.Project.StorageManager.GetFileName(fileName), s), e, true));
        }

        /// <summary>
        /// Any one of three cases means a name must be chosen first: storagePath is empty (which
        /// clears the current path), the project has no storage path while project support is on,
        /// or the document has no storage path. When none applies, the document is written to its
        /// current location. A non-empty storagePath is only tested here and is never used as a
        /// destination.
        /// </summary>
        public void SaveDocument(IReferencedFileProjectItem document, string storagePath, SaveComplete saveComplete)
        {
            // null means keep the current path, and string.Empty means clear it and ask for a new
            // one. For example, storagePath "" sets clearStoragePath to true, while null leaves it
            // false.
            bool clearStoragePath = storagePath != null && storagePath.Length == 0;
            bool projectUnsaved = false;
            // This is the same test as EnableProjectSupport. Without project support, an unsaved
            // project does not force the naming path.
            if (this.FeatureSet == null || this.FeatureSet.ShowProjectRibbonTab)
            {
                projectUnsaved = string.IsNullOrEmpty(this.ActiveProject.StoragePath);
            }

            if (clearStoragePath || projectUnsaved || string.IsNullOrEmpty(document.StoragePath))
            {
                // The transaction wraps clearing the path and choosing the name, so a cancelled
                // dialog rolls both back. Each branch below commits or cancels it and disposes it,
                // either in the dialog callback or in MultipleSaveAsComplete.
                IActiveTransaction projectTransaction = this.ActiveProject.TransactionManager.BeginTransaction("Save Document");
                if (clearStoragePath)
                {
                    document.StoragePath = string.Empty;
                }

                // Single-document editors get a plain save dialog filtered to this document's type
                // instead of the multiple-save dialog.
                if (this.FeatureSet != null && this.FeatureSet.SingleDocumentEditor)
                {
                    var options = new PromptForStorageNameOptions(((Envoy)document).Definition);
                    options.TargetStorageManager = this.Project.StorageManager;
                    options.PromptForOpen = false;
                    options.OpenStream = false;
                    // The filter is built from the document type that matches the envoy's
                    // DocumentTypeIdentifier. Any overriding type is not considered here.
                    options.Pattern = GetDocumentFilenameFilter(this.GetDocumentTypeInfo(((Envoy)document).DocumentTypeIdentifier));

                    this.Project.StorageManager.PromptForStorageName(
                        options,
                        this.Host.Dispatcher,
                        (infoList, e) =>
                        {
                            bool nameChosen = false;
                            // Only the first chosen name is used. A null or empty list, or a null
                            // first entry, counts as cancel and rolls the transaction back.
                            if (infoList != null && infoList.FirstOrDefault() != null)
                            {
                                document.StoragePath = infoList.First().StorageName;
                                nameChosen = true;
                                // The transaction is committed before the write starts, so the new
                                // StoragePath is recorded in the project before the document is
                                // written.
                                projectTransaction.Commit();
                                projectTransaction.Dispose();
                            }
                            else
                            {
                                projectTransaction.Cancel();
                                projectTransaction.Dispose();
                            }

                            if (nameChosen)
                            {
                                // A bound document that implements IPersistableDocument writes
                                // itself; otherwise the project item writes. In both cases
                                // saveComplete is passed on unchanged.
                                IPersistableDocument persistableDocument = this.GetAlreadyBoundDocument((Envoy)document) as IPersistableDocument;
                                if (persistableDocument != null)
                                {
                                    persistableDocument.WriteToStorage(this.Host.Dispatcher, saveComplete);
                                    return;
                                }

                                document.WriteToStorage(this.Host.Dispatcher, saveComplete);
                                return;
                            }

                            // A cancelled naming reports failure with no exception.
                            if (saveComplete != null)
                            {
                                saveComplete(false, null);
                            }
                        });
                    return;
                }

                // In the multi-document path, the dialog lists this document only when it needs a
                // name. When only projectUnsaved triggered this branch, the list is empty and the
                // dialog is shown for the project alone.
                MultipleSaveAsDialog dialog = this.Host.CreateInstance<MultipleSaveAsDialog>();
                var documentsToSave = new List<IReferencedFileProjectItem>();
                if (clearStoragePath || string.IsNullOrEmpty(document.StoragePath))
                {
                    documentsToSave.Add(document);
                }

                dialog.Initialize(this.Project, documentsToSave);
                // After the dialog closes, MultipleSaveAsComplete commits or cancels the
                // transaction and then starts the write.
                dialog.ShowModal(
                    this.ActiveAde,
                    (baseWindow, data) => this.MultipleSaveAsComplete(document, saveComplete, projectTransaction, dialog),
                    null);
                return;
            }

            // No naming is needed, so the document is written to its current location.
            this.SaveDocumentToCurrentLocation(document, saveComplete);
        }

        /// <summary>
        /// Once the project and its persistent items have been renamed, opens a storage batch and
        /// walks every referenced item depth first with forceSave true, so clean items are written
        /// to the new location too. OnSaveNext saves the project and ends the batch when the walk
        /// finishes.
        /// </summary>
        public void SaveProjectAndChildrenAs(Action<bool> saveComplete)
        {
            this.SaveProjectAndChildrenAsCore(
                success =>
                {
                    if (success)
                    {
                        // This BeginBatchSave is paired with the EndBatchSave in OnSaveNext, which
                        // runs after the last item and the project have been saved.
                        this.ActiveProject.StorageManager.BeginBatchSave();
                        IEnumerator<IReferencedFileProjectItem> documentEnum = this.ActiveProject.GetDescendantsDepthFirst(null).OfType<IReferencedFileProjectItem>().GetEnumerator();
                        this.OnSaveNext(documentEnum, true, true, null, saveComplete);
                        return;
                    }

                    if (saveComplete != null)
                    {
                        saveComplete(false);
                    }
                });
        }

        /// <summary>
        /// Runs the naming dialog inside a transaction. On success it commits and calls
        /// SaveProject, which now finds a storage path. On failure or cancel the transaction is
        /// rolled back and saveComplete gets false with no exception.
        /// </summary>
        public void SaveUnsavedProjectAs(SaveComplete saveComplete)
        {
            IActiveTransaction projectTransaction = this.ActiveProject.TransactionManager.BeginTransaction("Save Project As");
            Action<bool> namingComplete =
                success =>
                {
                    if (success)
                    {
                        projectTransaction.Commit();
                        // The commit comes before SaveProject so that SaveProject sees the chosen
                        // path. Without a path, SaveProject would call back into
                        // SaveUnsavedProjectAs.
                        this.SaveProject(saveComplete);
                    }
                    else
                    {
                        projectTransaction.Cancel();
                        if (saveComplete != null)
                        {
                            saveComplete(false, null);
                        }
                    }

                    // Disposed after either branch, once the outcome of the dialog is known.
                    projectTransaction.Dispose();
                };

            // A false result means no dialog could name the project, so the callback is not called
            // and the project stays unsaved.
            if (!this.SaveUnnamed(namingComplete))
            {
                namingComplete(false);
            }
        }

        /// <summary>
        /// An envoy with no parent is first added under the project's default target, in its own
        /// committed transaction, so every open document sits somewhere in the project tree. The
        /// document is then appended to OpenDocuments.
        /// </summary>
        internal void AddDocument(Document item)
        {
            if (item.Envoy.Parent == null)
            {
                // The transaction has an empty description. The cast exposes Add on the default
                // target's Children collection.
                using (IActiveTransaction transaction = this.Project.TransactionManager.BeginTransaction(string.Empty))
                {
                    ((ICollection<Element>)this.Project.DefaultTarget.Children).Add(item.Envoy);
                    transaction.Commit();
                }
            }

            this.OpenDocuments.Add(item);
        }

        /// <summary>
        /// Marks the project closed, closes every document, and keeps the same project object in
        /// place. IsClosed goes back to false if any close failed or if the project has no unsaved
        /// transactions. It stays true only when every document closed and the project is still
        /// dirty.
        /// </summary>
        internal void CloseProjectWithoutNew(bool promptToSave, Action<bool> closeComplete)
        {
            this.Project.IsClosed = true;
            this.CloseAll(
                promptToSave,
                success =>
                {
                    // Example: success true with IsDirty false resets IsClosed to false, and
                    // success false resets it whatever IsDirty is. Only success true together with
                    // IsDirty true leaves the project marked closed.
                    if (!success || !this.Project.TransactionManager.IsDirty)
                    {
                        this.Project.IsClosed = false;
                    }

                    if (closeComplete != null)
                    {
                        closeComplete(success);
                    }
                });
        }

        internal void ConnectCommands(UIElement root)
        {
            // Connect and Disconnect receive the same _commands collection and the same null third
            // argument, so a disconnect undoes the matching connect.
            NationalInstruments.ShellControls.CommandHelpers.ConnectToUIElement(root, this._commands, null);
        }

        internal void DisconnectCommands(UIElement root)
        {
            NationalInstruments.ShellControls.CommandHelpers.DisconnectFromUIElement(root, this._commands, null);
        }

        /// <summary>
        /// Returns true only when it has shown the multiple-save dialog, in which case saveComplete
        /// is called from the dialog's callback. A false result means nothing was shown and
        /// saveComplete is never called. The dialog needs an active ADE, and either a persistent
        /// item with no storage path or, when project support is on, a project with no storage
        /// path.
        /// </summary>
        internal bool SaveUnnamed(Action<bool> saveComplete)
        {
            if (this.ActiveAde != null)
            {
                var unnamedItems = new List<IReferencedFileProjectItem>();
                foreach (IReferencedFileProjectItem item in this.ActiveProject.GetDescendantsDepthFirst(null).OfType<IReferencedFileProjectItem>())
                {
                    // Non-persistent items never need a storage name, so they are left out of the
                    // list.
                    if (item.Persistent && string.IsNullOrEmpty(item.StoragePath))
                    {
                        unnamedItems.Add(item);
                    }
                }

                // Example: with no unnamed items but an unsaved project and project support on,
                // the dialog still appears, with an empty item list.
                if (unnamedItems.Count > 0 || (this.EnableProjectSupport && string.IsNullOrEmpty(this.ActiveProject.StoragePath)))
                {
                    IActiveTransaction projectTransaction = this.ActiveProject.TransactionManager.BeginTransaction("Save Unnamed");
                    MultipleSaveAsDialog dialog = this.Host.CreateInstance<MultipleSaveAsDialog>();
                    dialog.Initialize(this.Project, unnamedItems);
                    dialog.ShowModal(
                        this.ActiveAde,
                        (baseWindow, data) =>
                        {
                            // Cancel rolls back any names the dialog set. saveComplete receives
                            // the opposite of Canceled, so it gets true only when the dialog was
                            // accepted.
                            if (dialog.Canceled)
                            {
                                projectTransaction.Cancel();
                            }
                            else
                            {
                                projectTransaction.Commit();
                            }

                            projectTransaction.Dispose();
                            if (saveComplete != null)
                            {
                                saveComplete(!dialog.Canceled);
                            }
                        },
                        null);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shows an open dialog for a project file, using a new manager of the given storage type.
        /// The file filter depends on which project save formats the feature set allows for that
        /// storage type.
        /// </summary>
        internal void OpenProjectWithPrompt(IStorageType storageType)
        {
            IStorageManager storageManager = storageType.CreateStorageManager();
            var options = new PromptForStorageNameOptions(null)
            {
                OpenStream = true,
                ForProject = true,
                Title = Resources.DocumentManager.ProjectOpenPrompt
            };

            ProjectSaveFormat saveFormats = ProjectSaveFormat.Any;
            // Finds the imported entry whose instance is the new manager's StorageType, to get
            // that entry's metadata. If there is no match or no feature set, saveFormats stays
            // Any.
            var storageTypeEntry = this.StorageTypes.Where(pair => pair.Value == storageManager.StorageType).FirstOrDefault();
            if (storageTypeEntry != null && this.FeatureSet != null)
            {
                saveFormats = this.FeatureSet.GetProjectSaveFormats(storageTypeEntry.Metadata);
            }

            // Any joins the two patterns with '|', giving the dialog both the folder-project and
            // single-zip entries. IndividualFiles and Zip each give one entry. A value the switch
            // does not list leaves Pattern at its default.
            switch (saveFormats)
            {
                case ProjectSaveFormat.Any:
                    options.Pattern = Project.GetFileNamePattern(this.Host) + "|" + Project.GetSingleFileZipFileNamePattern(this.Host);
                    break;
                case ProjectSaveFormat.IndividualFiles:
                    options.Pattern = Project.GetFileNamePattern(this.Host);
                    break;
                case ProjectSaveFormat.Zip:
                    options.Pattern = Project.GetSingleFileZipFileNamePattern(this.Host);
                    break;
            }

            // prompt is true, so closing the current project asks about unsaved changes. No
            // completion callback is passed on.
            storageManager.PromptForStorageName(
                options,
                this.Host.Dispatcher,
                (info, exception) => this.OnOpenProjectPromptComplete(true, storageManager, info, exception, null));
        }

        /// <summary>
        /// Writes every child of every TargetEnvoy directly under the project, with no dispatcher
        /// and no completion callback. The typed foreach casts each target child, so each child
        /// must be a SourceFileReference.
        /// </summary>
        internal void SaveItemsInProject()
        {
            foreach (TargetEnvoy target in this.Project.Children.OfType<TargetEnvoy>())
            {
                foreach (SourceFileReference sourceFileReference in target.Children)
                {
                    sourceFileReference.WriteToStorage(null, null);
                }
            }
        }

        #region OpenProject

        /// <summary>
        /// A null storage type falls back to the lowest-weight filtered type, and an empty filtered
        /// list throws. A fresh manager of the chosen type then does the open.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        public void OpenProject(bool promptToCloseExisting, IStorageType storageType, string projectFileName, Action<bool, Exception> openComplete)
        {
            if (storageType == null)
            {
                if (this.FilteredStorageTypes.Count() == 0)
                {
                    throw new InvalidOperationException(Resources.DocumentManager.Error_NoProjectStorageTypes);
                }

                storageType = this.FilteredStorageTypes.First().Value;
            }

            IStorageManager storageManager = storageType.CreateStorageManager();
            this.OpenProject(promptToCloseExisting, storageManager, projectFileName, openComplete);
        }

        /// <summary>
        /// Reads the named file and treats it as if it had been chosen in an open dialog, wrapping
        /// it in a one-element array for OnOpenProjectPromptComplete. promptToCloseExisting decides
        /// whether closing the old project asks about saving.
        /// </summary>
        public void OpenProject(bool promptToCloseExisting, IStorageManager storageManager, string projectFileName, Action<bool, Exception> openComplete)
        {
            storageManager.OpenReadStream(
                projectFileName,
                this.Host.Dispatcher,
                delegate(Stream s, Exception e)
                {
                    // The storage name is projectFileName as given, and the display name comes
                    // from the manager's GetFileName. A read error e is handed on with the stream.
                    FileStreamInfo fileStreamInfo = new FileStreamInfo(projectFileName, storageManager.GetFileName(projectFileName), s);

                    FileStreamInfo[] fileStreams = new FileStreamInfo[] { fileStreamInfo };
                    this.OnOpenProjectPromptComplete(promptToCloseExisting, storageManager, fileStreams, e, openComplete);
                });
        }

        #endregion OpenProject

        #region CloseProject methods

        /// <summary>
        /// After a successful close, a new default project replaces the old one, so Project stays
        /// non-null. A failed close leaves the old project open, and closeComplete still gets the
        /// result.
        /// </summary>
        public void CloseProject(bool promptToSave, Action<bool> closeComplete)
        {
            this.CloseProjectWithoutNew(
                promptToSave,
                delegate(bool success)
                {
                    if (success)
                    {
                        this.InitializeDefaultProject();
                    }

                    if (closeComplete != null)
                    {
                        closeComplete(success);
                    }
                });
        }

        /// <summary>
        /// This is the command handler, so the user is always asked about unsaved changes.
        /// </summary>
        private void OnCloseProject(object sender, ExecutedRoutedEventArgs e)
        {
            this.CloseProject(true, null);
        }

        #endregion CloseProject methods

        #region NewProject methods

        /// <summary>
        /// Uses the same close sequence and then creates a project with the given storage type, or
        /// the default type when it is null. If the close fails, no project is created and
        /// createComplete gets false.
        /// </summary>
        public void NewProject(bool promptToCloseExisting, IStorageType storageType, Action<bool> createComplete)
        {
            this.CloseProjectWithoutNew(
                promptToCloseExisting,
                delegate(bool success)
                    {
                        if (success)
                        {
                            this.CreateNewProject(storageType);
                        }

                        if (createComplete != null)
                        {
                            createComplete(success);
                        }
                    });
        }

        /// <summary>
        /// A null storage type falls back to the lowest-weight filtered type. Assigning
        /// ActiveProjectFile disposes the previous project through the Project setter.
        /// </summary>
        private void CreateNewProject(IStorageType storageType)
        {
            if (storageType == null)
            {
                if (this.FilteredStorageTypes.Count() == 0)
                {
                    throw new InvalidOperationException("Cannot create project: no project storage types available");
                }

                storageType = this.FilteredStorageTypes.First().Value;
            }

            // clear out this._didProjectInitilization before making the new project
            this._didProjectInitilization.Clear();

            // Project.CreateNewProject returns a SourceFile, and its MainDefinition becomes the
            // current Project.
            SourceFile newProject = Project.CreateNewProject(this.Host, storageType);
            this.ActiveProjectFile = newProject;
        }

        #endregion NewProject methods

        /// <summary>
        /// Loads a project from a zip stream synchronously. Exactly one entry must end in the
        /// project file extension; that entry becomes the active project. The other entries are
        /// matched to the project's references by file name and loaded. Returns false for a stream
        /// that is not a zip, for zero or several project entries, or for an item that fails to
        /// load. If reading the project entry reports an error, the result also stays false.
        /// </summary>
        public bool ImportProjectFromZip(Stream zipStream)
        {
            ZipStorageManager zipStorageManager = this.Host.CreateInstance<ZipStorageManager>();
            // valueToReturn is read right after OpenReadStreamSynchronously returns, so this
            // method depends on the callback having run by then.
            zipStorageManager.SynchronousIO = true;

            try
            {
                // The catch below treats an ArgumentException from SetZipStorage as an invalid
                // zip. It shows a message and returns false.
                zipStorageManager.SetZipStorage(zipStream);
            }
            catch (ArgumentException)
            {
                // An invalid file was chosen. Display an error and do nothing.
                NIMessageBox.Show("Invalid ZIP file or file is not a ZIP.", "Import project failed", MessageBoxButton.OK);
                return false;
            }

            // Holds every entry name in the zip. The project entry is removed from it below.
            var projectItems = zipStorageManager.Filenames;

            IEnumerable<string> projectFiles = this.GetProjectFileNames(zipStorageManager);
            // Exactly one project entry is accepted. Two project entries give the 'invalid project
            // zip' message, and none gives the 'cannot load' message; both cases dispose the
            // manager and return false.
            if (projectFiles.Count() != 1)
            {
                this.ShowLoadProjectFromZipError(projectFiles);
                zipStorageManager.Dispose();
                return false;
            }

            // Leaves only the document entries, which are matched against the loaded project's
            // references in ImportProjectItems.
            projectItems = projectItems.Except(projectFiles);

            bool valueToReturn = false;
            zipStorageManager.OpenReadStreamSynchronously(
                projectFiles.First(),
                delegate(Stream s, Exception e)
                    {
                        if (e == null)
                        {
                            var projectFile = this.Host.CreateInstance<SourceFile>();
                            // The using block disposes the entry stream once Load has read it.
                            using (s)
                            {
                                projectFile.Load(s, new ModelParserOptions());
                            }

                            // Makes the loaded file the active project, which disposes the
                            // previous Project, before any items are imported into the new one.
                            this.ActiveProjectFile = projectFile;
                            valueToReturn = this.ImportProjectItems(zipStorageManager, this.Project, projectItems);
                        }
                    });

            return valueToReturn;
        }

        /// <summary>
        /// The project supplies the document for a SourceFile. This overload does not look at
        /// OpenDocuments.
        /// </summary>
        public Document BindDocument(SourceFile sourceFile)
        {
            return this.ActiveProject.GetDocument(sourceFile);
        }

        /// <summary>
        /// Returns the envoy's open document if one exists. Otherwise it takes the first imported
        /// type whose ModelDefinitionType equals the envoy's non-empty overriding type, or else its
        /// DocumentTypeIdentifier, creates and initializes a document, loads that type's
        /// presentation resources, and adds the document through AddDocument. Throws
        /// ArgumentException for a null envoy or an unloaded referenced file, and
        /// InvalidOperationException when no type matches.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
        [TodoAttribute("devlead", "Do these argument exceptions need localization? They look very rough.")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "DocumentType", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "IDocumentType", Justification = "TODO")]
        public Document BindDocument(Envoy envoy)
        {
            if (envoy == null)
            {
                throw new ArgumentException("envoy must not be null", "envoy");
            }

            var referencedItem = envoy as IReferencedFileProjectItem;
            // Envoys that are not referenced-file items skip this check.
            if (referencedItem != null && !referencedItem.ReferencedFileLoaded)
            {
                throw new ArgumentException("Envoy's Referenced File must not be null and must be loaded", "envoy");
            }

            Document existingDocument = this.GetAlreadyBoundDocument(envoy);
            if (existingDocument != null)
            {
                return existingDocument;
            }

            Document newDocument = null;
            // Example: identifier "A" with override "B" searches for type "B", and an empty
            // override keeps "A". Unlike GetDocumentTypeInfo(Envoy), an override that matches
            // nothing does not fall back to the identifier.
            string modelDefinitionType = envoy.DocumentTypeIdentifier;
            if (!string.IsNullOrEmpty(envoy.OverridingModelDefinitionType))
            {
                modelDefinitionType = envoy.OverridingModelDefinitionType;
            }

            foreach (var documentType in this.DocumentTypes)
            {
                // The static string.Equals is ordinal and case-sensitive. DocumentTypes is
                // searched in import order, not in OrderedDocumentTypes order.
                if (string.Equals(documentType.Metadata.ModelDefinitionType, modelDefinitionType))
                {
                    newDocument = documentType.Value.CreateDocument();
                    newDocument.InitializeToEnvoy(envoy);
                    if (!this._didProjectInitilization.Contains(documentType.Metadata))
                    {
                        this._didProjectInitilization.Add(documentType.Metadata);
                    }

                    // Adds the presentation providers registered for this type to the application
                    // resources. It runs for every new document of the type. The break stops at
                    // the first matching type.
                    this.LoadDocumentResources(documentType.Metadata.ModelDefinitionType);
                    break;
                }
            }

            if (newDocument != null)
            {
                this.AddDocument(newDocument);
                return newDocument;
            }

            throw new InvalidOperationException("The Envoy / SourceFile type does not have a corresponding document type, you must define a DocumentType which corresponds to your model type.  See the definition of IDocumentType for further details");
        }

        /// <summary>
        /// Searches OpenDocuments linearly, comparing Envoy by reference, and returns null when the
        /// envoy has no open document. A null envoy throws ArgumentException.
        /// </summary>
        public Document GetAlreadyBoundDocument(Envoy envoy)
        {
            if (envoy == null)
            {
                throw new ArgumentException("envoy must not be null", "envoy");
            }

            foreach (Document document in this.OpenDocuments)
            {
                if (document.Envoy == envoy)
                {
                    return document;
                }
            }

            return null;
        }

        public bool IsOpen(Document document)
        {
            // Compares with the collection's default equality, so the same document instance must
            // be in OpenDocuments.
            return this.OpenDocuments.Contains(document);
        }

        /// <summary>
        /// A document shown in an editor is closed through the ADE, which handles any prompt.
        /// Without editors, promptToSave is not used. A persistable document that has never been
        /// saved and was not newly imported is discarded: its envoy is marked deleted, its child
        /// documents are closed and it is removed from the project. The document is then finalized,
        /// removed from OpenDocuments, disposed if it is IDisposable, and closeComplete gets true.
        /// </summary>
        public void CloseDocument(Document document, bool promptToSave, Action<bool> closeComplete)
        {
            if (document.Editors.Count > 0)
            {
                this.ActiveAde.CloseDocument(document, promptToSave, closeComplete);
                return;
            }

            // If the shell didn't author this ADE, the document will not have any open editors. Therefore
            // we don't allow promptToSave = true, like we do above.
            bool deletePromptSucceeded = false;
            var persistableDoc = document as IPersistableDocument;
            var envoy = document.Envoy;
            // Example: a new untitled document with an empty StoragePath and NewlyImported false
            // is removed from the project when it closes. A document with a storage path, or one
            // that was newly imported, just closes.
            if (persistableDoc != null && string.IsNullOrEmpty(persistableDoc.StoragePath) && !persistableDoc.NewlyImported)
            {
                deletePromptSucceeded = true;
                // The envoy is marked deleted before FinalizeClose, while child documents and the
                // envoy itself are removed only after it.
                envoy.IsDeleted = true;
            }

            document.FinalizeClose();

            if (deletePromptSucceeded)
            {
                // Child documents are closed before their parent envoy leaves the project.
                this.CloseChildDocuments(envoy);
                envoy.RemoveFromProject();
            }

            this.OpenDocuments.Remove(document);

            IDisposable disposableDocument = document as IDisposable;
            if (disposableDocument != null)
            {
                disposableDocument.Dispose();
            }

            if (closeComplete != null)
            {
                closeComplete(true);
            }
        }

        /// <summary>
        /// With an ADE, closing is handed to it. Otherwise the method works on a copy of
        /// OpenDocuments, because CloseDocument removes entries while the loop runs. When
        /// prompting, each close starts from the previous close's callback through OnCloseNext, and
        /// the chain stops at the first failure.
        /// </summary>
        public void CloseAll(bool promptToSave, Action<bool> closeComplete)
        {
            if (this.ActiveAde != null)
            {
                this.ActiveAde.CloseAllDocuments(promptToSave, closeComplete);
                return;
            }

            var documentCopy = new List<Document>();
            foreach (Document sourceDoc in this.OpenDocuments)
            {
                documentCopy.Add(sourceDoc);
            }

            if (promptToSave)
            {
                // The enumerator is shared by every step of OnCloseNext, so each callback
                // continues from where the previous close left off.
                this.OnCloseNext(true, documentCopy.GetEnumerator(), closeComplete);
            }
            else
            {
                foreach (Document sourceDoc in documentCopy)
                {
                    this.CloseDocument(sourceDoc, false, null);
                }

                if (closeComplete != null)
                {
                    closeComplete(true);
                }
            }
        }

        /// <summary>
        /// A document that is clean or not persistable reports success at once. Otherwise a
        /// Yes/No/Cancel prompt is shown, unless the feature set says to save on close without
        /// asking, and the answer goes to ProcessCloseDialog. With prompt false the document is
        /// saved as if Yes had been chosen. The prompt branch reads FeatureSet, so prompting needs
        /// a feature set.
        /// </summary>
        [TodoAttribute("devlead", "This save prompt should not be hard-coded to have a dialog title of LabVIEW")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "LabVIEW", Justification = "TODO")]
        public void PromptToSaveOnClose(Document document, bool prompt, SaveComplete saveComplete)
        {
            IPersistableDocument persistableDoc = document as IPersistableDocument;
            if (persistableDoc == null || !persistableDoc.IsDirty)
            {
                if (saveComplete != null)
                {
                    saveComplete(true, null);
                }

                return;
            }

            if (prompt && !this.FeatureSet.SaveAllDocumentsOnCloseWithoutPrompt)
            {
                YesNoCancelDialog dialog = new YesNoCancelDialog(string.Format(CultureInfo.CurrentCulture, Resources.DocumentManager.SavePrompMessagetFormat, document.DocumentName));
                dialog.ShowModal(
                    UIHelpers.RootVisual,
                    delegate(BaseWindow who, object state)
                    {
                        // The dialog's result is read inside its close callback, so the choice is
                        // known before ProcessCloseDialog runs.
                        this.ProcessCloseDialog(document, dialog.Result, saveComplete);
                    },
                    null);
            }
            else
            {
                this.ProcessCloseDialog(document, MessageBoxResult.Yes, saveComplete);
            }
        }

        /// <summary>
        /// Only persistent referenced-file envoys can be saved, and anything else reports false
        /// with no exception. storagePath follows the rules of the other overload: null keeps the
        /// path and empty asks for a new one.
        /// </summary>
        public void SaveDocument(Document document, string storagePath, SaveComplete saveComplete)
        {
            IReferencedFileProjectItem referencedFileProjectItem = document.Envoy as IReferencedFileProjectItem;
            if (referencedFileProjectItem == null || !referencedFileProjectItem.Persistent)
            {
                if (saveComplete != null)
                {
                    saveComplete(false, null);
                }

                return;
            }

            if (referencedFileProjectItem != null)
            {
                this.SaveDocument(referencedFileProjectItem, storagePath, saveComplete);
            }
        }

        /// <summary>
        /// Runs in up to three stages, and the first two restart SaveAll. First, a zip project held
        /// only in memory asks for a zip file name and retries. Then SaveUnnamed names any unsaved
        /// items or project and, on success, queues a retry. When nothing needs a name, every dirty
        /// persistent item is written in one batch, followed by the project if it is dirty.
        /// </summary>
        public void SaveAll(Action<bool> saveComplete)
        {
            {
                // Special casing for saving an unsaved (and thereby un-zipped) project in memory with one or more new or dirty children.
                // In this case we need to force a Save As to zip up the project and children.
                if (this.ActiveProject.StorageManager is ZipStorageManager)
                {
                    ZipStorageManager zipStorageManager = (ZipStorageManager)this.ActiveProject.StorageManager;
                    // Once BackingStorageFilename is set below, this branch is skipped on the
                    // retry. It is also skipped while a memory-only save is in progress.
                    if (zipStorageManager.BackingStorageFilename == null && !zipStorageManager.SavingToMemoryOnlyInProgress)
                    {
                        zipStorageManager.BackingStorageManager.PromptForStorageName(
                            new PromptForStorageNameOptions(null)
                            {
                                PromptForOpen = false,
                                OpenStream = false,
                                Pattern = Project.GetSingleFileZipFileNamePattern(this.Host)
                            },
                            null,
                            delegate(IEnumerable<FileStreamInfo> files, Exception errorInfo)
                            {
                                // A usable answer needs no error, at least one file and a
                                // non-empty first storage name. Anything else reports false.
                                if (errorInfo == null && files != null && files.Any() && !string.IsNullOrEmpty(files.First().StorageName))
                                {
                                    zipStorageManager.BackingStorageFilename = files.First().StorageName;
                                    // The retry takes the normal path because
                                    // BackingStorageFilename is now set.
                                    this.SaveAll(saveComplete);
                                }
                                else if (saveComplete != null)
                                {
                                    saveComplete(false);
                                }
                            });

                        return;
                    }
                }
            }

            // A true result means the dialog is showing and the callback will continue the save. A
            // false result means nothing needs a name, so the batch write below runs straight
            // away.
            bool hasUnsavedProject = this.SaveUnnamed(
                delegate(bool success)
                {
                    if (success)
                    {
                        // BeginInvoke queues the retry on the ADE dispatcher, so it runs after the
                        // dialog's close callback has returned instead of nesting inside it.
                        this.ActiveAde.Dispatcher.BeginInvoke(
                            (Action)delegate
                            {
                                this.SaveAll(saveComplete);
                            });
                    }
                    else if (saveComplete != null)
                    {
                        saveComplete(false);
                    }
                });
            if (!hasUnsavedProject)
            {
                // for WebUIBuilder semantics, we're enabling batch writing for all the items in the project
                this.ActiveProject.StorageManager.BeginBatchSave();
                IEnumerator<IReferencedFileProjectItem> documentEnum = this.ActiveProject.GetDescendantsDepthFirst(null).OfType<IReferencedFileProjectItem>().GetEnumerator();
                // forceSave is false, so OnSaveNext writes only dirty persistent items and saves
                // the project only if it is dirty.
                this.OnSaveNext(documentEnum, false, true, null, saveComplete);
            }
        }

        /// <summary>
        /// A project with no storage path goes through the naming path in SaveUnsavedProjectAs.
        /// Otherwise Project.Save writes it with no dispatcher.
        /// </summary>
        public void SaveProject(SaveComplete saveComplete)
        {
            if (string.IsNullOrEmpty(this.Project.StoragePath))
            {
                this.SaveUnsavedProjectAs(saveComplete);
                return;
            }

            this.Project.Save(null, saveComplete);
        }

        private void OnSaveProject(object sender, ExecutedRoutedEventArgs e)
        {
            this.SaveProject(null);
        }

        /// <summary>
        /// Does nothing without an ADE. When there is one, the editor always takes focus.
        /// </summary>
        public void EditDocument(Document document, bool activateExisting)
        {
            if (this.ActiveAde != null)
            {
                this.ActiveAde.EditDocument(document, activateExisting, ActivationFocusMode.AlwaysFocus);
            }
        }

        /// <summary>
        /// This overload of EditDocument is an optional feature in embedded ADEs that specify Document.SupportsMultipleEditors=true. This overload will
        /// make a new editor which is not docked in the primary ADE and can contain different tools than the main ADE. Any tool windows which are drawn
        /// on top of these documents will appear on top of the entire ADE frame, not just the portion which contains the document.
        /// </summary>
        /// <param name="document">Document to edit.</param>
        /// <returns>The DocumentEditor into which the document has been docked.</returns>
        public DocumentEditor EditDocumentInNewDocumentEditor(Document document)
        {
            // The editor is tied to the active ADE but is returned to the caller instead of being
            // docked.
            DocumentEditor editor = new DocumentEditor(this.ActiveAde);
            editor.EditDocument(document, null, true, true);
            
            return editor;
        }

        /// <summary>
        /// Builds an editor and wraps it in a hosted window. The finally block disposes the window
        /// only if setting DocumentEditor throws, because newWindow is set to null once
        /// windowToReturn owns it.
        /// </summary>
        public IHostedDocumentEditor CreateHostedEditor(Document document)
        {
            DocumentEditor editor = new DocumentEditor(this.ActiveAde);
            editor.EditDocument(document, null, true, true);

            DocumentRootHostedWindow windowToReturn = null;
            DocumentRootHostedWindow newWindow = null;
            try
            {
                newWindow = new DocumentRootHostedWindow(this.ActiveAde);
                newWindow.DocumentEditor = editor;
                windowToReturn = newWindow;
                newWindow = null;
            }
            finally
            {
                if (newWindow != null)
                {
                    newWindow.Dispose();
                }
            }

            return windowToReturn;
        }

        /// <summary>
        /// Writes the project to outputStream as a zip. A project already backed by a zip copies
        /// its zip bytes. Otherwise each persistent item gets a zip-valid name inside a
        /// transaction, and the project file and every loaded item are serialized into memory,
        /// keyed by name. The transaction is then cancelled so the names revert, and one zip entry
        /// is written for each pair.
        /// </summary>
        private void OnGetSourceFileForExportProject(Stream outputStream)
        {
            ZipStorageManager zipStorageManager = this.ActiveProject.StorageManager as ZipStorageManager;
            // if the project is a zip project that has already been opened, just copy the zip bytes to the output stream
            if (zipStorageManager != null)
            {
                zipStorageManager.CopyZipToStream(outputStream);
                return;
            }

            // create a new zip storage manager an open all the documents in the project
            // once we have all items in zip format, we'll return that stream
            zipStorageManager = this.Host.CreateInstance<ZipStorageManager>();
            // This LINQ query is deferred, so it is enumerated again by both loops below and
            // re-reads Persistent each time.
            IEnumerable<SourceFileReference> sourceFileRefs = this._project.GetDescendantsDepthFirst(null).OfType<SourceFileReference>().Where(item => item.Persistent);

            // The transaction holds only the temporary export names. It is cancelled after
            // serializing, so the project's own storage paths are left as they were.
            IActiveTransaction t = this.Project.TransactionManager.BeginTransaction("Set names for Export Project");
            this.Project.UpdateStorageManager(null, false);

            // Maps each zip entry name to its bytes. Dictionary.Add throws if two items end up
            // with the same name.
            Dictionary<string, byte[]> strings = new Dictionary<string, byte[]>();

            // initialize StoragePaths for all the items
            string projectStoragePath = Project.StoragePath;
            // An unsaved project is named "Project" plus the project file extension. A path that
            // the zip manager rejects is cut to its file name, so a path with directories keeps
            // only its last part.
            if (string.IsNullOrEmpty(projectStoragePath))
            {
                projectStoragePath = StringUtilities.AddPathExtensionIfNeeded("Project", Project.GetFileNamePattern(this.Host));
            }
            else if (zipStorageManager.ValidateStoragePath(projectStoragePath) != StoragePathValidationResult.NoError)
            {
                projectStoragePath = Path.GetFileName(projectStoragePath);
            }

            foreach (SourceFileReference sourceFileRef in sourceFileRefs)
            {
                // An unnamed item gets its leaf name plus its type's extension. The name is made
                // unique only when an extension was added, so a leaf that already ends in the
                // extension is used as is. Items of an unknown type keep their empty path.
                if (string.IsNullOrEmpty(sourceFileRef.StoragePath))
                {
                    IDocumentTypeInfo documentType = this.GetDocumentTypeInfo(sourceFileRef);
                    if (documentType != null)
                    {
                        string storagePath = sourceFileRef.Name.Leaf;
                        string storagePathWithExtension = StringUtilities.AddPathExtensionIfNeeded(storagePath, documentType.FileExtension);
                        if (storagePath != storagePathWithExtension)
                        {
                            storagePathWithExtension = this.Project.GetUniqueStorageName(storagePathWithExtension);
                        }

                        sourceFileRef.FullStoragePath = storagePathWithExtension;
                    }
                }
                else
                {
                    // A named item uses its relative path when the zip manager accepts it, and
                    // otherwise only the file name of its full path.
                    if (zipStorageManager.ValidateStoragePath(sourceFileRef.RelativeStoragePath) == StoragePathValidationResult.NoError)
                    {
                        sourceFileRef.FullStoragePath = sourceFileRef.RelativeStoragePath;
                    }
                    else
                    {
                        var badStoragePath = sourceFileRef.FullStoragePath;
                        var storagePathWithExtension = Path.GetFileName(badStoragePath);
                        sourceFileRef.FullStoragePath = storagePathWithExtension;
                    }
                }
            }

            // The project file is serialized under projectStoragePath before the document items
            // are added.
            strings.Add(projectStoragePath, this.ActiveProjectFile.Save());

            foreach (SourceFileReference item in sourceFileRefs)
            {
                // Items that are not loaded are left out of the zip. ExportProjectToZipStream
                // starts loading them before it calls this method.
                if (item.ReferencedFileLoaded)
                {
                    strings.Add(item.StoragePath, item.ReferencedFile.Save());
                }
            }

            // Cancelling rolls back every name assigned above. The bytes were already captured
            // with those names as keys.
            t.Cancel();

            // create the output zip stream from the new zip stream
            using (ZipOutputStream zos = new ZipOutputStream(outputStream) { IsStreamOwner = false })
            {
                // create the zip file
                foreach (KeyValuePair<string, byte[]> keyValuePair in strings)
                {
                    // IsStreamOwner is false, so outputStream stays open after the zip stream is
                    // disposed and the caller must close it. Each entry's size is set from its
                    // byte count before the data is written.
                    ZipEntry entry = new ZipEntry(keyValuePair.Key);
                    entry.Size = keyValuePair.Value.Length;
                    zos.PutNextEntry(entry);
                    zos.Write(keyValuePair.Value, 0, keyValuePair.Value.Length);
                }

                // Finish writes the zip's central directory before the using block disposes the
                // zip stream.
                zos.Finish();
            }
        }

        /// <summary>
        /// Starts loading every persistent file that is not loaded. If any load was started and the
        /// project has a storage manager, the export waits on the loading dialog and runs only if
        /// the dialog ends with OK. Otherwise it exports at once. exportComplete receives whether
        /// the export ran.
        /// </summary>
        public void ExportProjectToZipStream(Stream resultStream, Action<bool> exportComplete)
        {
            IEnumerable<SourceFileReference> sourceFileRefs = this._project.GetDescendantsDepthFirst(null).OfType<SourceFileReference>().Where(item => item.Persistent);

            // if we have a storage manager and there are references that are not loaded
            // we need to open them all for the zip file generation
            bool waitingForLoad = false;
            foreach (var sourceFileRef in sourceFileRefs)
            {
                if (!sourceFileRef.ReferencedFileLoaded)
                {
                    waitingForLoad = true;
                    // Both arguments are null, so no callback follows each load.
                    // WaitForProjectLoad watches the storage manager instead.
                    sourceFileRef.BeginGetSourceFile(null, null);
                }
            }

            // The delegate below captures this flag and sets it when the load wait fails, before
            // reporting it.
            bool exportSucceeded = true;
            if (waitingForLoad && this._project.StorageManager != null)
            {
                this.WaitForProjectLoad(
                    this._project.StorageManager,
                    delegate(bool success)
                    {
                        if (success)
                        {
                            this.OnGetSourceFileForExportProject(resultStream);
                        }
                        else
                        {
                            exportSucceeded = false;
                        }

                        if (exportComplete != null)
                        {
                            exportComplete(exportSucceeded);
                        }
                    });

                return;
            }

            this.OnGetSourceFileForExportProject(resultStream);

            if (exportComplete != null)
            {
                exportComplete(exportSucceeded);
            }
        }

        public void EditDocument(Document document, Type initialEditorType, bool activateExisting)
        {
            // Like the other overload, this does nothing without an ADE. It also passes the editor
            // type the document should open with first.
            if (this.ActiveAde != null)
            {
                this.ActiveAde.EditDocument(document, initialEditorType, activateExisting, ActivationFocusMode.AlwaysFocus);
            }
        }

        /// <summary>
        /// Creates a persistent document, the same as the three-argument overload with persistent
        /// set to true.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [TodoAttribute("devlead", "Transaction description needs localization")]
        public Document CreateNewDocument(string documentTypeName, Envoy parent)
        {
            return this.CreateNewDocument(documentTypeName, parent, true);
        }

        /// <summary>
        /// An empty type name picks the first type in OrderedDocumentTypes, the one with the lowest
        /// RelativeImportance. No types at all, or an unknown name, returns null. Adds a new source
        /// file reference named after the type's default name under parent, or under the default
        /// target when parent is null, and then binds it. documentTypeName must not be null,
        /// because its Length is read.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [TodoAttribute("devlead", "Transaction description needs localization")]
        public Document CreateNewDocument(string documentTypeName, Envoy parent, bool persistent)
        {
            Envoy newEnvoy = null;
            if (documentTypeName.Length == 0)
            {
                var firstDocumentType = this.OrderedDocumentTypes.FirstOrDefault();
                if (firstDocumentType == null)
                {
                    return null;
                }

                documentTypeName = firstDocumentType.Metadata.ModelDefinitionType;
            }

            IDocumentTypeInfo documentTypeInfo = this.GetDocumentTypeInfo(documentTypeName);
            if (documentTypeInfo == null)
            {
                return null;
            }

            // A transaction is opened only when the project has a transaction manager that reports
            // one should begin. Otherwise t is null, and the using block skips disposing it.
            using (var t = (this.Project.TransactionManager != null
                && this.Project.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction)
                ? this.Project.TransactionManager.BeginTransaction("Add To Project")
                : null)
            {
                if (parent == null)
                {
                    parent = this.Project.DefaultTarget;
                }

                string newDocumentName = documentTypeInfo.DefaultDocumentName;
                // A blank DefaultDocumentName falls back to the document type instance's
                // OverrideDefaultDocumentName.
                if (string.IsNullOrWhiteSpace(documentTypeInfo.DefaultDocumentName))
                {
                    IDocumentType documentType = this.GetDocumentType(documentTypeName);
                    newDocumentName = documentType.OverrideDefaultDocumentName;
                }

                newEnvoy = parent.AddNewSourceFileReference(documentTypeName, new QualifiedName(newDocumentName), persistent);

                t.CheckNullCommit();
            }

            // Binding happens after the transaction block has closed, so the new reference is
            // already in the project.
            return this.BindDocument(newEnvoy);
        }
        

        /// <summary>
        /// Returns the first open document whose name is exactly equal, using ordinal,
        /// case-sensitive comparison. When none matches it throws ArgumentException, with
        /// documentName passed as the parameter-name argument.
        /// </summary>
        public Document GetDocumentByName(string documentName)
        {
            foreach (Document document in this.OpenDocuments)
            {
                if (string.Equals(document.DocumentName, documentName))
                {
                    return document;
                }
            }

            throw new ArgumentException(Resources.DocumentManager.Error_NoDocumentMatchesName, documentName);
        }

        /// <summary>
        /// Without an ADE nothing is deleted and deleteComplete gets false. Otherwise the user can
        /// confirm first; then the reference is marked deleted, its documents are closed, its
        /// referenced file is deleted, it is removed from the project, and each child reference is
        /// deleted one at a time through the storage manager. The saveComplete delegate runs when
        /// that chain ends.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void DeleteSourceFileReference(SourceFileReference sourceFile, bool prompt, SaveComplete deleteComplete)
        {
            if (this.ActiveAde != null)
            {
                // On a failed delete with prompting, the user picks OK or Cancel, and
                // RemoveFromProject runs only on OK. Then, for a saved project with
                // WebUIBuilderSavingIdiosyncrasiesEnabled, the project is saved and the batch
                // begun below is ended. deleteComplete is queued on the dispatcher when there is
                // one.
                SaveComplete saveComplete = (success, error) =>
                                            {
                                                MessageBoxResult result = MessageBoxResult.OK;
                                                if (prompt && !success)
                                                {
                                                    result = NIMessageBox.Show(Resources.DocumentManager.Error_DeleteFailedMessage, Resources.DocumentManager.Error_DeleteFailedTitle, MessageBoxButton.OKCancel);
                                                }

                                                if (result == MessageBoxResult.OK)
                                                {
                                                    sourceFile.RemoveFromProject();
                                                }

                                                // Uses the same condition as the BeginBatchSave
                                                // below, so a batch is ended only when one was
                                                // begun.
                                                if (!string.IsNullOrEmpty(this.Project.StoragePath) && this.FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled)
                                                {
                                                    this.SaveProject(null);
                                                    this.Project.StorageManager.EndBatchSave(this.ActiveAde.Dispatcher, this.ShowSaveErrorIfNeeded);
                                                }

                                                if (deleteComplete != null)
                                                {
                                                    if (ActiveAde.Dispatcher != null)
                                                    {
                                                        ActiveAde.Dispatcher.BeginInvoke(deleteComplete, success, error);
                                                    }
                                                    else
                                                    {
                                                        deleteComplete(success, error);
                                                    }
                                                }
                                            };
                {
                    // Takes a snapshot of the direct child references before anything is removed,
                    // so the deletion chain has a fixed list.
                    var sourceFiles = sourceFile.Children.OfType<SourceFileReference>().ToList();
                    MessageBoxResult result = MessageBoxResult.OK;

                    if (prompt)
                    {
                        // More than one child picks the plural message, and zero or one picks the
                        // singular. The name shown is the parent reference's name.
                        var message = string.Format(
                            CultureInfo.CurrentCulture,
                            sourceFiles.Count() > 1 ? Resources.DocumentManager.DeletePromptMultipleFormat : Resources.DocumentManager.DeletePromptOneFormat,
                            sourceFile.Name);
                        result = NIMessageBox.Show(
                            message,
                            Resources.DocumentManager.DeletePromptTitle,
                            MessageBoxButton.OKCancel);
                    }

                    if (result == MessageBoxResult.OK)
                    {
                        // The reference is marked deleted before its documents close.
                        // CloseDocument therefore meets an envoy that is already marked deleted.
                        sourceFile.IsDeleted = true;
                        this.CloseChildDocuments(sourceFile);

                        Document doc = this.GetAlreadyBoundDocument(sourceFile);
                        if (doc != null)
                        {
                            this.CloseDocument(doc, false, null);
                        }

                        // for WebUIBuilder semantics, we're enabling batch updates to the source control as we remove  
                        // all the referenced files from the project
                        if (!string.IsNullOrEmpty(this.Project.StoragePath) && this.FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled)
                        {
                            this.ActiveProject.StorageManager.BeginBatchSave();
                        }

                        sourceFile.DeleteReferencedFile();
                        sourceFile.RemoveFromProject();

                        // Starts the child deletions with lastSuccess true. An empty list goes
                        // straight to saveComplete with true and no exception.
                        this.OnDeleteNext(sourceFiles.GetEnumerator(), true, null, saveComplete);
                    }
                    else if (deleteComplete != null)
                    {
                        // When the user declines, deleteComplete gets false, queued on the ADE
                        // dispatcher when it has one.
                        if (this.ActiveAde.Dispatcher != null)
                        {
                            this.ActiveAde.Dispatcher.BeginInvoke(deleteComplete, false, null);
                        }
                        else
                        {
                            deleteComplete(false, null);
                        }
                    }
                }
            }
            else if (deleteComplete != null)
            {
                deleteComplete(false, null);
            }
        }

        /// <summary>
        /// Takes the same steps as a confirmed delete, but deletes neither the referenced file nor
        /// any child item from storage, and never prompts.
        /// </summary>
        public void RemoveFromProject(Envoy envoy)
        {
            envoy.IsDeleted = true;
            this.CloseChildDocuments(envoy);

            Document doc = this.GetAlreadyBoundDocument(envoy);
            if (doc != null)
            {
                this.CloseDocument(doc, false, null);
            }

            envoy.RemoveFromProject();
        }

        #region IProjectManager Members

        /// <summary>
        /// A read-only alias of Project. The Project setter raises the change notification for this
        /// name too.
        /// </summary>
        public Project ActiveProject
        {
            get
            {
                return this.Project;
            }
        }

        #endregion

        #region Document Icons

        /// <summary>
        /// Gets the icon associated with the file extension of the filename.
        /// </summary>
        /// <param name="envoy">Source file reference whose file extension is to be used.</param>
        /// <param name="kind">Kind of icon.</param>
        /// <returns>Icon for the file extension of the filename, or a default icon.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public ImageSource GetIconForSourceFileReference(SourceFileReference envoy, DocumentTypeIconKind kind)
        {
            // Looks the icon up by DocumentTypeIdentifier only. Any overriding model definition
            // type is not considered.
            return this.GetImageForDocumentType(envoy.DocumentTypeIdentifier, kind);
        }

        public ImageSource GetIconForDocument(Document document, DocumentTypeIconKind kind)
        {
            // Uses the document's envoy identifier, so the same rules as GetImageForDocumentType
            // apply, including the placeholder fallback.
            return this.GetIconForDocumentType(document.Envoy.DocumentTypeIdentifier, kind);
        }

        public ImageSource GetIconForDocumentType(string modelDefinitionType, DocumentTypeIconKind kind)
        {
            return this.GetImageForDocumentType(modelDefinitionType, kind);
        }

        /// <summary>
        /// Returns the first imported type whose ModelDefinitionType is equal; string == is
        /// ordinal. Returns null when none matches.
        /// </summary>
        public IDocumentTypeInfo GetDocumentTypeInfo(string modelDefinitionType)
        {
            foreach (var documentType in this.DocumentTypes)
            {
                if (documentType.Metadata.ModelDefinitionType == modelDefinitionType)
                {
                    return documentType.Metadata;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same search, but returns Lazy.Value, which creates the document type part on
        /// first access.
        /// </summary>
        public IDocumentType GetDocumentType(string modelDefinitionType)
        {
            foreach (var documentType in this.DocumentTypes)
            {
                if (documentType.Metadata.ModelDefinitionType == modelDefinitionType)
                {
                    return documentType.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the <see cref="IDocumentTypeInfo"/> for the envoy by looking at the OverridingModelDefinitionType
        /// first to provide the overriden type if it is not null or empty
        /// </summary>
        /// <param name="envoy">
        /// An <see cref="Envoy"/>
        /// </param>
        /// <returns>A <see cref="IDocumentTypeInfo"/></returns>
        public IDocumentTypeInfo GetDocumentTypeInfo(Envoy envoy)
        {
            // Falls back to the base identifier when the override is empty or matches no type.
            // Example: override "X" with no matching type looks up DocumentTypeIdentifier instead.
            if (!string.IsNullOrEmpty(envoy.OverridingModelDefinitionType))
            {
                IDocumentTypeInfo documentTypeInfo = this.GetDocumentTypeInfo(envoy.OverridingModelDefinitionType);
                if (documentTypeInfo != null)
                {
                    return documentTypeInfo;
                }
            }

            return this.GetDocumentTypeInfo(envoy.DocumentTypeIdentifier);
        }

        /// <summary>
        /// Prefers the overriding type, but only when it exists and has a file extension; otherwise
        /// it uses the base type. Returns an empty string when neither has an extension. Example:
        /// an override with no extension yields the base type's filter.
        /// </summary>
        public string GetDocumentTypeFilenameFilter(string modelDefinitionType, string overridingModelDefinitionType)
        {
            string fileNameFilter = string.Empty;

            IDocumentTypeInfo documentType = overridingModelDefinitionType != null ? this.GetDocumentTypeInfo(overridingModelDefinitionType) : null;

            if (documentType == null || string.IsNullOrEmpty(documentType.FileExtension))
            {
                documentType = this.GetDocumentTypeInfo(modelDefinitionType);
            }

            if (documentType != null && !string.IsNullOrEmpty(documentType.FileExtension))
            {
                fileNameFilter = GetDocumentFilenameFilter(documentType);
            }

            return fileNameFilter;
        }

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
        public static string GetDocumentFilenameFilter(IDocumentTypeInfo documentTypeInfo)
        {
            // The filter is built from the type's display name and file extension, in the form a
            // file dialog accepts.
            return StringUtilities.MakeFileNameFilter(documentTypeInfo.Name, documentTypeInfo.FileExtension);
        }

        /// <summary>
        /// Joins with '|' the filters of every type that has a file extension, in
        /// OrderedDocumentTypes order. Returns null, not an empty string, when no type has an
        /// extension.
        /// </summary>
        public string OpenDocumentFilter
        {
            get
            {
                string filter = null;
                foreach (var documentType in this.OrderedDocumentTypes)
                {
                    if (!string.IsNullOrEmpty(documentType.Metadata.FileExtension))
                    {
                        if (string.IsNullOrEmpty(filter))
                        {
                            filter = GetDocumentFilenameFilter(documentType.Metadata);
                        }
                        else
                        {
                            filter += "|";
                            filter += GetDocumentFilenameFilter(documentType.Metadata);
                        }
                    }
                }

                return filter;
            }
        }

        /// <summary>
        /// Matches commands by metadata reference. Types that are not user-creatable have no
        /// command, so they return null, as unknown names do.
        /// </summary>
        public ICommand GetCreateNewCommand(string modelDefinitionType)
        {
            IDocumentTypeInfo documentTypeInfo = this.GetDocumentTypeInfo(modelDefinitionType);
            foreach (var createNewRibbonCommand in this.CreateNewCommands)
            {
                if (createNewRibbonCommand.DocumentTypeInfo == documentTypeInfo)
                {
                    return createNewRibbonCommand;
                }
            }

            return null;
        }

        #endregion

        #region IProjectManager Members

        IEnumerable<RoutedCommand> IDocumentManager.OpenProjectCommands
        {
            get
            {
                // Cast exposes the nested ribbon commands as RoutedCommand for callers that use
                // only the interface.
                return this.OpenProjectCommands.Cast<RoutedCommand>();
            }
        }
        
        /// <summary>
        /// Gets a warning listing the unsaved changes, or an empty string if there are none.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Collections.Generic.List`1<NationalInstruments.SourceModel.Envoys.IReferencedFileProjectItem>", Justification = "TODO")]
        public string GetUnloadWarningMessage()
        {
            string warningMessage = string.Empty;
            bool unsavedChanges = false;
            string listOfItemsWithUnsavedChanges = string.Empty;

            // The project line shows its storage path, or the untitled project name when it has
            // none. Dirtiness is read from the project file's transaction manager.
            if (this.ActiveProjectFile.TransactionManager.IsDirty)
            {
                unsavedChanges = true;
                listOfItemsWithUnsavedChanges += "  " + (string.IsNullOrEmpty(this.Project.StoragePath) ? Project.UntitledProjectName : this.Project.StoragePath) + "\n";
            }

            int numSourceFileReferences = 0;
            // At most 8 items are listed. For example, 11 unsaved items list the first 8 followed
            // by "... (3 more) ...".
            const int maxSourceFileReferencesToShow = 8;
            var unloadedDefinitions = new List<IReferencedFileProjectItem>();
            foreach (IReferencedFileProjectItem sourceFileReference in this.ActiveProject.GetDescendantsDepthFirst(null).OfType<IReferencedFileProjectItem>())
            {
                /// If the definition is unsaved or has uncommitted transactions then it will prompt the user about unsaved changes.
                if ((sourceFileReference.Persistent && string.IsNullOrEmpty(sourceFileReference.StoragePath)) || sourceFileReference.IsDirty)
                {
                    unsavedChanges = true;
                    ++numSourceFileReferences;
                    if (numSourceFileReferences <= maxSourceFileReferencesToShow)
                    {
                        listOfItemsWithUnsavedChanges += "    " + sourceFileReference.Name + "\n";
                    }
                }
            }

            if (numSourceFileReferences > maxSourceFileReferencesToShow)
            {
                listOfItemsWithUnsavedChanges += "    ... (" + (numSourceFileReferences - maxSourceFileReferencesToShow) + " more) ...\n";
            }

            if (unsavedChanges)
            {
                warningMessage = "Warning: Your project has unsaved changes which will be lost:\n" + listOfItemsWithUnsavedChanges;
                warningMessage += "Please cancel and perform a Save All.";
            }

            return warningMessage;
        }
        #endregion

        /// <summary>
        /// Tries each name and stream pair, adding it under the default target and opening an
        /// editor. Each failure shows a message, and the remaining files are still tried.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are shown to the user")]
        internal void ImportFiles(Dictionary<string, Stream> files)
        {
            foreach (KeyValuePair<string, Stream> keyValuePair in files)
            {
                if (!this.TryImportFile(keyValuePair.Key, keyValuePair.Value, null, true))
                {
                    var errorMessage = "The selected files cannot be added to a project.";
                    NIMessageBox.Show(errorMessage, "Import Failed", MessageBoxButton.OK);
                }
            }
        }

        /// <summary>
        /// A null parent means the project's default target. Any exception thrown while loading
        /// makes the result false.
        /// </summary>
        public bool TryImportFile(string name, Stream stream, Envoy parent, bool openEditor)
        {
            try
            {
                this.LoadSourceFileFromStream(name, stream, parent == null ? Project.DefaultTarget : parent, openEditor);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only user-creatable types get a command, and each command also gets a binding to
        /// OnNewDocument in _commands. Labels use the NewDocumentFormat resource with the type's
        /// name, and the icons are the type's create-new images.
        /// </summary>
        [TodoAttribute("devlead", "We need to change this to get the label title from metadata directly rather than using a formatted string.")]
        private void BuildCreateNewCommands()
        {
            this.CreateNewCommands.Clear();
            foreach (var documentType in this.OrderedDocumentTypes)
            {
                if (documentType.Metadata.UserCreatable)
                {
                    string label = string.Format(CultureInfo.CurrentCulture, Resources.DocumentManager.NewDocumentFormat, documentType.Metadata.Name);
                    var command = new CreateNewRibbonCommand(label, typeof(DocumentManager));
                    command.LabelTitle = label;
                    command.LargeImageSource = this.GetImageForDocumentType(documentType.Metadata.ModelDefinitionType, DocumentTypeIconKind.createNewLargeIcon);
                    command.SmallImageSource = this.GetImageForDocumentType(documentType.Metadata.ModelDefinitionType, DocumentTypeIconKind.createNewSmallIcon);
                    command.DocumentTypeInfo = documentType.Metadata;
                    this.CreateNewCommands.Add(command);
                    this._commands.Add(new CommandBinding(command, this.OnNewDocument));
                }
            }
        }

        /// <summary>
        /// Clears and rebuilds the open-project commands, one for each filtered storage type, each
        /// bound to OnOpenProject and labelled with the storage type's name.
        /// </summary>
        private void BuildOpenProjectCommands()
        {
            this.OpenProjectCommands.Clear();
            foreach (var storageType in this.FilteredStorageTypes)
            {
                var command = new OpenProjectCommand(storageType.Metadata.Name, typeof(DocumentManager));
                command.LabelTitle = storageType.Metadata.Name;
                command.StorageType = storageType.Value;
                command.StorageTypeInfo = storageType.Metadata;
                command.LargeImageSource = this.GetImageForStorageType(storageType.Value, storageType.Metadata, true);
                command.SmallImageSource = this.GetImageForStorageType(storageType.Value, storageType.Metadata, false);
                this.OpenProjectCommands.Add(command);
                this._commands.Add(new CommandBinding(command, this.OnOpenProject));
            }
        }

        /// <summary>
        /// Returns false as soon as one open persistable document cannot write. Documents that do
        /// not implement IPersistableDocument are ignored, and with no documents open the result is
        /// true.
        /// </summary>
        private void CanSaveAll(object sender, CanExecuteRoutedEventArgs e)
        {
            bool canSave = true;
            foreach (IPersistableDocument document in this.OpenDocuments.OfType<IPersistableDocument>())
            {
                if (!document.CanWriteToStorage)
                {
                    canSave = false;
                    break;
                }
            }

            e.CanExecute = canSave;
        }

        /// <summary>
        /// Closes, without prompting, the open documents of direct child references only. ToArray
        /// takes a snapshot of the children first.
        /// </summary>
        private void CloseChildDocuments(Envoy envoy)
        {
            SourceFileReference[] children = envoy.Children.OfType<SourceFileReference>().ToArray();
            foreach (SourceFileReference child in children)
            {
                Document document = this.GetAlreadyBoundDocument(child);
                if (document != null)
                {
                    this.CloseDocument(document, false, null);
                }
            }
        }

        /// <summary>
        /// Finds the first matching type and picks an image name by kind: createNewLargeIcon and
        /// largeIcon use the large images, and every other kind uses the small ones. A missing
        /// name, an unknown type or a null loaded image falls back to the 32x32 or 16x16
        /// placeholder.
        /// </summary>
        private ImageSource GetImageForDocumentType(string modelDefinitionType, DocumentTypeIconKind kind)
        {
            ImageSource image = null;
            IDocumentTypeInfo documentTypeInfo = null;
            IDocumentType documentType = null;
            foreach (var entry in this.DocumentTypes)
            {
                if (entry.Metadata.ModelDefinitionType == modelDefinitionType)
                {
                    documentType = entry.Value;
                    documentTypeInfo = entry.Metadata;
                    break;
                }
            }

            if (kind == DocumentTypeIconKind.createNewLargeIcon || kind == DocumentTypeIconKind.largeIcon)
            {
                string imageName = documentTypeInfo == null ? null : (kind == DocumentTypeIconKind.createNewLargeIcon ? documentTypeInfo.CreateNewLargeImage : documentTypeInfo.LargeImage);
                if (!string.IsNullOrEmpty(imageName))
                {
                    image = ResourceHelpers.LoadBitmapImage(documentType, imageName);
                }

                if (image == null)
                {
                    image = ResourceHelpers.LoadBitmapImage(typeof(DocumentCommands), "Shell/Images/placeholder_32x32.png");
                }
            }
            else
            {
                string imageName = documentTypeInfo == null ? null : (kind == DocumentTypeIconKind.createNewSmallIcon ? documentTypeInfo.CreateNewSmallImage : documentTypeInfo.SmallImage);
                if (!string.IsNullOrEmpty(imageName))
                {
                    image = ResourceHelpers.LoadBitmapImage(documentType, imageName);
                }

                if (image == null)
                {
                    image = ResourceHelpers.LoadBitmapImage(typeof(DocumentCommands), "Shell/Images/placeholder_16x16.png");
                }
            }

            return image;
        }

        /// <summary>
        /// Uses the same pattern for storage types: the large or small image name from the
        /// metadata, with the placeholder of the matching size when the name is empty or the load
        /// returns null.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private ImageSource GetImageForStorageType(IStorageType storageType, IStorageTypeInfo info, bool largeImage)
        {
            ImageSource image = null;
            if (largeImage)
            {
                string imageName = info.LargeImage;
                if (!string.IsNullOrEmpty(imageName))
                {
                    image = ResourceHelpers.LoadBitmapImage(storageType, imageName);
                }

                if (image == null)
                {
                    image = ResourceHelpers.LoadBitmapImage(typeof(DocumentManager), "Shell/Images/placeholder_32x32.png");
                }
            }
            else
            {
                string imageName = info.SmallImage;
                if (!string.IsNullOrEmpty(imageName))
                {
                    image = ResourceHelpers.LoadBitmapImage(storageType, imageName);
                }

                if (image == null)
                {
                    image = ResourceHelpers.LoadBitmapImage(typeof(DocumentManager), "Shell/Images/placeholder_16x16.png");
                }
            }

            return image;
        }

        /// <summary>
        /// For each zip entry, finds the reference whose storage path has the same file name,
        /// ignoring directories, loads its contents, binds a document, and then clears
        /// FullStoragePath. Entries without a matching reference are skipped. Returns false at the
        /// first item that throws, and items after it are not processed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is shown to the user")]
        private bool ImportProjectItems(ZipStorageManager manager, Project project, IEnumerable<string> items)
        {
            IEnumerable<SourceFileReference> sourceFileRefs = project.GetDescendantsDepthFirst(null).OfType<SourceFileReference>();
            foreach (string item in items)
            {
                // Example: entry "docs/a.x" matches a reference stored as "a.x", because only the
                // file names are compared.
                SourceFileReference srcRef = sourceFileRefs.Where(srf => Path.GetFileName(srf.StoragePath) == Path.GetFileName(item)).FirstOrDefault();
                bool exceptionOccurred = false;
                if (srcRef != null)
                {
                    manager.OpenReadStreamSynchronously(
                        item,
                        (s, e) =>
                        {
                            if (e == null)
                            {
                                try
                                {
                                    using (srcRef.TransactionManager.BeginTransaction("Initialize"))
                                    {
                                        srcRef.InitializeSourceFileReference(s);
                                    }

                                    this.BindDocument(srcRef);
                                    // Clearing the path leaves the item with an empty StoragePath,
                                    // which SaveUnnamed and GetUnloadWarningMessage treat as
                                    // unsaved.
                                    using (IActiveTransaction transaction = srcRef.TransactionManager.BeginTransaction("Clear storage path"))
                                    {
                                        srcRef.FullStoragePath = null;
                                        transaction.Commit();
                                    }
                                }
                                catch (Exception)
                                {
                                    this.ShowLoadError(item);
                                    exceptionOccurred = true;
                                }
                            }
                        });

                    if (exceptionOccurred)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void InitializeDefaultProject()
        {
            this.CreateNewProject(null);
        }

        private void LoadApplicationResources()
        {
            foreach (var provider in this.PresentationProviders)
            {
                // Uses exact string comparison; only providers registered under "StudioWindow"
                // count as application-wide.
                if (provider.Metadata.ModelDefinitionType == "StudioWindow")
                {
                    this.UserInterface.AddApplicationResources(provider.Value);
                }
            }
        }

        private void LoadDocumentResources(string modelDefinitionType)
        {
            foreach (var provider in this.PresentationProviders)
            {
                // Adds every provider registered for this model definition type, not only the
                // first one.
                if (provider.Metadata.ModelDefinitionType == modelDefinitionType)
                {
                    this.UserInterface.AddApplicationResources(provider.Value);
                }
            }
        }

        /// <summary>
        /// Opens the files one per dispatcher turn. go handles one file and then queues itself
        /// again until the enumerator runs out, calling UpdateLayout before each file. Editors are
        /// opened only when exactly one file was chosen; several files are only added. A null list,
        /// as on cancel, does nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "errorInfo", Justification = "TODO")]
        private void MultiOpenAndEditComplete(IEnumerable<FileStreamInfo> fileInfo, Exception errorInfo)
        {
            if (fileInfo != null)
            {
                bool editDocuments = fileInfo.Count() == 1;
                IEnumerator<FileStreamInfo> current = fileInfo.GetEnumerator();
                Action go = null;
                go = () =>
                {
                    if (current.MoveNext())
                    {
                        this.ActiveAde.UpdateLayout();
                        this.OpenAndEditComplete(current.Current, null, editDocuments);
                        this.ActiveAde.Dispatcher.BeginInvoke(go);
                    }
                };
                this.ActiveAde.Dispatcher.BeginInvoke(go);
            }
        }

        /// <summary>
        /// When the dialog was not cancelled, commits the names, begins a batch, saves the project
        /// and writes the document; the write's callback ends the batch and reports. On cancel, the
        /// transaction is rolled back and false is reported. Either way the transaction is disposed
        /// at the end, once the write has been started.
        /// </summary>
        private void MultipleSaveAsComplete(IReferencedFileProjectItem document, SaveComplete saveComplete, IActiveTransaction projectTransaction, MultipleSaveAsDialog dialog)
        {
            if (dialog == null || !dialog.Canceled)
            {
                projectTransaction.Commit();
                this.ActiveProject.StorageManager.BeginBatchSave();
                this.SaveProject(null);
                SaveComplete writeComplete = (success, error) =>
                {
                    this.ActiveProject.StorageManager.EndBatchSave(this.Host.Dispatcher, this.ShowSaveErrorIfNeeded);
                    this.ShowSaveErrorIfNeeded(success, error);
                    if (saveComplete != null)
                    {
                        if (this.Host.Dispatcher != null)
                        {
                            // The result is delivered through the host dispatcher at normal
                            // priority when a dispatcher exists, and directly otherwise.
                            this.Host.Dispatcher.BeginInvoke(PlatformDispatcherPriority.Normal, () => true, () => saveComplete(success, error));
                            return;
                        }

                        saveComplete(success, error);
                    }
                };

                IPersistableDocument persistableDocument = this.GetAlreadyBoundDocument((Envoy)document) as IPersistableDocument;
                if (persistableDocument != null)
                {
                    persistableDocument.WriteToStorage(this.Host.Dispatcher, writeComplete);
                }
                else
                {
                    document.WriteToStorage(this.Host.Dispatcher, writeComplete);
                }
            }
            else
            {
                projectTransaction.Cancel();
                if (saveComplete != null)
                {
                    saveComplete(!dialog.Canceled, null);
                }
            }

            projectTransaction.Dispose();
        }

        private void NotifyPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Steps through the documents by callbacks: each close's completion calls back here with
        /// its result. The first failure ends the chain with false, and running out of documents
        /// ends it with true.
        /// </summary>
        private void OnCloseNext(bool success, IEnumerator<Document> documents, Action<bool> closeComplete)
        {
            if (!success)
            {
                if (closeComplete != null)
                {
                    closeComplete(false);
                }

                return;
            }

            if (documents.MoveNext())
            {
                this.CloseDocument(
                    documents.Current,
                    true,
                    currentSuccess => this.OnCloseNext(currentSuccess, documents, closeComplete));
                return;
            }

            if (closeComplete != null)
            {
                closeComplete(true);
            }
        }

        /// <summary>
        /// Deletes each child reference through the storage manager, starting the next deletion
        /// from the previous one's callback. The first failure reports false with its exception,
        /// and an exhausted enumerator reports true.
        /// </summary>
        private void OnDeleteNext(IEnumerator<SourceFileReference> documentEnum, bool lastSuccess, Exception lastException, SaveComplete deleteComplete)
        {
            if (!lastSuccess)
            {
                if (deleteComplete != null)
                {
                    deleteComplete(false, lastException);
                }

                return;
            }

            if (documentEnum == null)
            {
                return;
            }

            if (documentEnum.MoveNext())
            {
                SourceFileReference current = documentEnum.Current;
                if (this.Project.StorageManager != null)
                {
                    this.Project.StorageManager.DeleteProjectItem(
                        current,
                        this.ActiveAde.Dispatcher,
                        (success, exception) => this.OnDeleteNext(documentEnum, success, exception, deleteComplete));
                }
            }
            else if (deleteComplete != null)
            {
                deleteComplete(true, null);
            }
        }

        private void OnNew(object sender, ExecutedRoutedEventArgs e)
        {
            // An empty type name makes CreateNewDocument use the first type in
            // OrderedDocumentTypes.
            Document document = this.CreateNewDocument(string.Empty, null);
            if (document != null)
            {
                this.EditDocument(document, true);
            }
        }

        private void OnNewDocument(object sender, ExecutedRoutedEventArgs e)
        {
            // Falls back to the type's Name when its ModelDefinitionType is empty.
            var command = e.Command as CreateNewRibbonCommand;
            string documentTypeName = command.DocumentTypeInfo.ModelDefinitionType;
            if (string.IsNullOrEmpty(documentTypeName))
            {
                documentTypeName = command.DocumentTypeInfo.Name;
            }

            Document document = this.CreateNewDocument(documentTypeName, null);
            if (document != null)
            {
                this.EditDocument(document, true);
            }
        }

        private void OnNewProject(object sender, ExecutedRoutedEventArgs e)
        {
            this.NewProject(true, null, null);
        }

        /// <summary>
        /// Ribbon open commands carry their own storage type. The plain OpenProject command uses
        /// the lowest-weight filtered type and throws when there is none.
        /// </summary>
        private void OnOpenProject(object sender, ExecutedRoutedEventArgs e)
        {
            IStorageType storageType = null;
            var command = e.Command as OpenProjectCommand;
            if (command != null)
            {
                storageType = command.StorageType;
            }
            else
            {
                if (this.FilteredStorageTypes.Count() == 0)
                {
                    throw new InvalidOperationException(Resources.DocumentManager.Error_NoProjectStorageTypes);
                }

                storageType = this.FilteredStorageTypes.First().Value;
            }

            this.OpenProjectWithPrompt(storageType);
        }

        /// <summary>
        /// Returns entries ending in the project file extension, compared case-insensitively in the
        /// current culture. The query is deferred, so Count() and First() each run the filter
        /// again.
        /// </summary>
        private IEnumerable<string> GetProjectFileNames(ZipStorageManager zipStorageManager)
        {
            string projectFileExtension = StringUtilities.GetFileNameExtension(Project.GetFileNamePattern(this.Host));
            return zipStorageManager.Filenames.Where(s => s.EndsWith(projectFileExtension, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Handles both dialog opens and direct opens. Nothing chosen, or an error, reports false.
        /// A zip file is opened as a ZipStorageManager backed by the original manager; its single
        /// project entry is read, and this method runs again with the zip manager. Otherwise the
        /// old project is closed, the stream is parsed into a new SourceFile, the project gets its
        /// storage path and manager inside a transaction, and it becomes active.
        /// </summary>
        private void OnOpenProjectPromptComplete(bool prompt, IStorageManager storageManager, IEnumerable<FileStreamInfo> fileInfo, Exception e, Action<bool, Exception> readComplete)
        {
            string storageName = string.Empty;
            if (fileInfo != null)
            {
                // Only the first chosen file is used.
                storageName = fileInfo.First().StorageName;
            }

            if (string.IsNullOrEmpty(storageName) || e != null)
            {
                if (readComplete != null)
                {
                    readComplete(false, e);
                }

                return;
            }

            // Compares the name, case-insensitively and ordinally, with the extension of the
            // single-file zip pattern.
            if (storageName.EndsWith(StringUtilities.GetFileNameExtension(Project.GetSingleFileZipFileNamePattern(this.Host)), StringComparison.OrdinalIgnoreCase))
            {
                ZipStorageManager zipManager = this.Host.CreateInstance<ZipStorageManager>();
                zipManager.SetZipStorage(fileInfo.First().FileStream);
                // With BackingStorageFilename set, SaveAll does not ask for a zip file name for
                // this project.
                zipManager.BackingStorageManager = storageManager;
                zipManager.BackingStorageFilename = storageName;
                IEnumerable<string> projectFiles = this.GetProjectFileNames(zipManager);
                if (projectFiles.Count() != 1)
                {
                    this.ShowLoadProjectFromZipError(projectFiles);
                    fileInfo.First().FileStream.Dispose();
                    return;
                }

                string projectFilename = projectFiles.First();
                zipManager.OpenReadStream(
                    projectFilename,
                    this.Host.Dispatcher,
                    (stream, error) => this.OnOpenProjectPromptComplete(
                        prompt,
                        zipManager,
                        new FileStreamInfo[] { new FileStreamInfo(projectFilename, projectFilename, stream) },
                        error,
                        readComplete));
                return;
            }

            // The old project is closed before the new one is parsed. prompt decides whether the
            // user is asked about unsaved changes.
            this.CloseProjectWithoutNew(
                prompt,
                success =>
                {
                    Exception parseException = null;
                    try
                    {
                        if (success)
                        {
                            SourceFile projectFile = this.Host.CreateInstance<SourceFile>();
                            using (Stream stream = fileInfo.First().FileStream)
                            {
                                projectFile.Load(stream, new ModelParserOptions { Name = storageName });
                            }

                            // Inside one transaction, StoragePath is set before
                            // UpdateStorageManager and Initialize, so both run on a project that
                            // already has its path.
                            using (IActiveTransaction transaction = projectFile.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.NonUser))
                            {
                                transaction.AddTag(new BasicTag("ParseTransaction"));
                                Project project = (Project)projectFile.MainDefinition;
                                project.StoragePath = storageName;
                                project.UpdateStorageManager(storageManager, false);
                                project.StorageManager.Initialize(project);
                                transaction.Commit();
                            }

                            this.ActiveProjectFile = projectFile;
                            if (this.ActiveAde != null)
                            {
                                // Shows the project explorer only when there is an ADE.
                                this.ActiveAde.ShowToolWindow(StandardToolWindowIDs.ProjectExplorerWindowID, true);
                            }
                        }
                    }
                    catch (ModelParserException ex)
                    {
                        parseException = ex;
                        X3Log.DebugLog.ReportError(parseException, "Parsing file " + storageName);
                    }

                    if (readComplete != null)
                    {
                        // Reports success only when the close succeeded and parsing did not fail.
                        readComplete(success && parseException == null, parseException);
                    }
                });
        }

        private void OnSaveAll(object sender, ExecutedRoutedEventArgs e)
        {
            this.SaveAll(null);
        }

        private void OnSaveItemsInProject(object sender, ExecutedRoutedEventArgs e)
        {
            this.SaveItemsInProject();
        }

        /// <summary>
        /// Walks the enumerator, skipping items that are not persistent and, unless forceSave is
        /// set, items that are not dirty. Each write's callback re-enters this method. A failed
        /// write shows its error and reports false. When the items run out, the project is saved if
        /// it is dirty or forceSave is set, and then the batch begun by the caller is ended and the
        /// combined result is reported.
        /// </summary>
        private void OnSaveNext(IEnumerator<IReferencedFileProjectItem> documentEnum, bool forceSave, bool lastSuccess, Exception lastException, Action<bool> saveComplete)
        {
            if (!lastSuccess)
            {
                this.ShowSaveErrorIfNeeded(lastSuccess, lastException);
                if (saveComplete != null)
                {
                    saveComplete(false);
                }

                return;
            }

            if (documentEnum == null)
            {
                return;
            }

            while (documentEnum.MoveNext())
            {
                IReferencedFileProjectItem item = documentEnum.Current;
                // Example: with forceSave false, a clean persistent item is skipped, while with
                // forceSave true it is written.
                if (item.Persistent && (item.IsDirty || forceSave))
                {
                    SaveComplete saveNext = (success, exception) => this.OnSaveNext(documentEnum, forceSave, success, exception, saveComplete);
                    IPersistableDocument persistableDocument = this.GetAlreadyBoundDocument((Envoy)item) as IPersistableDocument;
                    if (persistableDocument != null)
                    {
                        persistableDocument.WriteToStorage(null, saveNext);
                        return;
                    }

                    // return after starting a write; the next item is reached only from saveNext,
                    // so writes never overlap.
                    item.WriteToStorage(null, saveNext);
                    return;
                }
            }

            if (this.Project.TransactionManager.IsDirty || forceSave)
            {
                this.SaveProject(
                    (success, exception) =>
                    {
                        this.ShowSaveErrorIfNeeded(success, exception);
                        this.ActiveProject.StorageManager.EndBatchSave(
                            this.Host.Dispatcher,
                            (batchSuccess, batchError) =>
                            {
                                this.ShowSaveErrorIfNeeded(batchSuccess, batchError);
                                if (saveComplete != null)
                                {
                                    // Both the project save and the end of the batch must succeed
                                    // for the chain to report true.
                                    saveComplete(success && batchSuccess);
                                }
                            });
                    });
                return;
            }

            this.ActiveProject.StorageManager.EndBatchSave(
                this.Host.Dispatcher,
                (batchSuccess, batchError) =>
                {
                    this.ShowSaveErrorIfNeeded(batchSuccess, batchError);
                    if (saveComplete != null)
                    {
                        saveComplete(batchSuccess);
                    }
                });
        }

        /// <summary>
        /// Shows the naming dialog when there are items to name or project support is on. Otherwise
        /// it cancels the transaction and reports false.
        /// </summary>
        private void OnSaveProjectAndChildrenAsLoadComplete(List<IReferencedFileProjectItem> documentsToSave, IActiveTransaction projectTransaction, Action<bool> saveComplete)
        {
            if (documentsToSave.Count > 0 || this.EnableProjectSupport)
            {
                MultipleSaveAsDialog dialog = this.Host.CreateInstance<MultipleSaveAsDialog>();
                dialog.Initialize(this.Project, documentsToSave);
                dialog.ShowModal(
                    this.ActiveAde,
                    (baseWindow, data) =>
                    {
                        if (dialog.Canceled)
                        {
                            projectTransaction.Cancel();
                        }
                        else
                        {
                            projectTransaction.Commit();
                        }

                        projectTransaction.Dispose();
                        if (saveComplete != null)
                        {
                            saveComplete(!dialog.Canceled);
                        }
                    },
                    null);
                return;
            }

            projectTransaction.Cancel();
            projectTransaction.Dispose();
            if (saveComplete != null)
            {
                saveComplete(false);
            }
        }

        private void OnSaveProjectAs(object sender, ExecutedRoutedEventArgs e)
        {
            this.SaveProjectAndChildrenAs(null);
        }

        /// <summary>
        /// Refuses a file whose storage name matches an existing reference: it disposes the file's
        /// stream, shows a message only when editing, and returns false. Otherwise it adds the file
        /// in a transaction. A named file becomes a source file reference, or, if that throws, an
        /// external file that is not edited. An unnamed stream takes its display name. Then it
        /// binds and opens the document if editing was asked for. Any other exception shows a load
        /// error and returns false.
        /// </summary>
        [TodoAttribute("devlead", "Transaction description needs localization")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is shown to the user")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "errorInfo", Justification = "TODO")]
        private bool OpenAndEditComplete(FileStreamInfo info, Exception errorInfo, bool editDocument)
        {
            if (!string.IsNullOrEmpty(info.StorageName))
            {
                SourceFileReference existingReference = this.Project.GetDescendantsDepthFirst(null).OfType<SourceFileReference>()
                    .Where(envoy => envoy.MatchesStoragePath(info.StorageName))
                    .FirstOrDefault();
                if (existingReference != null)
                {
                    if (info.FileStream != null)
                    {
                        info.FileStream.Dispose();
                    }

                    if (editDocument)
                    {
                        NIMessageBox.Show(Resources.DocumentManager.Error_FileAlreadyInProject, Resources.DocumentManager.Error_OpenFailedTitle, MessageBoxButton.OK);
                    }

                    return false;
                }
            }

            DefinitionReference reference = null;
            try
            {
                using (IActiveTransaction transaction = this.Project.TransactionManager.BeginTransaction("Add project document"))
                {
                    if (!string.IsNullOrEmpty(info.StorageName))
                    {
                        try
                        {
                            reference = this.Project.AddSourceFileReference(info.FileStream, info.StorageName);
                        }
                        catch (Exception)
                        {
                            reference = this.Project.AddExternalFile(info.StorageName);
                            editDocument = false;
                        }
                    }
                    else
                    {
                        QualifiedName name = null;
                        if (!string.IsNullOrEmpty(info.FileName))
                        {
                            name = new QualifiedName(info.FileName);
                        }

                        reference = this.Project.AddSourceFileReference(info.FileStream, name);
                    }

                    transaction.Commit();
                }

                if (editDocument)
                {
                    Document document = this.BindDocument(reference);
                    if (document != null)
                    {
                        this.EditDocument(document, true);
                    }
                }
            }
            catch (Exception)
            {
                this.ShowLoadError(info.FileName);
                return false;
            }

            return true;
        }

        private void ProcessCloseDialog(Document document, MessageBoxResult result, SaveComplete canCloseComplete)
        {
            // Yes or OK saves, and the save's result is passed on. No reports true so closing goes
            // on without saving, and Cancel reports false. canCloseComplete must be non-null on
            // the No and Cancel path.
            if (result == MessageBoxResult.Yes || result == MessageBoxResult.OK)
            {
                this.SaveDocument(document, null, canCloseComplete);
                return;
            }

            canCloseComplete(result != MessageBoxResult.Cancel, null);
        }

        private void SaveDocumentToCurrentLocation(IReferencedFileProjectItem document, SaveComplete saveComplete)
        {
            // With WebUIBuilderSavingIdiosyncrasiesEnabled, the project is saved inside a batch
            // that is ended when the document write completes. The write's error is shown if there
            // is one and handed to saveComplete, which is queued on the host dispatcher when one
            // exists.
            if (this.FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled)
            {
                this.ActiveProject.StorageManager.BeginBatchSave();
                this.SaveProject(null);
            }

            SaveComplete writeComplete = (success, error) =>
            {
                if (this.FeatureSet.WebUIBuilderSavingIdiosyncrasiesEnabled)
                {
                    this.ActiveProject.StorageManager.EndBatchSave(this.Host.Dispatcher, this.ShowSaveErrorIfNeeded);
                }

                this.ShowSaveErrorIfNeeded(success, error);
                if (saveComplete != null)
                {
                    if (this.Host.Dispatcher != null)
                    {
                        this.Host.Dispatcher.BeginInvoke(PlatformDispatcherPriority.Normal, () => true, () => saveComplete(success, error));
                        return;
                    }

                    saveComplete(success, error);
                }
            };

            IPersistableDocument persistableDocument = this.GetAlreadyBoundDocument((Envoy)document) as IPersistableDocument;
            if (persistableDocument != null)
            {
                persistableDocument.WriteToStorage(this.Host.Dispatcher, writeComplete);
                return;
            }

            document.WriteToStorage(this.Host.Dispatcher, writeComplete);
        }

        /// <summary>
        /// Collects every persistent item and opens a transaction. With project support on, it
        /// clears the project's storage manager and path, so the project must be given a new name.
        /// If the manager is still reading files, the loading dialog must end with OK before the
        /// naming dialog is shown.
        /// </summary>
        [TodoAttribute("devlead", "Transaction description needs localization")]
        private void SaveProjectAndChildrenAsCore(Action<bool> saveComplete)
        {
            if (this.ActiveAde == null)
            {
                if (saveComplete != null)
                {
                    saveComplete(false);
                }

                return;
            }

            var documentsToSave = new List<IReferencedFileProjectItem>();
            foreach (IReferencedFileProjectItem item in this.ActiveProject.GetDescendantsDepthFirst(null).OfType<IReferencedFileProjectItem>())
            {
                if (item.Persistent)
                {
                    documentsToSave.Add(item);
                }
            }

            IStorageManager storageManager = this.ActiveProject.StorageManager;
            IActiveTransaction projectTransaction = this.ActiveProject.TransactionManager.BeginTransaction("Save Project And Children As");
            if (this.EnableProjectSupport)
            {
                this.ActiveProject.UpdateStorageManager(null, true);
                this.ActiveProject.StoragePath = string.Empty;
            }

            // The manager was captured before UpdateStorageManager ran, so the wait watches the
            // original manager's reads.
            if (storageManager != null && storageManager.HasActiveReadOperations)
            {
                this.WaitForProjectLoad(
                    storageManager,
                    success =>
                    {
                        if (success)
                        {
                            this.OnSaveProjectAndChildrenAsLoadComplete(documentsToSave, projectTransaction, saveComplete);
                            return;
                        }

                        projectTransaction.Cancel();
                        projectTransaction.Dispose();
                        if (saveComplete != null)
                        {
                            saveComplete(false);
                        }
                    });
                return;
            }

            this.OnSaveProjectAndChildrenAsLoadComplete(documentsToSave, projectTransaction, saveComplete);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ShowLoadError(string fileName)
        {
            string message;
            // The message names the file when a name is known, and uses a generic message
            // otherwise.
            if (!string.IsNullOrEmpty(fileName))
            {
                message = string.Format(CultureInfo.CurrentCulture, Resources.DocumentManager.Error_UnknownProblemLoadingFormat, fileName);
            }
            else
            {
                message = Resources.DocumentManager.Error_UnknownProblem;
            }

            NIMessageBox.Show(message, Resources.DocumentManager.Error_LoadErrorTitle, MessageBoxButton.OK);
        }

        /// <summary>
        /// Zero project files show the 'cannot load' message, and more than one show the 'invalid
        /// project zip' message. Exactly one shows nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ShowLoadProjectFromZipError(IEnumerable<string> projectFiles)
        {
            int projectFileCount = projectFiles.Count();
            if (projectFileCount == 0)
            {
                NIMessageBox.Show(Resources.DocumentManager.Error_CannotLoadFromZIP, Resources.DocumentManager.Error_ImportProjectFailedTitle, MessageBoxButton.OK);
                return;
            }

            if (projectFileCount > 1)
            {
                NIMessageBox.Show(Resources.DocumentManager.Error_InvalidProjectZIP, Resources.DocumentManager.Error_ImportProjectFailedTitle, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Acts only on an exception; success is not examined. Every exception is logged. A saved
        /// project with a storage manager lets that manager present the error; otherwise a message
        /// box shows the exception text.
        /// </summary>
        private void ShowSaveErrorIfNeeded(bool success, Exception exception)
        {
            if (exception != null)
            {
                X3Log.DebugLog.ReportError(exception, "Exception passed to DocumentManager.ShowSaveErrorIfNeeded");
                if (!string.IsNullOrEmpty(this.ActiveProject.StoragePath) && this.ActiveProject.StorageManager != null)
                {
                    this.ActiveProject.StorageManager.HandleError(Resources.DocumentManager.Error_SaveErrorTitle, exception);
                    return;
                }

                NIMessageBox.Show(exception.Message, Resources.DocumentManager.Error_SaveErrorTitle, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// onComplete gets whether the loading dialog ended with OK.
        /// </summary>
        private void WaitForProjectLoad(IStorageManager storageManager, Action<bool> onComplete)
        {
            if (this.ActiveAde != null)
            {
                var dialog = new LoadingDocumentsDialog(storageManager);
                dialog.ShowModal(
                    this.ActiveAde,
                    (baseWindow, data) => onComplete(dialog.DialogOK),
                    null);
            }
        }

        /// <summary>
        /// Adds the import, manage, import-project and export bindings to _commands, then hooks the
        /// main window's close confirmation.
        /// </summary>
        private void PlatformInit()
        {
            this._commands.Add(new CommandBinding(ShellCommands.ImportDocument, this.OnImport));
            this._commands.Add(new CommandBinding(ShellCommands.ManageProjects, this.OnManageProjects));
            this._commands.Add(new CommandBinding(ShellCommands.ImportProject, this.OnImportProject));
            this._commands.Add(new CommandBinding(ShellCommands.ExportProject, this.OnExportProject));
            this.InitConfirmOnClose();
        }

        /// <summary>
        /// The main window asks before it closes while GetUnloadWarningMessage gives a non-empty
        /// warning; an empty one lets it close silently (the desktop form of the browser's
        /// beforeunload prompt).
        /// </summary>
        private void InitConfirmOnClose()
        {
            Window mainWindow = UIHelpers.RootVisual;
            if (mainWindow != null)
            {
                // The close is cancelled when the user picks anything but OK. An empty warning
                // skips the message box.
                mainWindow.Closing += (sender, e) =>
                {
                    string result = this.GetUnloadWarningMessage();
                    if (result.Length > 0)
                    {
                        e.Cancel = MessageBox.Show(mainWindow, result, mainWindow.Title, MessageBoxButton.OKCancel) != MessageBoxResult.OK;
                    }
                };
            }
        }

        /// <summary>
        /// After the user picks a zip file, closes the current project with a save prompt and, if
        /// that succeeds, imports the zip and shows the project explorer. The file is opened before
        /// the close. The import replaces the default project that CloseProject creates.
        /// </summary>
        private void OnImportProject(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = Project.GetSingleFileZipFileNamePattern(this.Host);
            // ShowDialog returns bool?, and .Value is false when the user cancels.
            if (dialog.ShowDialog().Value)
            {
                FileStream stream = new FileInfo(dialog.FileName).OpenRead();
                this.CloseProject(
                    true,
                    success =>
                    {
                        if (success)
                        {
                            this.ImportProjectFromZip(stream);
                            this.ActiveAde.ShowToolWindow(StandardToolWindowIDs.ProjectExplorerWindowID, true);
                        }
                    });
            }
        }

        /// <summary>
        /// Opening the chosen file can fail with a missing directory or another I/O error, which is
        /// shown to the user, and then nothing is exported. On success, the stream is disposed in
        /// the export's completion callback.
        /// </summary>
        private void OnExportProject(object sender, ExecutedRoutedEventArgs e)
        {
            Stream resultStream = null;
            var dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = Project.GetSingleFileZipFileNamePattern(this.Host);
            bool? result = dialog.ShowDialog();
            if (result.Value)
            {
                try
                {
                    resultStream = dialog.OpenFile();
                }
                catch (DirectoryNotFoundException ex)
                {
                    NIMessageBox.Show(ex.Message, "Error Opening File", MessageBoxButton.OK);
                }
                catch (IOException ex)
                {
                    NIMessageBox.Show(ex.Message, "Error Opening File", MessageBoxButton.OK);
                }
            }

            if (resultStream == null)
            {
                return;
            }

            this.ExportProjectToZipStream(resultStream, success => resultStream.Dispose());
        }

        /// <summary>
        /// Creates the reference under a unique name in a committed transaction. If no document
        /// type fits, BindDocument throws InvalidOperationException; the reference is then removed
        /// again and the exception rethrown.
        /// </summary>
        private SourceFileReference LoadSourceFileFromStream(string itemId, Stream stream, Envoy parent, bool openEditor)
        {
            string uniqueName = this.Project.GetUniqueStorageName(itemId);
            SourceFileReference sourceFileReference = null;
            using (IActiveTransaction transaction = this.Project.TransactionManager.BeginTransaction("Load document"))
            {
                sourceFileReference = parent.AddNewSourceFileReference(stream, new QualifiedName(uniqueName));
                transaction.Commit();
            }

            Document document = null;
            try
            {
                document = this.BindDocument(sourceFileReference);
            }
            catch (InvalidOperationException)
            {
                sourceFileReference.RemoveFromProject();
                throw;
            }

            if (openEditor)
            {
                this.EditDocument(document, true);
            }

            return sourceFileReference;
        }

        private void OnImport(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = this.OpenDocumentFilter;
            string allExtensions = string.Empty;
            string[] filterParts = dialog.Filter.Split('|');
            // Filter strings alternate label and pattern, so the odd indices hold patterns.
            // Example: "A|*.a|B|*.b" gives "*.a;*.b" and the final filter "All Supported
            // (*.a;*.b)|*.a;*.b|A|*.a|B|*.b".
            for (int index = 1; index < filterParts.Length; index += 2)
            {
                allExtensions += filterParts[index];
                if (index + 2 < filterParts.Length)
                {
                    allExtensions += ";";
                }
            }

            dialog.Filter = "All Supported (" + allExtensions + ")|" + allExtensions + "|" + dialog.Filter;
            dialog.Multiselect = true;
            bool? result = dialog.ShowDialog();
            var files = new Dictionary<string, Stream>();
            if (result.Value)
            {
                foreach (FileInfo file in dialog.FileNames.Select(name => new FileInfo(name)))
                {
                    // Keys are file names without directories. Each stream is opened here and
                    // handed to ImportFiles.
                    files.Add(file.Name, file.OpenRead());
                }

                this.ImportFiles(files);
                this.ActiveAde.ShowToolWindow(StandardToolWindowIDs.ProjectExplorerWindowID, true);
            }
        }

        private void OnManageProjects(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = this.Host.CreateInstance<NationalInstruments.Web.Projects.ManageWebProjectsDialog>();
            var storageManager = this.ActiveProject.StorageManager as NationalInstruments.Web.Projects.StorageServiceStorageManager;
            // Adds the current project's provider to the dialog's list only when the project's
            // storage manager is a StorageServiceStorageManager with a non-null ProjectProvider.
            if (storageManager != null && storageManager.ProjectProvider != null)
            {
                dialog.OpenedProjects.Add(storageManager.ProjectProvider);
            }

            dialog.ShowModal(UIHelpers.RootVisual, null, null);
        }
    }
}
