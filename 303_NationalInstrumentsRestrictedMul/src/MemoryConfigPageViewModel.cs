using System;
using System.Windows;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using System.Globalization;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.Resources;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.Restricted.Comparison.ViewModel.Preferences;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
    /// <summary>
    /// Associates configuration information with consituent views.
    /// </summary>
    public class MemoryConfigPageViewModel : ViewModelBase, IConfigurableNodeDialogPageViewModel
    {
        private readonly MemoryNode _node;
        private readonly IDataInitialization _dataInitialization;

        /// <summary>
        /// Associates passed in configuration object with the view model and child
        /// view models.
        /// </summary>
        /// <param name="node">A MemoryNode configuration object.</param>
        public MemoryConfigPageViewModel(MemoryNode node)
        {
            // Every setter on this view model writes straight to the node, so changes take effect
            // while the dialog is still open.
            _node = node;
            _dataInitialization = _node.DataInitialization;
            DataInitializationContext = new DataInitializationViewModel(_dataInitialization);
            // This ties NumberOfElements and MaxNumberOfElements of the initialization to the
            // properties of the same names here, so changes made elsewhere reach the view.
            PropertyBinder.BindPropertyChange<IDataInitialization, int>(_dataInitialization, obj => obj.NumberOfElements, "NumberOfElements");
            PropertyBinder.BindPropertyChange<IDataInitialization, int>(_dataInitialization, obj => obj.MaxNumberOfElements, "MaxNumberOfElements");
            
          }

        /// <summary>
        /// Gets the DataInitializationViewModel object
        /// </summary>
        public DataInitializationViewModel DataInitializationContext { get; }

        /// This is the string that will appear in the Memory Size field of the 
        /// node configuration page UI.
        public string MemorySize
        {
            // The size is the byte count in invariant culture followed by localized units. It is
            // derived from the initialization, so the NumberOfElements setter raises it.
            get { return (_dataInitialization.DataSizeInBytes).ToString(CultureInfo.InvariantCulture) + LocalizedStrings.MemoryConfigPageViewModel_MemorySize_Units; }
        }

        /// <summary>
        /// Number of reads per iteration configuration.
        /// </summary>
        /// <value>An unsigned value.</value>
        public uint ReadsPerIteration
        {
            get { return _node.ReadsPerIteration; }
            set
            {
                _node.ReadsPerIteration = value;
                OnPropertyChanged(PropertyNameHelper.GetPropertyName(() => ReadsPerIteration));
            }
        }

        /// <summary>
        /// Number of writes per iteration configuration.
        /// </summary>
        /// <value>An unsigned value.</value>
        public uint WritesPerIteration
        {
            get { return _node.WritesPerIteration; }
            set
            {
                _node.WritesPerIteration = value;
                OnPropertyChanged(PropertyNameHelper.GetPropertyName(() => WritesPerIteration));
            }
        }

        /// <summary>
        /// Execution Order configuration.
        /// </summary>
        /// <value>An integer value.</value>
        public int ExecutionOrder
        {
            // This is bound to the combo box SelectedIndex, so the item order in the XAML must
            // match the numeric values of ExecutionOrder. The setter casts without a range check,
            // and CreateDfir throws on a value outside the enum.
            get { return (int)_node.ExecutionOrder; }
            set
            {
                _node.ExecutionOrder = (ExecutionOrder)value;
                OnPropertyChanged(PropertyNameHelper.GetPropertyName(() => ExecutionOrder));
            }
        }

        /// <summary>
        /// Tab header.
        /// </summary>
        /// <remarks>There's only one tab or page in this dialog, so use an empty string as 
        ///          the tab header string.</remarks>
        public string Title { get { return string.Empty; } }

        /// <summary>
        /// Dialog view UI.
        /// </summary>
        /// <value>A read only user control.</value>
        public FrameworkElement PageView
        {
            // Each get builds a new view bound to this instance.
            get { return new MemoryNodeConfigPageView { DataContext = this }; }
        }

        /// <summary>
        /// Number of elements in the data initialization
        /// </summary>
        public int NumberOfElements
        {
            get => _dataInitialization.NumberOfElements;
            set
            {
                _dataInitialization.NumberOfElements = value;
                // This raises MemorySize because the size depends on the element count.
                // NumberOfElements itself is tied to the initialization in the constructor.
                OnPropertyChanged(PropertyNameHelper.GetPropertyName(() => MemorySize));
            }
        }

        /// <summary>
        /// Max number of elements
        /// </summary>
        public int MaxNumberOfElements => _dataInitialization.MaxNumberOfElements;
    }
}
