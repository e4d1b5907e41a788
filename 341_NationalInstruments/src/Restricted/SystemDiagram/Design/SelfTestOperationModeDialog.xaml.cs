/*
 * A self-test mode dialog that is its own DataContext. It reads a bit mask of supported modes from
 * the content, shows one option per set bit, and starts on the first supported mode. The selection
 * is held in SelfTestMode. After the window closes, the caller reads IsCanceled and
 * SelectedSelfTestMode.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Utility;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>Dialog to select the supported device self-test mode.</summary>
  internal partial class SelfTestOperationModeDialog : BaseWindow
  {
    /// <summary>
    /// This stays null until a button handler runs, so closing the window any other way reads as
    /// canceled.
    /// </summary>
    private bool? _isCanceled;
    private readonly int _supportedSelfTestModes;

    #region Properties

    public ISystemModelContent SystemModelContent { get; }

    public bool IsCanceled => _isCanceled ?? true;

    /// <summary>
    /// This maps the chosen mode to 0, 1 or 2, and any other enum value throws.
    /// </summary>
    public int SelectedSelfTestMode
    {
      get
      {
        switch (SelfTestMode)
        {
          case SupportedDeviceSelfTestModes.Basic:
            return 0;
          case SupportedDeviceSelfTestModes.Intermediate:
            return 1;
          case SupportedDeviceSelfTestModes.Full:
            return 2;
          default:
            throw new InvalidOperationException("User selected self-test mode has an invalid value.");
        }
      }
    }

    private SupportedDeviceSelfTestModes _selfTestMode = SupportedDeviceSelfTestModes.Basic;

    public SupportedDeviceSelfTestModes SelfTestMode
    {
      get { return _selfTestMode; }
      set
      {
        _selfTestMode = value;
        NotifyPropertyChanged(nameof(SelfTestMode));
      }
    }

    public Brush NIGrayCool92Brush => (Brush)PlatformBrushes.NIGrayCool92;

    public Brush NIGrayNeutral68Brush => (Brush)PlatformBrushes.NIGrayNeutral68;

    /// <summary>
    /// Bits 1, 2 and 4 gate Basic, Intermediate and Full. For example, mask 6 hides Basic and shows
    /// the other two.
    /// </summary>
    public bool ShowBasicModeOption => (_supportedSelfTestModes & 1) != 0;

    public bool ShowIntermediateModeOption => (_supportedSelfTestModes & 2) != 0;

    public bool ShowFullModeOption => (_supportedSelfTestModes & 4) != 0;

    #endregion

    public SelfTestOperationModeDialog(ISystemModelContent content)
    {
      DataContext = this;
      SystemModelContent = content;
      // The starting mode is written to the field, which raises no change notification, so it is
      // fixed before InitializeComponent, where bindings first read it. With mask 6 this picks
      // Intermediate, and with mask 0 it falls through to Full.
      _supportedSelfTestModes = content.GetValue(DiscoverySymbols.SupportedSelfTestModes);
      // A device without Basic starts on the first mode it supports.
      if (!ShowBasicModeOption)
        _selfTestMode = ShowIntermediateModeOption ? SupportedDeviceSelfTestModes.Intermediate : SupportedDeviceSelfTestModes.Full;

      InitializeComponent();

      SetTitle();
    }

    private void SetTitle()
    {
      var deviceHardwareAlias = SystemModelContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareAlias);
      Title = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SelfTestOperationModeDialog_Title, deviceHardwareAlias);
    }

    private void OnClose(object sender, RoutedEventArgs e)
    {
      // This marks the dialog as accepted before closing, which IsCanceled reports as false.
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

    internal static bool DeviceSupportsMultipleSelfTestModes(ISystemModelContent device)
    {
      // This is true for any mask above 1. Mask 1 (Basic only) gives false and mask 3 gives true.
      return device.CheckValue(DiscoverySymbols.SupportedSelfTestModes, v => v > 1);
    }
  }
}
