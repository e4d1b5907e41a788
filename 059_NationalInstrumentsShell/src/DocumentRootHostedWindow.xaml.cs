using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Hosts the document window for docking.  This also handles closing the document window.
    /// </summary>
    public partial class DocumentRootHostedWindow : UserControl, IHostedDocumentEditor, IDisposable
    {
        /// <summary>
        /// Required non-null. The constructor, Preclose and Dispose all use it.
        /// </summary>
        private StudioWindow _owner;
        /// <summary>
        /// Set once Preclose hands the close off as pending. After that, every Preclose answers
        /// false.
        /// </summary>
        private bool _closePending;
        private bool _forceClose;

        /// <summary>
        /// Construct a new root hosted window.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public DocumentRootHostedWindow(StudioWindow owner)
        {
            _owner = owner;
            InitializeComponent();

            // Paired with UnRegisterHostedDocumentEditor in Dispose(true).
            _owner.RegisterHostedDocumentEditor(this);

            GotFocus += HandleGotFocus;
            Loaded += HandleLoaded;

            // these are required to stop the events from going up to the parent app
            DocumentEditControl.AddDocumentEditControlActivatedHandler(this, HandleDocumentEditControlActivated);
            DocumentEditControl.AddSelectionChangedHandler(this, OnSelectionChanged);
            DocumentEditControl.AddNewObjectAddedHandler(this, OnPlacementRelease);
           
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // The control can load before an editor is assigned, and then there is nothing to
            // activate.
            if (DocumentEditor == null)
                return;
            DocumentEditor.Activate();
        }

        private void OnPlacementRelease(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void HandleDocumentEditControlActivated(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void HandleGotFocus(object sender, RoutedEventArgs e)
        {
            if (_owner != null && DocumentEditor != null)
                DocumentEditor.Activate();
        }

        #region IHostedDocumentEditor Members

        /// <summary>
        /// Gets the document for this editor.
        /// </summary>
        public Document Document
        {
            get 
            {
                // Null while no editor is hosted.
                if (DocumentEditor != null)
                    return DocumentEditor.Document;
                
                return null;
            }
        }

        /// <summary>
        /// Occurs when the file is sileltly closing.
        /// </summary>
        public bool SilentClose
        {
            get;
            set;
        }

        /// <summary>
        /// A single function for asking if the document can close.
        /// </summary>
        /// <param name="precloseComplete">The Envoy called if a preclose is required.</param>
        /// <returns>True if the document can close.</returns>
        public bool Preclose(SaveComplete precloseComplete)
        {
            // Forced or silent closes skip the document's close checks and always allow closing.
            if (_forceClose || SilentClose)
                return true;

            if (_closePending)
                return false;

            // Only editors whose edit control already exists are offered, so asking never creates
            // one.
            DocumentCloseEditorState state = Document.CanCloseEditors(GetCreatedEditors(), precloseComplete);
            // Both PromptUser and CloseImmediately return true here. Every other state defers the
            // close and returns false.
            if (state == DocumentCloseEditorState.PromptUser)
            {
                DocumentRootWindow.CanCloseEditorDefaultSave(Dispatcher, _owner.DocumentManager, Document, precloseComplete);
            }
            else if (state != DocumentCloseEditorState.CloseImmediately)
            {
                // Remember the deferral so repeated close requests don't start the check again.
                _closePending = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes this editor.
        /// </summary>
        public void Close()
        {
            if (DocumentEditor != null)
            {
                // Commands are disconnected before the editor closes, mirroring ConnectCommands in
                // the setter.
                DocumentEditor.Document.DisconnectCommands(this);
                DocumentEditor.Close();
                _layoutRoot.Children.Clear();
            }

            // The children are already cleared at this point, so the setter skips its own teardown
            // and adds nothing.
            DocumentEditor = null; 
        }
        #endregion

        /// <summary>
        /// Gets the list of created document editors.
        /// </summary>
        private IList<DocumentEditControl> GetCreatedEditors()
        {
            List<DocumentEditControl> editors = new List<DocumentEditControl>();
            if (DocumentEditor != null)
            {
                // Editors without a created edit control are skipped rather than forced into
                // existence.
                foreach (DocumentEditorItem document in DocumentEditor.Editors.OfType<DocumentEditorItem>().Where(editor => editor.EditControlCreated))
                    editors.Add(document.EditControl);
            }

            return editors;
        }

        /// <summary>
        /// Gets the actual editor box.
        /// </summary>
        public FrameworkElement Editor
        {
            get { return this; }
        }

        /// <summary>
        /// Gets or sets the document editor for this document root hosted window.
        /// </summary>
        public DocumentEditor DocumentEditor
        {
            get
            {
                // The grid's only child is always the editor. Anything else placed in _layoutRoot
                // would break this cast.
                if (_layoutRoot.Children.Count > 0)
                    return (DocumentEditor)_layoutRoot.Children[0];

                return null;
            }
            set
            {
                // The hosted editor is closed and disconnected before a replacement is added.
                // Assigning the same instance closes it and then adds it back.
                if (_layoutRoot.Children.Count != 0)
                {
                    DocumentEditor.Document.DisconnectCommands(this);
                    DocumentEditor.Close();
                    _layoutRoot.Children.Clear();
                }
                if (value != null)
                {
                    _layoutRoot.Children.Add(value);
                    // Commands stay connected only while the document is hosted here.
                    value.Document.ConnectCommands(this);
                }
            }
        }

        /// <summary>
        /// Destructs this instance of DocumentRootHostedWindow.
        /// </summary>
        ~DocumentRootHostedWindow()
        {
            // Finalizer path. Managed objects are touched only when disposing, so this does
            // nothing.
            Dispose(false);
        }

        /// <summary>
        /// Disposes of the root hosted window.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of the root hosted window.
        /// </summary>
        /// <param name="disposing">True if disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unregisters first so the owner stops addressing this window while it closes.
                _owner.UnRegisterHostedDocumentEditor(this);
                
                if (DocumentEditor != null)
                    Close();
            }
        }
    }
}
