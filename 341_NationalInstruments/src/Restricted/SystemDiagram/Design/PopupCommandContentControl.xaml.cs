/*
 * Builds popup content with an optional header and command visuals taken from the editor's current
 * selection commands. The constructor fills the header and populates commands once. Placement in a
 * Popup then records how to close that popup, so the close button can dismiss it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Common;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal partial class PopupCommandContentControl
    {
        /// <summary>
        /// The recycler builds the command visuals into the content panel from the selection
        /// context's command content.
        /// </summary>
        private readonly VisualRecycler _recycler = new VisualRecycler();
        private Action _closeParentAction;
        private Popup _parentPopup;

        /// <summary>
        /// Shared identity for the root command; PopulateCommands finds this popup's command tree
        /// by comparing against this exact instance.
        /// </summary>
        public static readonly ICommandEx RootCommand = new ShellRelayCommand()
        {
            LabelTitle = string.Empty,
            UniqueId = "NI.PopupCommandContentControl:Root"
        };

        public PopupCommandContentControl(string header, DocumentEditSite editSite)
        {
            InitializeComponent();
            InitializeHeader(header);
            PopulateCommands(editSite);
        }

        /// <summary>
        /// A null or empty header hides the whole header section instead of showing an empty title.
        /// </summary>
        private void InitializeHeader(string header)
        {
            if(string.IsNullOrEmpty(header))
            {
                _headerSection.Visibility = Visibility.Collapsed;
            }
            else
            {
                _header.Text = header;
            }
        }

        /// <summary>
        /// Runs when the control is re-parented. The handler on any previous popup is removed
        /// first, so a popup the control has left keeps no subscription.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);

            if (_parentPopup is Popup oldParentPopup)
            {
                oldParentPopup.Closed -= OnParentPopupClosed;
            }
            _parentPopup = null;

            // The logical parent is checked, so only direct hosting by a Popup captures a close
            // action; other parents leave _parentPopup null.
            if (LogicalTreeHelper.GetParent(this) is Popup newParentPopup)
            {
                newParentPopup.Closed += OnParentPopupClosed;
                _parentPopup = newParentPopup;
                _closeParentAction = () => newParentPopup.IsOpen = false;
            }
        }

        /// <summary>
        /// If no RootCommandContent matches RootCommand, nothing is added and the panel stays
        /// empty.
        /// </summary>
        private void PopulateCommands(DocumentEditSite editSite)
        {
            var commandVisualFactoryContext = editSite.CommandContentManager.SelectionContext;

            var popupRootCommandContent = commandVisualFactoryContext.CommandContents.OfType<RootCommandContent>().FirstOrDefault(i => i.Command == RootCommand);

            if (popupRootCommandContent != null)
            {
                var popupVisualCollectionProvider = new CollectionOrderVisualCollectionProvider(_contentPanel.Children);
                _recycler.PopulateVisuals(popupVisualCollectionProvider, popupRootCommandContent.Content, commandVisualFactoryContext);
            }
        }

        /// <summary>
        /// Does nothing until the control has been placed inside a Popup.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            _closeParentAction?.Invoke();
        }

        private void OnParentPopupClosed(object sender, EventArgs e)
        {
            ((Popup)sender).Closed -= OnParentPopupClosed;
        }
    }
}
