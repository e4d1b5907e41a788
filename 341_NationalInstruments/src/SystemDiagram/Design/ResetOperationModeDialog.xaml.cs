using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    internal partial class ResetOperationModeDialog : BaseWindow, INotifyPropertyChanged
    {
        private bool? _isCanceled;
        /// <summary>
        /// Reinitialize hardware is the default selection until the user picks another mode.
        /// </summary>
        private SupportedDeviceResetModes _selectedResetMode = SupportedDeviceResetModes.ReinitializeHardware;

        /// <summary>
        /// Constructor for ResetOperationModeDialog.
        /// </summary>
        /// <param name="content">System Model item used to query data.</param>
        public ResetOperationModeDialog(ISystemModelContent content)
        {
            // The data context is set before InitializeComponent so the XAML brush bindings
            // resolve against this window.
            DataContext = this;
            // The content is assigned before SetTitle, which reads the hardware alias from it.
            SystemModelContent = content;
            InitializeComponent();
            SetTitle();
        }

        public ISystemModelContent SystemModelContent { get; }

        ///<inheritdoc/>
        public bool IsCanceled
        {
            // Unset means the window was closed without OK or Cancel, for example from the title
            // bar, and that counts as canceled.
            get => _isCanceled ?? true;
        }
        /// <summary>
        /// Gets the currently specified operation mode based on radio button selection.
        /// </summary>
        public int SelectedOperationMode => SelectedSupportedMode.ToOperationMode();

        /// <summary>
        /// Gets or sets the currently selected radio button operation mode.
        /// </summary>
        public SupportedDeviceResetModes SelectedSupportedMode
        {
            get => _selectedResetMode;
            set
            {
                _selectedResetMode = value;
                NotifyPropertyChanged(nameof(SelectedSupportedMode));
            }
        }

        /// <summary>
        /// NI Gray Cool 92
        /// </summary>
        public Brush NIGrayCool92Brush => PlatformBrushes.NIGrayCool92;

        /// <summary>
        /// NI Gray Neutral 68
        /// </summary>
        public Brush NIGrayNeutral68Brush => PlatformBrushes.NIGrayNeutral68;

        private void SetTitle()
        {
            // Falls back to the symbol's provided default when the device has no alias set.
            var deviceName = SystemModelContent.GetValueOrProvidedSymbolDefault<string>(DiscoverySymbols.HardwareAlias);
            Title = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ResetOperationModeDialog_Title, deviceName);
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            _isCanceled = false;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            _isCanceled = true;
            Close();
        }

        /// <summary>
        /// Property changed event for ResetOperationModeDialog.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Determines whether device supports all three supported device reset modes.
        /// This is intended to indicate if the state of a device can be changed.
        /// True indicates that the state of the device is changeable by the user.
        /// False indicates that the state of the device is fixed and cannot be changed by the user.
        /// Ex: An embedded device such as a Slice Cluster cannot change operation modes so the device content will
        /// return false and the state of the operation mode radio button control will be set to disabled.
        /// </summary>
        /// <param name="device">Device to query operation mode from.</param>
        /// <returns>True with 3 supported modes, False otherwise.</returns>
        public static bool DeviceSupportsMultipleResetModes(ISystemModelContent device)
        {
            // The value 3 is the mask of the two low reset mode bits. Both must be set: a value of
            // 3 or 7 passes, while 1 or 2 fails.
            const int allResetModes = 3;
            return device.CheckValue(DiscoverySymbols.SupportedResetModes, (v) => (v & allResetModes) == allResetModes);
        }

        /// <summary>
        /// Gets the operation mode from a device's corresponding system symbol.
        /// This method can only be called on devices that do NOT support multiple restet modes.
        /// </summary>
        /// <param name="device">Device to query operation mode from.</param>
        /// <returns>OperationMode</returns>
        public static int GetOperationModeFromDevice(ISystemModelContent device)
        {
            // Callers must first check that the device does not support multiple modes. Otherwise
            // this asserts, but it still goes on and converts the raw value.
            Log.Assert(1539912664, !DeviceSupportsMultipleResetModes(device), "This method must not be called when the device supports multiple modes.");
            // The stored symbol value is cast straight to the enum, so it must be a valid
            // SupportedDeviceResetModes value.
            return ((SupportedDeviceResetModes)(device.GetValue<int>(DiscoverySymbols.SupportedResetModes))).ToOperationMode();
        }
    }
}
