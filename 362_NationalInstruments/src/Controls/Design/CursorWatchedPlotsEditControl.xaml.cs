using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Interaction logic for CursorWatchedPlotsEditControl.xaml.
    /// </summary>
    public partial class CursorWatchedPlotsEditControl : UserControl,
        ISelectionChangedObserver
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CursorWatchedPlotsEditControl"/> class.
        /// </summary>
        public CursorWatchedPlotsEditControl()
        {
            // The grid must exist before its focus handler can be attached.
            InitializeComponent();
            _dataGrid.GotKeyboardFocus += DataGridOnGotKeyboardFocus;
        }

        /// <summary>
        /// Editable cells pass focus on to their inner element, so a single click or tab lands in
        /// the editor.
        /// </summary>
        private void DataGridOnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
        {
            // Only move the focus when the new focus is a cell. This avoids problems with drop down controls.
            if (args.NewFocus is DataGridCell cell && !cell.IsReadOnly)
            {
                cell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Gets the data model for the editor control.
        /// </summary>
        public CursorWatchedPlotsDataViewModel ViewModel { get; set; }

        /// <inheritdoc />
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // First throws when no cursor view model is selected, so this editor expects a cursor
            // selection.
            var cursorVM = selectedItems.OfType<CursorViewModel>().First();
            ViewModel = new CursorWatchedPlotsDataViewModel(cursorVM);
            DataContext = ViewModel;
        }

        /// <inheritdoc />
        public void Detach()
        {
            // Nothing is unhooked from the view model here; only references are dropped.
            ViewModel = null;
            DataContext = null;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Fixes the viewport size to consider scrollbars when calculating column widths.
            _dataGrid.Width = arrangeBounds.Width;

            return base.ArrangeOverride(arrangeBounds);
        }
    }
}
