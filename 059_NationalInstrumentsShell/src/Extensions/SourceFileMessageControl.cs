/*
 * Shows the active document's messages in a grid, sorted from highest to lowest severity, and
 * jumps to the element a message points at. A one-way binding on the DataContext feeds the private
 * AllMessages dependency property. Its change callback hands the new message group to a lazily
 * created SortedMessagesCollection, and the grid's ItemsSource is bound to that collection.
 * Selecting a message by double-click or the show-node handler focuses the document editor, keeps
 * the enclosing tool window from hiding, and asks the edit site to locate the message's hint
 * element.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.Shell.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.Shell.Extensions
{
    /// <summary>
    /// Interaction logic for SourceFileMessageControl.xaml
    /// </summary>
    public partial class SourceFileMessageControl : UserControl, IMessageWindow
    {
        /// <summary>
        /// Private registration whose change callback is what pushes each new message group into
        /// the sorted collection.
        /// </summary>
        private static readonly DependencyProperty _allMessagesProperty =
            DependencyProperty.Register(
                "AllMessages",
                typeof(MessageGroup),
                typeof(SourceFileMessageControl), new PropertyMetadata(OnAllMessagesDependencyPropertyChanged));

        /// <summary>
        /// Highlights a message.
        /// </summary>
        /// <param name="message">The message to highlight.</param>
        public void HighlightMessage(Message message)
        {
            // Selection is assigned directly, so a message not in the grid's current items is not
            // selected.
            _messageGrid.SelectedItem = message;
        }

        /// <summary>
        /// Show the messages.
        /// </summary>
        /// <param name="messages">The messages to show.</param>
        public void HighlightMessages(IList<Message> messages)
        {
            // An empty list leaves the current selection unchanged, and only the first message of
            // a longer list is selected.
            if (messages.Count > 0)
                _messageGrid.SelectedItem = messages[0];
        }

        /// <summary>
        /// Construct the message control.
        /// </summary>
        public SourceFileMessageControl()
            : base()
        {
            // Workaround for STUD00011049: This call initializes the already installed MessageAdornerFlags mapper 
            // with the classes that need to be loaded as a whole CompositionContainer.
            DesignerEditControl.InitializeShowMessageAdorners();

            InitializeComponent();

            // Bind to the messages of the active document
            var binding = new Binding()
            {
                Path = new PropertyPath("Value.ActiveDocument.SourceFile.AllMessages"),
                Mode = BindingMode.OneWay,
            };
            // The path is resolved against the DataContext, so it updates only when the
            // DataContext exposes a Value whose active document has a source file with
            // AllMessages.
            this.SetBinding(_allMessagesProperty, binding);

            // Bind the grid to the sorted messages
            AutomationProperties.SetName(_messageGrid, "MessageGrid");
            // The source is this control, and reading AllMessagesSorted here creates the
            // collection before any messages arrive.
            _messageGrid.SetBinding(DataGrid.ItemsSourceProperty, new Binding("AllMessagesSorted") { Source = this });
        }

        private MessageGroup AllMessages
        {
            get { return (MessageGroup)GetValue(_allMessagesProperty); }
            set { SetValue(_allMessagesProperty, value); }
        }

        /// <summary>
        /// Static because dependency property callbacks receive the owning object as sender rather
        /// than an instance.
        /// </summary>
        private static void OnAllMessagesDependencyPropertyChanged(
            DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            SourceFileMessageControl messageControl = sender as SourceFileMessageControl;
            if (messageControl != null)
            {
                messageControl.UpdateSortedMessages();
            }
        }

        private void UpdateSortedMessages()
        {
            // Reading AllMessagesSorted creates the collection if needed, so the assignment below
            // always runs, including for a null group.
            if (this.AllMessagesSorted != null)
            {
                // Assigning the group unhooks the previous group's change events, clears the list
                // and re-sorts the new group's messages.
                this._sortedMessages.AllMessages = this.AllMessages;
            }
        }

        /// <summary>
        /// Backing field created on first read of AllMessagesSorted, and replaced nowhere, so the
        /// grid keeps one collection instance.
        /// </summary>
        SortedMessagesCollection _sortedMessages;
        /// <summary>
        /// The message list, sorted by severity from highest to lowest.
        /// </summary>
        public SortedMessagesCollection AllMessagesSorted
        {
            get
            {
                if (this._sortedMessages == null)
                {
                    this._sortedMessages = new SortedMessagesCollection();
                }
                return this._sortedMessages;
            }
        }

        private void OnShowNode(object sender, RoutedEventArgs e)
        {
            HighlightSelectedMessage();
        }

        private void HandleGridDoubleClick(object sender, MouseButtonEventArgs e)
        {
            HighlightSelectedMessage();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void HighlightSelectedMessage()
        {
            // Nothing happens when no row is selected or the selected item is not a Message.
            Message message = _messageGrid.SelectedItem as Message;
            if (message != null)
            {
                // A DataContext that is not a BindingHelper, or whose Value is not a StudioWindow,
                // makes these casts throw.
                SourceFileDocument sourceFileDocument = ((StudioWindow)((BindingHelper)DataContext).Value).ActiveDocument as SourceFileDocument;
                // Messages without a hint element have nothing to navigate to, so they only stay
                // selected.
                if (sourceFileDocument != null && message.HintElement != null)
                {
                    DocumentEditSite documentEditSite = DocumentEditSite.GetEditSite(this);
                    if (documentEditSite != null)
                    {
                        ((DocumentEditor)documentEditSite.DocumentEditor).Focus();

                        // we need to ensure that the tool window is actually pinned, otherwise
                        // the user will see a toolwindow flash open then close
                        DependencyObject parent = VisualTreeWalker.GetParent(this);
                        // Walks up the visual tree until it reaches the hosting tool window or
                        // runs out of parents.
                        while (parent != null && !(parent is Divelements.SandDock.ToolWindow))
                        {
                            parent = VisualTreeWalker.GetParent(parent);
                        }

                        if (parent != null)
                        {
                            Divelements.SandDock.ToolWindow toolWindow = parent as Divelements.SandDock.ToolWindow;
                            // if we don't do it this way, auto-hide will cause all the messages to be disposed
                            if (!toolWindow.IsPinned)
                            {
                                // Pinning and then immediately unpinning leaves the window in its
                                // original unpinned state.
                                toolWindow.IsPinned = true;
                                toolWindow.IsPinned = false;
                            }
                        }
                        // The lookup runs after the editor has focus and the tool window has been
                        // handled, so the located element is shown in the focused editor.
                        documentEditSite.FindFrameworkElementForModelElement(
                            message.HintElement, 
                            true, 
                            true, 
                            true,
                            null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tool window exporter for messages.
    /// </summary>
    [Export(typeof(IToolWindowType))]
    [Name(typeof(SourceFileMessageControl))]
    [ExportMetadata("SmallImagePath", "")]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("ForceOpenPinned", false)]
    [ExportMetadata("UniqueID", "{72562866-AA95-49b2-BE38-4C78FE7C2B1A}")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.Startup)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Unpinned)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.Bottom)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("Weight", .5)]
    public class SourceFileMessageControlType : ToolWindowType<SourceFileMessageControl>
    {
    }
}
