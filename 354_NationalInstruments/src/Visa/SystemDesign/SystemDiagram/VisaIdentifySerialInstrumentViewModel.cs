/*
 * View model for a dialog that probes a serial instrument on a chosen port with user-edited
 * settings and writes those settings back to the port's system-model content on success. The
 * constructor wraps each content in a port choice, selects the first and copies that port's stored
 * baud rate, data bits, parity, stop bits and flow control into the Current* properties; choosing
 * another port repeats that copy. IdentifyAsync checks the baud rate text, disables the controls
 * and runs IdentifySerialAsync on a background thread under a spinning progress display. It then
 * re-enables the controls and either updates the content or shows a warning, and reports the
 * outcome through OperationComplete. Every bindable property change is announced through
 * INotifyPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.Visa.SystemDesign.Resources;
using NationalInstruments.Visa.SystemDesign.SystemManagement;
using NationalInstruments.Visa.SystemDesign.SystemModel;
using Symbols = NationalInstruments.Visa.SystemDesign.SystemModel.VisaSymbols;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram
{
  internal class VisaIdentifySerialInstrumentViewModel : INotifyPropertyChanged
  {
    /// <summary>
    /// Text shown in the read-only port box; it is null when built through the single-content
    /// constructor.
    /// </summary>
    private readonly string _portLocation;
    private readonly ICompositionHost _host;
    /// <summary>
    /// Starts as the general identify warning and is replaced by IdentifyAsync when the baud rate
    /// fails to parse or no instrument is found.
    /// </summary>
    private string _warningText = LocalizedStrings.IdentifySerialWarning;
    private readonly IVisaHardwareDiscovery _hardwareDiscovery;
    /// <summary>
    /// One choice per content item, in the order the content is enumerated; each choice's Value is
    /// the content itself.
    /// </summary>
    private ChoiceCommandParameterChoice[] _supportedPorts;
    private ChoiceCommandParameterChoice _currentPort;
    private string _currentBaudRate;
    private ChoiceCommandParameterChoice _currentDataBits;
    private ChoiceCommandParameterChoice _currentParity;
    private ChoiceCommandParameterChoice _currentStopBits;
    private ChoiceCommandParameterChoice _currentFlowControl;
    /// <summary>
    /// Stays false until the end of the constructor and is set false again while a probe runs.
    /// </summary>
    private bool _areControlsEnabled;

    /// <summary>
    /// Single-port form: the port is fixed, so the text box is shown instead of the drop-down and
    /// labels carry no slot prefix.
    /// </summary>
    public VisaIdentifySerialInstrumentViewModel(ISystemModelContent content, ICompositionHost host,
      IVisaHardwareDiscovery hardwareDiscovery) : this(content.ToEnumerable(), null, host, hardwareDiscovery, false)
    {
    }

    /// <summary>
    /// Multi-port form: the drop-down is shown and each label is prefixed with the slot number when
    /// the content has one.
    /// </summary>
    public VisaIdentifySerialInstrumentViewModel(IEnumerable<ISystemModelContent> content, string location,
      ICompositionHost host, IVisaHardwareDiscovery hardwareDiscovery)
      : this(content, location, host, hardwareDiscovery, true)
    {
    }

    /// <summary>
    /// The content is enumerated twice (Count, then foreach), so it must yield the same items both
    /// times; with no items, indexing _supportedPorts[0] throws IndexOutOfRangeException.
    /// </summary>
    private VisaIdentifySerialInstrumentViewModel(IEnumerable<ISystemModelContent> content, string location,
      ICompositionHost host, IVisaHardwareDiscovery hardwareDiscovery, bool canSelectPort)
    {
      _portLocation = location;
      _host = host;
      _hardwareDiscovery = hardwareDiscovery;

      _supportedPorts = new ChoiceCommandParameterChoice[content.Count()];
      var i = 0u;
      foreach (var c in content)
      {
        _supportedPorts[i++] = new ChoiceCommandParameterChoice(c, null, GetLabelForPort(canSelectPort, c));
      }
      // The field is set directly rather than through CurrentPort, so no change notification fires
      // and the settings are loaded by the explicit call below.
      _currentPort = _supportedPorts[0];
      PortDropDownVisibility = canSelectPort ? Visibility.Visible : Visibility.Collapsed;
      PortTextBoxVisibility = canSelectPort ? Visibility.Collapsed : Visibility.Visible;

      // The command starts IdentifyAsync without awaiting it; callers learn the outcome only
      // through OperationComplete.
      IdentifyCommand = new RelayCommandEx(_ => AsyncHelpers.IgnoreAwait(IdentifyAsync()));
      // Must follow the port assignment because it reads CurrentPortValue.
      UpdatePortSettingControls();

      AreControlsEnabled = true;
    }

    /// <summary>
    /// Casts back the content object that the constructor stored as the choice's Value.
    /// </summary>
    private ISystemModelContent CurrentPortValue => (ISystemModelContent) CurrentPort.Value;

    public Visibility PortDropDownVisibility { get; }
    public Visibility PortTextBoxVisibility { get; }

    public bool AreControlsEnabled
    {
      get => _areControlsEnabled;
      set
      {
        if (_areControlsEnabled != value)
        {
          _areControlsEnabled = value;
          RaisePropertyChanged();
        }
      }
    }

    /// <summary>
    /// Updates the values displayed for the port settings controls based on the current 'selected' port.
    /// </summary>
    private void UpdatePortSettingControls()
    {
      var value = CurrentPortValue;

      // The baud rate is held as free text so any value can be typed; invariant formatting keeps
      // group separators out of it.
      CurrentBaudRate = value.GetValue(Symbols.BaudRate).ToString(CultureInfo.InvariantCulture);

      var dataBits = (uint)value.GetValue(Symbols.DataBits);
      // FirstOrDefault yields null when the stored value matches none of the supported choices;
      // the same holds for the three lookups below.
      CurrentDataBits = SupportedDataBits.FirstOrDefault(v => (uint)v.Value == dataBits);

      var parity = (SerialParity)value.GetValue(Symbols.Parity);
      CurrentParity = SupportedParity.FirstOrDefault(v => (SerialParity)v.Value == parity);

      var stopBits = (SerialStopBits)value.GetValue(Symbols.StopBits);
      CurrentStopBits = SupportedStopBits.FirstOrDefault(v => (SerialStopBits)v.Value == stopBits);

      var flowControl = (SerialFlowControlModes)value.GetValue(Symbols.FlowControl);
      CurrentFlowControl = SupportedFlowControl.FirstOrDefault(v => (SerialFlowControlModes)v.Value == flowControl);
    }

    private string GetLabelForPort(bool canSelectPort, ISystemModelContent content)
    {
      var hasSlot = content.TryGetValue(NationalInstruments.SystemModel.Symbols.SlotNumber, out int slotNumber);
      var label = VisaSystemManagementUtilities.GetSerialPortBindingOrDefault(content);
      // With a selectable port and slot 3, a binding label X becomes "3: X"; otherwise the label
      // is returned unchanged.
      return canSelectPort && hasSlot ? $"{slotNumber}: {label}" : label;
    }

    #region The following are for UI display
    public string PortLocation => _portLocation;

    public string PortBindingLabel => LocalizedStrings.PortBinding;
    public string PortSettingsLabel => LocalizedStrings.PortSettings;
    public string BaudRateLabel => LocalizedStrings.BaudRate;
    public string BaudRateToolTip => LocalizedStrings.BaudRateCommand_ToolTip;
    public string DataBitsLabel => LocalizedStrings.DataBits;
    public string DataBitsToolTip => LocalizedStrings.DataBitsCommand_ToolTip;
    public string ParityLabel => LocalizedStrings.Parity;
    public string ParityToolTip => LocalizedStrings.ParityCommand_ToolTip;
    public string StopBitsLabel => LocalizedStrings.StopBits;
    public string StopBitsToolTip => LocalizedStrings.StopBitsCommand_ToolTip;
    public string FlowControlLabel => LocalizedStrings.FlowControl;
    public string FlowControlToolTip => LocalizedStrings.FlowControlCommand_ToolTip;
    public string IdentifyLabel => LocalizedStrings.IdentifyButtonText;

    public string WarningText
    {
      get => _warningText;
      set
      {
        // Unlike the other setters, this raises PropertyChanged on every assignment, even when the
        // text is unchanged.
        _warningText = value;
        RaisePropertyChanged();
      }
    }

    public ChoiceCommandParameterChoice[] SupportedPorts => _supportedPorts;
    public ChoiceCommandParameterChoice CurrentPort
    {
      get => _currentPort;
      set
      {
        // Switching ports reloads all setting controls from the new port's stored values, so edits
        // made for the previous port are discarded.
        if (!ReferenceEquals(_currentPort, value))
        {
          _currentPort = value;
          UpdatePortSettingControls();
          RaisePropertyChanged();
        }
      }
    }

    /// <summary>
    /// The choices only offer values; CurrentBaudRate is a string, so the user may enter a rate not
    /// in this list.
    /// </summary>
    public ChoiceCommandParameterChoice[] SupportedBaudRates => VisaSerialPortCommandContentService.SerialBaudRateChoices;
    public string CurrentBaudRate
    {
      get => _currentBaudRate;
      set
      {
        if (_currentBaudRate != value)
        {
          _currentBaudRate = value;
          RaisePropertyChanged();
        }
      }
    }

    public ChoiceCommandParameterChoice[] SupportedDataBits => VisaSerialPortCommandContentService.SerialDataBitsChoices;
    public ChoiceCommandParameterChoice CurrentDataBits
    {
      get => _currentDataBits;
      set
      {
        if (!ReferenceEquals(_currentDataBits, value))
        {
          _currentDataBits = value;
          RaisePropertyChanged();
        }
      }
    }

    public ChoiceCommandParameterChoice[] SupportedParity => VisaSerialPortCommandContentService.SerialParityChoices;
    public ChoiceCommandParameterChoice CurrentParity
    {
      get => _currentParity;
      set
      {
        if (!ReferenceEquals(_currentParity, value))
        {
          _currentParity = value;
          RaisePropertyChanged();
        }
      }
    }

    public ChoiceCommandParameterChoice[] SupportedStopBits => VisaSerialPortCommandContentService.SerialStopBitsChoices;
    public ChoiceCommandParameterChoice CurrentStopBits
    {
      get => _currentStopBits;
      set
      {
        if (!ReferenceEquals(_currentStopBits, value))
        {
          _currentStopBits = value;
          RaisePropertyChanged();
        }
      }
    }

    public ChoiceCommandParameterChoice[] SupportedFlowControl => VisaSerialPortCommandContentService.SerialFlowControlChoices;
    public ChoiceCommandParameterChoice CurrentFlowControl
    {
      get => _currentFlowControl;
      set
      {
        if (!ReferenceEquals(_currentFlowControl, value))
        {
          _currentFlowControl = value;
          RaisePropertyChanged();
        }
      }
    }

    public ICommandEx IdentifyCommand { get; }
    #endregion

    /// <summary>
    /// Ends by raising OperationComplete once, with false when the baud rate fails to parse and
    /// otherwise with the probe result.
    /// </summary>
    internal async Task IdentifyAsync()
    {
      // Parsing fails on empty, non-numeric or negative text and on values above uint.MaxValue,
      // which is why the warning is formatted with uint.MaxValue as the limit; no probe is run in
      // that case.
      if (!uint.TryParse(CurrentBaudRate, out uint baudRate))
      {
        var warningMessage = string.Format(
          CultureInfo.CurrentCulture,
          LocalizedStrings.IdentifySerialBaudRateOutOfRange,
          uint.MaxValue);

        WarningText = warningMessage;
        RaiseOperationComplete(false);
        return;
      }

      AreControlsEnabled = false;
      // The probe starts before the progress display is awaited, so it runs while the display
      // tracks it under the port's persistent system id.
      var task = IdentifySerialAsync();
      var name = DiscoveryUtilities.GetPersistentSystemIdForContent(CurrentPortValue);
      await OperationProgressUtilities.ShowSpinningProgressAsync(
        new OperationProgressInfo(new OperationTrackingInfo(null, task, null, name))
        {
          ProgressCaption = IdentifyLabel,
          ProgressMessage = LocalizedStrings.IdentifySerialScanning,
          ShowProgressImmediately = false
        });
      AreControlsEnabled = true;

      // Reading Result blocks until the probe task finishes if it has not already.
      if (task.Result)
        await UpdateContentForSelectedPortAsync();
      else
        WarningText = LocalizedStrings.IdentifyNotFound;
      RaiseOperationComplete(task.Result);
    }

    /// <summary>
    /// Switches to a background thread for the blocking discovery call and returns to the UI thread
    /// before returning, so the caller resumes on the UI thread.
    /// </summary>
    private async Task<bool> IdentifySerialAsync()
    {
      await _host.ContinueOnBackground();

      // Each boxed choice value is first unboxed to its exact type and then converted to ushort;
      // unboxing a boxed uint or enum straight to ushort would throw InvalidCastException.
      _hardwareDiscovery.IdentifySerialInstrument(CurrentPortValue.GetValue(Symbols.VisaResourceName),
        uint.Parse(CurrentBaudRate, CultureInfo.InvariantCulture),
        (ushort)(uint) CurrentDataBits.Value,
        (ushort) (SerialParity) CurrentParity.Value,
        (ushort) (SerialStopBits) CurrentStopBits.Value,
        (ushort) (SerialFlowControlModes) CurrentFlowControl.Value,
        out var found);

      await _host.ContinueOnUI();
      return found;
    }

    /// <summary>
    /// Writes only the settings that differ from the content's stored values, awaiting each write
    /// in turn.
    /// </summary>
    private async Task UpdateContentForSelectedPortAsync()
    {
      var content = CurrentPortValue;
      // The 0 fallback is not reached from IdentifyAsync, which has already parsed this text
      // successfully.
      var baudRate = (uint)(uint.TryParse(CurrentBaudRate, out uint baud) ? baud : 0);
      if (content.GetValue(Symbols.BaudRate) != baudRate)
        await content.SetValueOnContentAsync(Symbols.BaudRate, baudRate);

      if (content.GetValue(Symbols.DataBits) != (uint)CurrentDataBits.Value)
        await content.SetValueOnContentAsync(Symbols.DataBits, (uint)CurrentDataBits.Value);

      if (content.GetValue(Symbols.Parity) != (SerialParity)CurrentParity.Value)
        await content.SetValueOnContentAsync(Symbols.Parity, (SerialParity)CurrentParity.Value);

      if (content.GetValue(Symbols.StopBits) != (SerialStopBits)CurrentStopBits.Value)
        await content.SetValueOnContentAsync(Symbols.StopBits, (SerialStopBits)CurrentStopBits.Value);

      if (content.GetValue(Symbols.FlowControl) != (SerialFlowControlModes)CurrentFlowControl.Value)
        await content.SetValueOnContentAsync(Symbols.FlowControl, (SerialFlowControlModes)CurrentFlowControl.Value);
    }

    /// <summary>
    /// Sender is this view model and the arguments are always a VisaOperationCompleteEventArgs
    /// carrying the result.
    /// </summary>
    internal event EventHandler OperationComplete;

    private void RaiseOperationComplete(bool result)
    {
      OperationComplete?.Invoke(this, new VisaOperationCompleteEventArgs(result));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so a call from the CurrentPort setter
    /// announces "CurrentPort".
    /// </summary>
    private void RaisePropertyChanged([CallerMemberName] string property = "")
      => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
  }

  /// <summary>
  /// Carries the outcome of one identify attempt: true only when an instrument was found on the
  /// chosen port.
  /// </summary>
  internal sealed class VisaOperationCompleteEventArgs : EventArgs
  {
    public VisaOperationCompleteEventArgs(bool result)
    {
      Result = result;
    }

    public bool Result { get; }
  }
}
