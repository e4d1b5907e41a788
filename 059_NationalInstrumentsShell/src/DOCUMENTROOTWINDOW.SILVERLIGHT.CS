using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Divelements.SandDock;
using Divelements.SandDock.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Defines the class <c>_identifier_</c>.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
   
    public class DocumentRootWindow : DocumentWindow
    {
        private bool _closePending;  // document is waiting for save complete callback
        private bool _forceClose;   // after save complete callback window was closed
        private WindowTab _windowTab;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentRootWindow" /> class.
        /// </summary>
        /// <param name="owner">Owner.</param>
        /// <param name="site">Dock site.</param>
        public DocumentRootWindow(StudioWindow owner, DockSite site)
            : base(site, string.Empty)
        {
            // We can't float document windows
            DockingRules.AllowFloat = false;
            Owner = owner;
            SilentClose = false;

            CloseMethod = WindowCloseMethod.Hide;

            Closing += new EventHandler<CancelEventArgs>(DocumentRootWindow_Closing);
            Closed += new EventHandler(DocumentRootWindow_Closed);
            Loaded += new RoutedEventHandler(DocumentRootWindow_Loaded);

            Unloaded += new RoutedEventHandler(DocumentRootWindow_Unloaded);
        }

        /// <summary>
        /// Gets the <c>_identifier_</c>.
        /// </summary>
        public Document Document
        {
            get
            {
                if (Editor != null)
                {
                    return Editor.Document;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        public bool SilentClose { get; set; }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        private StudioWindow Owner { get; set; }

        internal static void CanCloseEditorDefaultSave(Dispatcher dispatcher, IDocumentManager documentManager, Document document, SaveComplete complete)
        {
            dispatcher.BeginInvoke(new Action(
                () =>

                    documentManager.PromptToSaveOnClose(document, true, complete)));
        }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        private WindowTab WindowTab
        {
            get
            {
                if (_windowTab == null)
                {
                    _windowTab = VisualTreeWalker.FindVisualChild<WindowTab>(Owner, tab => object.ReferenceEquals(tab.Window, this));
                }
                return _windowTab;
            }
            set
            {
                _windowTab = value;
            }
        }

        private void DocumentRootWindow_Closing(object sender, CancelEventArgs e)
        {
            // Force close, just let it happen
            // May be set after can close complete callback
            if (_forceClose || SilentClose)
            {
                return;
            }

            if (_closePending)
            {
                e.Cancel = true;
                return;
            }

            DocumentCloseEditorState documentCloseEditorState = Document.CanCloseEditors(GetCreatedEditors(), CanCloseComplete);
            if (documentCloseEditorState == DocumentCloseEditorState.WaitForDelegate
                || documentCloseEditorState == DocumentCloseEditorState.PromptUser)
            {
                if (documentCloseEditorState == DocumentCloseEditorState.PromptUser)
                {
                    CanCloseEditorDefaultSave(Dispatcher, Owner.DocumentManager, Document, CanCloseComplete);
                }
                _closePending = true;
                e.Cancel = true;
                return;
            }

            if (documentCloseEditorState == DocumentCloseEditorState.CancelClose)
            {
                e.Cancel = true;
                return;
            }
        }

        private void DocumentRootWindow_Closed(object sender, EventArgs e)
        {
            if (Editor != null)
            {
                Editor.Document.DisconnectCommands(this);
                Editor.Close();
            }

            if (Owner.ActiveEditor == Editor && !Owner.SwitchToPreviousEditor(this))
            {
                // No previous editor
                Owner.UpdateActiveEditor(null, false);
            }

            Editor = null;
        }

        private void DocumentRootWindow_Loaded(object sender, EventArgs e)
        {
            if (WindowTab != null)
            {
                var ele = WindowTab as UIElement;
                ele.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnTabClick), true);
            }
        }

        private void DocumentRootWindow_Unloaded(object sender, EventArgs e)
        {
            if (WindowTab != null)
            {
                var ele = WindowTab as UIElement;
                ele.RemoveHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnTabClick));
                WindowTab = null;
            }
        }

        private DateTime _lastTabClick;
        private void OnTabClick(object sender, MouseButtonEventArgs e)
        {
            if (Owner.ActiveEditor == Editor)
            {
                TextBlock text = e.OriginalSource as TextBlock;
                if (text != null)
                {
                    // Double Click is not supported on the Window tab.
                    // SandDock has override for double click but not for Silverlight so hack it.
                    var time = DateTime.Now;
                    if ((time - _lastTabClick).TotalMilliseconds < 300)
                    {
                        _lastTabClick = default(DateTime);
                        if (DocumentCommands.DocumentTabDoubleClick.CanExecute(WindowTab, this as IInputElement))
                        {
                            DocumentCommands.DocumentTabDoubleClick.Execute(WindowTab, this);
                        }
                    }
                    else
                    {
                        _lastTabClick = time;
                    }
                }
            }
        }

        private void CanCloseComplete(bool success, Exception e)
        {
            if (success)
            {
                _forceClose = true;
                Close();
            }
            else
            {
                _closePending = false;
                _forceClose = false;
            }
        }

        private IList<DocumentEditControl> GetCreatedEditors()
        {
            List<DocumentEditControl> editControls = new List<DocumentEditControl>();
            if (Editor != null)
            {
                foreach (DocumentEditorItem editor in
                    Editor.Editors.OfType<DocumentEditorItem>().Where(editor => editor.EditControlCreated))
                {
                    editControls.Add(editor.EditControl);
                }
            }

            return editControls;
        }

        /// <summary>
        /// Gets or sets the <c>_identifier_</c>.
        /// </summary>
        internal DocumentEditor Editor
        {
            get
            {
                return Content as DocumentEditor;
            }
            set
            {
                ClearValue(ToolWindow.TitleProperty);
                if (value != null)
                {

                    Binding titleBinding = new Binding("Document.DirtyDocumentName");
                    titleBinding.Source = value;
                    SetBinding(ToolWindow.TitleProperty, titleBinding);
                }

                Content = value;

                if (value != null)
                {
                    TabImage = value.Document.SmallDocumentIcon;
                } 
                if (value != null)
                {
                    value.Document.ConnectCommands(this);
                }
            }
        }
    }
}
