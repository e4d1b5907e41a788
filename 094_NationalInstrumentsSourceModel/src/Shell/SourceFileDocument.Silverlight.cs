using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.SilverlightSupport;
using NationalInstruments.SourceModel.Designer;
using ValidateValueCallback = System.Windows.ValidateValueCallback;
using ApplicationCommands = System.Windows.Input.ApplicationCommands;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// A document that has to do with source files.
    /// </summary>
    public abstract class SourceFileDocument : Document, IPersistableDocument
    {
        /// <summary>
        /// Captured in InitializeToEnvoy, so FinalizeClose unhooks the same object that was hooked.
        /// </summary>
        private ITransactionManager _transactionManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceFileDocument"/> class.
        /// </summary>
        protected SourceFileDocument()
        {
            // designer editor commands...
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, OnSave, CanSave));
            // Save As is bound both as the Silverlight support command and as
            // DocumentCommands.SaveAs, so either command reaches OnSaveAs.
            CommandBindings.Add(new CommandBinding(NationalInstruments.SourceModel.SilverlightSupport.ApplicationCommands.SaveAs, OnSaveAs, CanSaveAs));
            CommandBindings.Add(new CommandBinding(DocumentCommands.SaveDocument, OnSave, CanSave));
            CommandBindings.Add(new CommandBinding(DocumentCommands.SaveAs, OnSaveAs, CanSaveAs));
            CommandBindings.Add(new CommandBinding(DocumentCommands.ExportDocument, OnExportDocument));
            CommandBindings.Add(new CommandBinding(DocumentCommands.Undo, OnUndo, CanUndo));
            CommandBindings.Add(new CommandBinding(DocumentCommands.Redo, OnRedo, CanRedo));

            // Only export and save are available through the project bindings.
            ProjectCommandBindings.Add(new CommandBinding(DocumentCommands.ExportDocument, OnExportDocument));
            ProjectCommandBindings.Add(new CommandBinding(DocumentCommands.SaveDocument, OnSave, CanSave));

            // designer editor shortcuts for commands...
            InputBindings.Add(new InputBinding(DocumentCommands.Undo, new KeyGesture(Key.Z, ModifierKeys.Control)));
            // Redo answers to both Shift+Z and Y. The lines below repeat save, undo and redo with
            // Alt in place of Control, and Save As has no Alt form.
            InputBindings.Add(new InputBinding(DocumentCommands.Redo, new KeyGesture(Key.Z, ModifierKeys.Shift|ModifierKeys.Control)));
            InputBindings.Add(new InputBinding(DocumentCommands.Redo, new KeyGesture(Key.Y, ModifierKeys.Control)));
            InputBindings.Add(new InputBinding(DocumentCommands.SaveDocument, new KeyGesture(Key.S, ModifierKeys.Control)));
            InputBindings.Add(new InputBinding(DocumentCommands.SaveAs, new KeyGesture(Key.S, ModifierKeys.Shift | ModifierKeys.Control)));
            InputBindings.Add(new InputBinding(DocumentCommands.Undo, new KeyGesture(Key.Z, ModifierKeys.Alt)));
            InputBindings.Add(new InputBinding(DocumentCommands.Redo, new KeyGesture(Key.Z, ModifierKeys.Shift|ModifierKeys.Alt)));
            InputBindings.Add(new InputBinding(DocumentCommands.Redo, new KeyGesture(Key.Y, ModifierKeys.Alt)));
            InputBindings.Add(new InputBinding(DocumentCommands.SaveDocument, new KeyGesture(Key.S, ModifierKeys.Alt)));
        }

        /// <summary>
        /// This is called after the document has been read from disk.  Documents
        /// have their association loaded through projects, and then through 
        /// project items.
        /// </summary>
        /// <param name="item"></param>
        public override void InitializeToEnvoy(Envoy item)
        {
            // The base call must come first. It sets Envoy, and SourceFileReference is a cast of
            // Envoy.
            base.InitializeToEnvoy(item);
            // Hooked only when the transaction manager raises change notifications. Otherwise the
            // dirty marker refreshes only through the Envoy's own IsDirty changes.
            var notifyChanged = SourceFileReference.ReferencedFile.TransactionManager as INotifyPropertyChanged;
            if (notifyChanged != null)
            {
                notifyChanged.PropertyChanged += OnSourceFilePropertyChanged;
            }
            _transactionManager = SourceFileReference.ReferencedFile.TransactionManager;
        }

        protected override void OnProjectItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnProjectItemPropertyChanged(sender, e);
            if (e.PropertyName == "Name" || e.PropertyName == "IsDirty")
            {
                NotifyPropertyChanged("DirtyDocumentName");
            }
        }

        /// <summary>
        /// A dirty change in the file's transaction manager adds or drops the " *" suffix, so both
        /// names are raised.
        /// </summary>
        private void OnSourceFilePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDirty")
            {
                NotifyPropertyChanged("DocumentName");
                NotifyPropertyChanged("DirtyDocumentName");
            }
        }

        /// <summary>
        /// Gets the project item reference.
        /// </summary>
        public SourceFileReference SourceFileReference
        {
            get
            {
                // Null before InitializeToEnvoy. The cast throws if the Envoy is not a
                // SourceFileReference.
                return (SourceFileReference)Envoy;
            }
        }

        /// <summary>
        /// Gets the source file.
        /// </summary>
        public SourceFile SourceFile
        {
            get
            {
                // Null while the referenced file is not loaded, so callers here test it before
                // use.
                return SourceFileReference.ReferencedFileLoaded ? SourceFileReference.ReferencedFile : null;
            }
        }

        /// <summary>
        /// Name to be used in the UI (tabs)
        /// This will also be used in the Explorer itself.
        /// </summary>
        public virtual string DirtyDocumentName
        {
            get
            {
                var name = DocumentName;

                // For example, "Main" with a dirty file becomes "Main *". An unloaded file never
                // gets the suffix.
                if (SourceFile != null && SourceFile.TransactionManager.IsDirty)
                    name += " *";

                return name;
            }
        }

        /// <summary>
        /// Gets the file name without the folder location.
        /// </summary>
        public string FileName
        {
            get { return SourceFileReference.StoragePath; }
        }
        /// <summary>
        /// Indicates how to handle the specified editors for closing.
        /// </summary>
        /// <param name="editors">Specifies the editors that are being closed.</param>
        /// <param name="canCloseComplete">Async completion callback.</param>
        public override DocumentCloseEditorState CanCloseEditors(IEnumerable<DocumentEditControl> editors,
            SaveComplete canCloseComplete)
        {
            // Copies Editors and removes those being closed, leaving the editors that stay open.
            // With three open and two closing, one remains and no prompt is shown.
            var docEditors = new List<Control>();
            foreach (var e in Editors)
            {
                docEditors.Add(e);
            }

            foreach (var e in editors)
            {
                docEditors.Remove(e);
            }

            // Only check for saving when the last editor for a given document
            // is about to be closed (the document's editors collection will be empty)
            if (docEditors.Count == 0 &&
                ((!string.IsNullOrEmpty(SourceFileReference.StoragePath) && IsDirty) ||
                (SourceFile != null && SourceFile.TransactionManager.HasUndoableTransactions)))
            {
                // Prompts only when the last editor closes and either the file has a storage path
                // and is dirty, or undoable transactions remain.
                return DocumentCloseEditorState.PromptUser;
            }

            return DocumentCloseEditorState.CloseImmediately;
        }

        /// <summary>
        /// Indicates that the document has been closed from the document manager.
        /// </summary>
        public override void FinalizeClose()
        {
            // The base throws if editors remain, so nothing below runs in that case.
            base.FinalizeClose();
            SourceFileReference.CloseReferencedFileIfSaved();
            // Uses the manager captured in InitializeToEnvoy, the same object the handler was
            // added to.
            var notifyChanged = _transactionManager as INotifyPropertyChanged;
            if (notifyChanged != null)
            {
                notifyChanged.PropertyChanged -= OnSourceFilePropertyChanged;
            }
        }

        /// <summary>
        /// Makes a request to delete the document.
        /// </summary>
        /// <param name="prompt"><see langword="true"/> to prompt to save if dirty; otherwise,
        /// <see langword="false"/>.</param>
        /// <param name="dispatcher">The dispatcher to use for tasks running on the main thread.  This can be
        /// null if the function is being called on the main thread.</param>
        /// <param name="deleteComplete">The callback for when the delete finishes.</param>
        public override void Delete(bool prompt, Dispatcher dispatcher, SaveComplete deleteComplete)
        {
            // The document manager handles prompting and the completion callback.
            DocumentManager.DeleteSourceFileReference(SourceFileReference, prompt, deleteComplete);
        }

        /// <summary>
        /// Resets focus to the view that should be undone.
        /// Handles undoing the operation
        /// </summary>
        public void Undo()
        {
            // A transaction in progress is cancelled rather than rolling back a committed one, so
            // a single Undo never does both.
            if (SourceFile.TransactionManager.IsTransactionStarted)
            {
                _transactionManager.CancelAsyncTransactions();
            }
            else
            {
                _transactionManager.RollbackLastCommittedUserTransaction();
            }
        }

        /// <summary>
        /// Resets the view back to where the change was in the transaction.
        /// Handles recommitting the operation.
        /// </summary>
        public void Redo()
        {
            // There is no started-transaction check here. CanRedo keeps the command disabled while
            // a transaction is started.
            _transactionManager.RecommitLastRolledBackTransaction();
        }

        /// <summary>
        /// Gets the DocumentEditControl that is currently active.
        /// </summary>
        public virtual DocumentEditControl ActiveEditControl
        {
            get
            {
                try
                {
                    // An ObjectDisposedException from the container or UI lookup counts as no
                    // active editor.
                    var ui = Host.CompositionContainer.GetExportedValue<IUserInterface>();
                    var edit = ui.ActiveDocumentEditor;
                    if(edit == null)
                    {
                        return null;
                    }
                    // If the active editor belongs to another document, this returns null, which
                    // disables undo and redo for this one.
                    if (Editors.Contains(edit))
                        return edit;
                }
                catch (ObjectDisposedException) { }
                return null;
            }
        }

        /// <summary>
        /// Uses the ActiveEditControl, the UI's active document edit control, to determine
        /// if this document can be undone.
        /// If the active document edit control does not belong to this document, or is null, then this returns false.
        /// If it is not and this document is readonly, the canundo returns false. So, undo removing from design region is prohibited.
        /// </summary>
        private void CanUndo(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabled by default. Each check below returns early and leaves it disabled.
            e.CanExecute = false;

            var designEditControl = ActiveEditControl;
            if (designEditControl == null)
            {
                return;
            }
            if (designEditControl.ProhibitUndoRedo)
            {
                return;
            }
            var designer = designEditControl.Designer;

            if (designEditControl != null && designer != null && designer.IsReadOnly)
            {
                return;
            }

            if (SourceFile != null && SourceFile.TransactionManager != null)
            {
                // Stays enabled while a transaction is in progress, because Undo then cancels that
                // transaction.
                e.CanExecute = SourceFile.TransactionManager.HasUndoableTransactions ||
                               SourceFile.TransactionManager.IsTransactionStarted;
            }
        }

        private void OnUndo(object sender, ExecutedRoutedEventArgs e)
        {
            Undo();
        }

        private void CanRedo(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;

            var designEditControl = ActiveEditControl;
            if (designEditControl == null)
            {
                return;
            }
            if (designEditControl.ProhibitUndoRedo)
            {
                return;
            }
            var designer = designEditControl.Designer;

            if (designEditControl != null && designer != null && designer.IsReadOnly)
            {
                return;
            }

            // Redo stays disabled while any transaction is started.
            if (SourceFile != null && SourceFile.TransactionManager != null && !SourceFile.TransactionManager.IsTransactionStarted)
            {
                e.CanExecute = SourceFile.TransactionManager.HasRedoableTransactions &&
                               !SourceFile.TransactionManager.IsTransactionStarted;
            }
        }

        private void OnRedo(object sender, ExecutedRoutedEventArgs e)
        {
            Redo();
        }


        private void CanSaveAs(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save As is allowed whether or not the file is dirty, but never while a transaction
            // is in progress.
            e.CanExecute = false;
            if (SourceFile != null && SourceFile.TransactionManager != null)
            {
                e.CanExecute = !SourceFile.TransactionManager.IsTransactionStarted;
            }
        }

        private void OnSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            // Passes string.Empty for the path, where OnSave passes null.
            DocumentManager.SaveDocument(this, string.Empty, null);
        }

        private void CanSave(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanWriteToStorage;
        }

        public bool CanWriteToStorage
        {
            get
            {
                // False when the file is unloaded or has no manager. Otherwise true whenever no
                // transaction is in progress, whether the file is clean or dirty.
                bool canWrite = false;
                if (SourceFile != null && SourceFile.TransactionManager != null)
                {
                    canWrite = !SourceFile.TransactionManager.IsTransactionStarted;
                }
                return canWrite;
            }
        }

        private void OnSave(object sender, ExecutedRoutedEventArgs e)
        {
            DocumentManager.SaveDocument(this, null, null);
        }

        private void OnExportDocument(object sender, ExecutedRoutedEventArgs e)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = DocumentManager.OpenDocumentFilter;
            var filterString =
                DocumentManager.GetDocumentTypeFilenameFilter(SourceFileReference.ReferencedFile.MainDefinition.
                    DocumentTypeIdentifier,
                    SourceFileReference.ReferencedFile.MainDefinition.OverridingModelDefinitionType);

            if (!String.IsNullOrEmpty(filterString))
            {
                var filters = new List<string>(saveFileDialog.Filter.Split(new[] {'|'}));
                // Filter strings alternate label and pattern, and the pattern is matched. With
                // Filter "A|*.a|B|*.b" and filterString "B|*.b", "*.b" sits at index 3, giving
                // FilterIndex 3/2+1 = 2, which is 1-based.
                var index = filters.IndexOf(filterString.Split(new[] {'|'})[1]);
                if (index >= 0)
                {
                    saveFileDialog.FilterIndex = (index / 2) + 1;
                }
            }

            // Silverlight shows file dialogs only from a user-initiated handler, so the dialog
            // opens before the file is serialized.
            if (saveFileDialog.ShowDialog().Value)
            {
                // The whole byte array is written, and the using block closes the stream even if
                // Write throws.
                var data = SourceFileReference.ReferencedFile.Save();
                using (Stream w = saveFileDialog.OpenFile())
                {
                    w.Write(data, 0, data.Length);
                    w.Flush();
                }
            }
        }
        /// <summary>
        /// The explicit implementation hands IPersistableDocument the typed reference.
        /// </summary>
        IReferencedFileProjectItem IPersistableDocument.Envoy
        {
            get { return SourceFileReference; }
        }

        /// <summary>
        /// Gets or sets the full path to the storage location for this document.
        /// </summary>
        public string StoragePath
        {
            get
            {
                return SourceFileReference.FullStoragePath;
            }
            set
            {
                SourceFileReference.FullStoragePath = value;
            }
        }

        /// <summary>
        /// Gets whether or not the diagram is dirty.
        /// </summary>
        public bool IsDirty
        {
            // Requires the referenced file to be loaded, because SourceFile is null otherwise.
            get { return SourceFile.TransactionManager.IsDirty; }
        }

        /// <summary>
        /// Gets whether or not the referenced file has been modified since it
        /// was imported.
        /// </summary>
        public bool NewlyImported
        {
            get { return SourceFileReference.NewlyImported; }
        }

        /// <summary>
        /// Gets whether or not the referenced file is persistent.
        /// </summary>
        public bool Persistent
        {
            get { return SourceFileReference.Persistent; }
        }

        /// <summary>
        /// Saves the document bytes to storage.
        /// </summary>
        /// <param name="dispatcher">The dispatcher to use for tasks running on the main thread.  This can be
        /// null if the function is being called on the main thread.</param>
        /// <param name="saveComplete">Method to call when the save task is complete.</param>
        public virtual void WriteToStorage(Dispatcher dispatcher, SaveComplete saveComplete)
        {
            SourceFileReference.WriteToStorage(dispatcher, saveComplete);
        }
    }
}
