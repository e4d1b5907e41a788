using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Interaction logic for DataGridColumnWidthsEditorControl.xaml
    /// </summary>
    public partial class DataGridColumnWidthsEditorControl : UserControl, ISelectionChangedObserver
    {
        private System.Windows.Input.ICommand _autoSizeCommand;

        /// <summary>
        /// Initializes a new instance of DataGridColumnWidthsEditorControl
        /// </summary>
        public DataGridColumnWidthsEditorControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Attaches the visual to the selected models
        /// </summary>
        /// <param name="selectedItems">Selected models</param>
        /// <param name="host">Application instance</param>
        /// <param name="site">Document edit site</param>
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first data grid in the selection is edited; an empty or grid-free selection
            // leaves the previous view model and data context unchanged.
            var firstSupporting = selectedItems.OfType<LVDataGridViewModelBase>().FirstOrDefault();
            if (firstSupporting != null)
            {
                ViewModel = new DataGridColumnWidthsEditorDataModel(firstSupporting);
                DataContext = ViewModel;
            }

        }

        /// <summary>
        /// The view model of the data grid column widths swatch
        /// </summary>
        public DataGridColumnWidthsEditorDataModel ViewModel { get; set; }

        /// <summary>
        /// Detaches this instance.
        /// </summary>
        public void Detach()
        {
            // Clearing both drops the references to the selected grid; the cached command is kept
            // and would fail if invoked while detached.
            ViewModel = null;
            DataContext = null;
        }
        /// <summary>
        /// The command that fires when the 'Auto Size Columns' button is clicked
        /// </summary>
        public System.Windows.Input.ICommand AutoSizeCommand
        {
            get
            {
                if (_autoSizeCommand == null)
                {
                    // Created lazily and cached so bindings always see the same command instance;
                    // the null second argument leaves it always enabled.
                    _autoSizeCommand = new RelayCommand(HandleAutoSize, null);
                }
                return _autoSizeCommand;
            }
        }

        /// <summary>
        /// Forwards the auto size command to the view model.
        /// </summary>
        /// <param name="obj">The command argument.</param>
        private void HandleAutoSize(object obj)
        {
            // Throws if no grid was attached or after Detach, since the view model is null then.
            ViewModel.HandleAutoSize(obj);
        }
    }
}
