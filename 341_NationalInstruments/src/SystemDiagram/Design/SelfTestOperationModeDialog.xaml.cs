using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Interaction logic for SelfTestOperationModeDialog.xaml
    /// </summary>
    internal partial class SelfTestOperationModeDialog : BaseWindow
    {
        /// <summary>
        /// Stays null until OK or Cancel is clicked, so closing the window any other way counts as
        /// cancelled.
        /// </summary>
        private bool? _isCanceled;
        /// <summary>
        /// Basic is the starting selection; a device whose mask does not include Basic starts on
        /// the first mode it supports.
        /// </summary>
        private SupportedDeviceSelfTestModes _selfTestMode = SupportedDeviceSelfTestModes.Basic;
        private readonly int _supportedSelfTestModes;

        public ISystemModelContent SystemModelContent { get; }

        public SelfTestOperationModeDialog(ISystemModelContent content)
        {
            // The window is its own DataContext, so the XAML binds straight to the Show*ModeOption
            // and brush properties.
            DataContext = this;
            SystemModelContent = content;
            // Read before InitializeComponent so the visibility bindings see the bit mask on first
            // evaluation.
            _supportedSelfTestModes = content.GetValue<int>(DiscoverySymbols.SupportedSelfTestModes);
            if (!ShowBasicModeOption)
                _selfTestMode = ShowIntermediateModeOption ? SupportedDeviceSelfTestModes.Intermediate : SupportedDeviceSelfTestModes.Full;
            InitializeComponent();
            SetTitle();
        }

        /// <summary>
        /// Null, meaning no button was pressed, counts as cancelled.
        /// </summary>
        public bool IsCanceled => _isCanceled ?? true;

        /// <summary>
        /// The selected mode is turned into the operation mode value through ToOperationMode.
        /// </summary>
        public int SelectedOperationMode => SelectedSupportedMode.ToOperationMode();

        public SupportedDeviceSelfTestModes SelectedSupportedMode
        {
            get => _selfTestMode;
            set
            {
                _selfTestMode = value;
                NotifyPropertyChanged(nameof(SelectedSupportedMode));
            }
        }

        /// <summary>
        /// Gets the NIGrayCool92 color brush.
        /// </summary>
        public Brush NIGrayCool92Brush => PlatformBrushes.NIGrayCool92;

        /// <summary>
        /// Gets the NIGrayNeutral68 color brush.
        /// </summary>
        public Brush NIGrayNeutral68Brush => PlatformBrushes.NIGrayNeutral68;

        /// <summary>
        /// Specifies if the SelfTest Mode dialog should show the Basic option that causes Reset operation with Self-Test flag in Basic mode in the incoming request.
        /// </summary>
        public bool ShowBasicModeOption => (_supportedSelfTestModes & (int)SupportedDeviceSelfTestModes.Basic) != 0;

        /// <summary>
        /// Specifies if the SelfTest Mode dialog should show the Intermediate option that causes Reset operation with Self-Test flag in Intermediate mode in the incoming request.
        /// </summary>
        public bool ShowIntermediateModeOption => (_supportedSelfTestModes & (int)SupportedDeviceSelfTestModes.Intermediate) != 0;

        /// <summary>
        /// Specifies if the SelfTest Mode dialog should show the Full option that causes Reset operation with Self-Test flag in Full mode in the incoming request.
        /// </summary>
        public bool ShowFullModeOption => (_supportedSelfTestModes & (int)SupportedDeviceSelfTestModes.Full) != 0;

        /// <summary>
        /// The title shows the hardware alias, or the symbol's default when the alias is not set.
        /// </summary>
        private void SetTitle()
        {
            string hardwareAlias = SystemModelContent.GetValueOrProvidedSymbolDefault<string>(DiscoverySymbols.HardwareAlias);
            Title = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SelfTestOperationModeDialog_Title, hardwareAlias);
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

        public event PropertyChangedEventHandler PropertyChanged;
        
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Any mask value above Basic's value is taken to mean more than one mode is available to
        /// choose from.
        /// </summary>
        internal static bool DeviceSupportsMultipleSelfTestModes(ISystemModelContent device)
        {
            return device.CheckValue<int>(DiscoverySymbols.SupportedSelfTestModes, v => v > (int)SupportedDeviceSelfTestModes.Basic);
        }
    }
}
