using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for NetworkConfigurationDialog.xaml
    /// </summary>
    public partial class NetworkConfigurationDialog : INotifyPropertyChanged
    {
        /// <summary>Initializes a new instance of the <see cref="NetworkConfigurationDialog"/> class.</summary>
        /// <param name="hostName">Hostname for the configured system.</param>
        /// <param name="networkInterfaceViewModels">The network interface view models.</param>
        public NetworkConfigurationDialog(string hostName, IReadOnlyCollection<NetworkInterfaceViewModel> networkInterfaceViewModels)
        {
            Title = String.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.NetworkInterfaceCommands_NetworkSettingsDialogTitle, hostName);

            InitializeComponent();
            // The list must exist before the handlers are attached, because the handler adds to
            // it.
            _dirtyViewModels = new List<NetworkInterfaceViewModel>();
            foreach (var viewmodel in networkInterfaceViewModels)
            {
                viewmodel.PropertyChanged += InterfaceViewModel_PropertyChanged;
            }
            Interfaces = networkInterfaceViewModels;
            // First() throws on an empty collection, so at least one view model is required.
            SelectedInterface = Interfaces.First();

            // Bindings under MainGrid resolve against the dialog itself.
            MainGrid.DataContext = this;
        }

        /// <summary>Gets the interfaces supported by the device.</summary>
        public IEnumerable<NetworkInterfaceViewModel> Interfaces { get; private set; }

        /// <summary>Gets or sets the interface selected for editing.</summary>
        public NetworkInterfaceViewModel SelectedInterface
        {
            get
            {
                return _selectedInterface;
            }
            set
            {
                // Selection is compared by reference, so only choosing a different instance raises
                // the change.
                if (!ReferenceEquals(_selectedInterface, value))
                {
                    _selectedInterface = value;
                    OnPropertyChanged("SelectedInterface");
                }
            }
        }

        /// <summary>Gets a value indicating whether there are changes to save.</summary>
        /// <value><c>true</c> if any interface has been modified; otherwise, <c>false</c>.</value>
        public bool CanSave => _dirtyViewModels.Any();

        /// <summary>Gets the network interface view models that have been modified.</summary>
        /// <value>The modified network interface view models.</value>
        public IEnumerable<NetworkInterfaceViewModel> DirtyViewModels => _dirtyViewModels;
        
        private void InterfaceViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
            var viewModel = sender as NetworkInterfaceViewModel;
            // Every property change is watched, and a view model is added once, the first time it
            // reports dirty. This handler never removes it.
            if (viewModel != null && viewModel.IsDirty && !_dirtyViewModels.Contains(viewModel))
            {
                _dirtyViewModels.Add(viewModel);
                OnPropertyChanged("CanSave");
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Called when [property changed].</summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region User Interactions

        private NetworkInterfaceViewModel _selectedInterface;
        private readonly List<NetworkInterfaceViewModel> _dirtyViewModels;

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Moving focus to the grid makes a focused text box lose focus, which commits its WPF
            // binding before Apply is clicked.
            MainGrid.Focus();
        }


        private void Apply_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancel empties DirtyViewModels, so callers see no edits even though the view models
            // themselves remain dirty.
            _dirtyViewModels.Clear();
            DialogResult = false;
            Close();
        }

        #endregion
    }
}
