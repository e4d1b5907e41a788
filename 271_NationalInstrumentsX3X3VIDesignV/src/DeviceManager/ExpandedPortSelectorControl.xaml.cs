using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using NationalInstruments.X3.Model;
using System.Windows.Threading;
using NationalInstruments.X3.X3VI.Design.ViewModel.DeviceManager;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.X3VI.Design.View.DeviceManager
{
    /// <summary>
    /// Control for configuring the physical properties of a port using
    /// AutoID.
    /// </summary>
    public partial class ExpandedPortSelectorControl : UserControl, IWeakEventListener
    {
        #region Dependency Properties

        /// <summary>
        /// Dependecy property for configured
        /// </summary>
        public static readonly DependencyProperty IsConfiguredProperty = DependencyProperty.Register(
            name: "IsConfigured",
            propertyType: typeof(bool),
            ownerType: typeof(ExpandedPortSelectorControl),
            typeMetadata: null);

        /// <summary>
        /// Dependency property for PortID
        /// </summary>
        public static readonly DependencyProperty PortIDProperty = DependencyProperty.Register(
            name: "PortID",
            propertyType: typeof(string),
            ownerType: typeof(ExpandedPortSelectorControl),
            typeMetadata: null);   

        /// <summary>
        /// Property IsConfigured
        /// </summary>
        public bool IsConfigured
        {
            get { return (bool)GetValue(IsConfiguredProperty); }
            set { SetValue(IsConfiguredProperty, value); }
        }
        /// <summary>
        /// Property PortID
        /// </summary>
        public string PortID
        {
            get { return (string)GetValue(PortIDProperty); }
            set { SetValue(PortIDProperty, value); }
        }
        
        /// <summary>
        /// Property HardwareValue
        /// </summary>
        public static readonly DependencyProperty HardwareValueProperty = DependencyProperty.Register(
            name: "HardwareValue",
            propertyType: typeof(string),
            ownerType: typeof(ExpandedPortSelectorControl),
            typeMetadata: new PropertyMetadata(OnHardwareValueChange));

        /// <summary>
        /// Property HardwareValue
        /// </summary>
        public string HardwareValue
        {
            get { return (string)GetValue(HardwareValueProperty); }
            set { SetValue(HardwareValueProperty, value); }
        }

        #endregion

        private static void OnHardwareValueChange(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ExpandedPortSelectorControl me = (ExpandedPortSelectorControl)sender;
            // A null new value leaves the text block showing the previous hardware text instead of
            // clearing it.
            if (args.NewValue != null)
            {
                string hwValue = (string)args.NewValue;
                me.HardwareValueTextBlock.Text = hwValue;
            }
        }


        private PortSelectorViewModel _viewModel;
        /// <summary>
        /// Gets or sets the viewmodel that this control uses.
        /// </summary>
        public PortSelectorViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
            set
            {
                // Assigning the same instance again is ignored, so no second listener is
                // registered for it.
                if (value != _viewModel)
                {
                    if (_viewModel != null)
                    {
                        PropertyChangedEventManager.RemoveListener(_viewModel, this, string.Empty);
                    }
                    _viewModel = value;
                    // The control needs to listen to the viewmodel for its property updates
                    if (_viewModel != null)
                    {
                        PropertyChangedEventManager.AddListener(_viewModel, this, string.Empty);
                    }

                    // Communicate current setup of viewmodel to control
                    PortSelectorBorder.DataContext = _viewModel;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the ExpandedPortSelectorControl class.
        /// </summary>
        public ExpandedPortSelectorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Updates the view of the control according to its current viewmodel.
        /// </summary>
        public void RefreshView()
        {
            // Only relevant to physical ports
            if (this.ViewModel.IsAutoIDConfigured)
            {
                // A configured port expands to 119 to show its details; an unconfigured one
                // collapses to a 28-high strip.
                this.LayoutRoot.Height = 119;
                // The bar colour encodes direction: orange for output ports, green for input, gray
                // when nothing is configured.
                this.StatusColorBar.Background = (this.ViewModel.PortDirection == PortDirection.Output) ? Brushes.Orange : Brushes.Green;
                this.IsConfigured = true;
            }
            else
            {
                this.LayoutRoot.Height = 28;
                this.StatusColorBar.Background = Brushes.Gray;
                this.IsConfigured = false;
            }
        }

        /// <summary>
        /// Receives weak event.
        /// </summary>
        /// <param name="managerType">Manager type.</param>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        /// <returns>Return true always.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, System.EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                if (sender is PortSelectorViewModel)
                {
                    ViewModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
                }        
            }
            // Returning true reports every event as handled, including ones from other managers or
            // senders, which are ignored.
            return true;
        }

        /// <summary>
        /// On viewmodel propertychanged, update the control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // We are only interested in one specific property update.
            switch (e.PropertyName)
            {
                // This name must match the string the viewmodel raises; a renamed property there
                // silently stops the refresh.
                case "NEWSelectedHardware":
                    // Refresh view to get the port control to reflect its new configuration / unconfiguration
                    RefreshView();
                    break;

                default:
                    break;
            }            
        }
    }
}
