namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using NationalInstruments.DAQmx.Api.Internal;

  /// <summary>
  /// Manages the JSON version of a DAQmx task.
  /// </summary>
  internal abstract partial class DaqTaskProxy : IDaqTask
  {
    /// <summary>
    /// Emptied by ClearConfiguration together with the channel map and the attribute caches, so it
    /// never outlives the configuration it describes.
    /// </summary>
    private IList<string> deviceNames = new List<string>();

    public DaqTaskProxy(string taskName)
    {
      this.TaskName = taskName;
      this.PhysicalChannelForVirtualChannelDictionary = new Dictionary<string, string>();
      this.TaskConfigBuilder = new JsonTaskConfigurationBuilder();
      this.TaskQueryManager = new JsonTaskQueryManager(this);
      this.Attributes = new LumberjackAttributes(this.TaskConfigBuilder, this.TaskQueryManager);
    }

    public string TaskName
    {
      get;
      private set;
    }

    protected JsonTaskConfigurationBuilder TaskConfigBuilder
    {
      get;
      private set;
    }

    protected JsonTaskQueryManager TaskQueryManager
    {
      get;
      private set;
    }

    protected Dictionary<string, string> PhysicalChannelForVirtualChannelDictionary
    {
      get;
      set;
    }

    /// <summary>
    /// Lookup is by virtual channel name, the dictionary key, and uses the dictionary's default
    /// ordinal, case-sensitive string comparison.
    /// </summary>
    public bool ContainsChannel(string channel)
    {
      return this.PhysicalChannelForVirtualChannelDictionary.Keys.Contains(channel);
    }

    /// <summary>
    /// Throws KeyNotFoundException for a name that is not in the map. Call ContainsChannel first,
    /// or use PhysicalNameForChannel, which checks before it looks up.
    /// </summary>
    public string GetPhysicalChanName(string virtualChannelName)
    {
      return this.PhysicalChannelForVirtualChannelDictionary[virtualChannelName];
    }

    /// <summary>
    /// Never throws for an unknown name. It reports enabled false with an empty physical name, so
    /// callers cannot tell an unknown channel from one mapped to an empty string without checking
    /// enabled.
    /// </summary>
    public void PhysicalNameForChannel(string name, out bool enabled, out string physicalName)
    {
      enabled = this.ContainsChannel(name);
      if (!enabled)
      {
        physicalName = string.Empty;
        return;
      }

      physicalName = this.GetPhysicalChanName(name);
    }

    /// <summary>
    /// Clears the current JSON.
    /// </summary>
    /// <param name="newTaskName">When specified, the task name also changes.</param>
    public void ClearConfiguration(string newTaskName = null)
    {
      // Clears the JSON builder, the virtual-to-physical map, both the queried and requested
      // attribute caches, and the device list together. Leaving any one of them would let stale
      // channels or values from the previous task leak into the next.
      this.TaskConfigBuilder.ClearConfiguration();
      this.PhysicalChannelForVirtualChannelDictionary.Clear();

      this.ClearQueriedAttributes();
      this.TaskQueryManager.ClearRequestedAttributes();
      this.deviceNames.Clear();

      // A null name keeps the current task name. An empty string is applied and then makes
      // GetTaskName fall back to the attribute query.
      if (newTaskName != null)
      {
        this.TaskName = newTaskName;
      }
    }

    public void GetTaskDevices(out string data)
    {
      // Joins with comma and space. If no device names have been recorded, or after
      // ClearConfiguration, this yields an empty string.
      data = string.Join(", ", this.deviceNames);
    }

    public void GetTaskName(out string data)
    {
      // The locally held name wins. The JSON attribute layer is consulted only when the name is
      // null or empty.
      if (!string.IsNullOrEmpty(this.TaskName))
      {
        data = this.TaskName;
      }
      else
      {
        this.Attributes.Task.GetTaskName(out data);
      }
    }

    #region Configuration

    /// <summary>
    /// Calls <see cref="Timing.SetSampTimingType(SampleTimingType)"/>, <see cref="Timing.SetSampQuantSampMode(AcquisitionType)"/>, and
    /// <see cref="Timing.SetSampQuantSampPerChan(ulong)"/>.
    /// </summary>
    /// <param name="sampleMode">The enum-based value passed to <see cref="Timing.SetSampQuantSampMode(AcquisitionType)"/>.</param>
    /// <param name="sampsPerChan">The number-based value passed to <see cref="Timing.SetSampQuantSampPerChan(ulong)"/>.</param>
    public void CfgImplicitTiming(AcquisitionType sampleMode, ulong sampsPerChan)
    {
      // The sampling type is written before mode and count so that the JSON describes implicit
      // timing with its quantity settings.
      this.Attributes.Timing.SetSampTimingType(SampleTimingType.Implicit);
      this.Attributes.Timing.SetSampQuantSampMode(sampleMode);
      this.Attributes.Timing.SetSampQuantSampPerChan(sampsPerChan);
    }

    /// <summary>
    /// Sets multiple properties related to sample clock timing.
    /// </summary>
    /// <remarks>
    /// Calls <see cref="Timing.SetSampTimingType(SampleTimingType)"/>, <see cref="Timing.SetSampClkSrc(string)"/>, <see cref="Timing.SetSampClkRate(double)"/>,
    /// <see cref="Timing.SetSampClkActiveEdge(Edge1)"/>, <see cref="Timing.SetSampQuantSampMode(AcquisitionType)"/>, and <see cref="Timing.SetSampQuantSampPerChan(ulong)"/>.
    /// </remarks>
    /// <param name="source">The value passed to <see cref="Timing.SetSampClkSrc(string)"/>.</param>
    /// <param name="rate">The value passed to <see cref="Timing.SetSampClkRate(double)"/>.</param>
    /// <param name="activeEdge">The enum-based value passed to <see cref="Timing.SetSampClkActiveEdge(Edge1)"/>.</param>
    /// <param name="sampleMode">The enum-based value passed to <see cref="Timing.SetSampQuantSampMode(AcquisitionType)"/>.</param>
    /// <param name="sampsPerChan">The number-based value passed to <see cref="Timing.SetSampQuantSampPerChan(ulong)"/>.</param>
    public void CfgSampClkTiming(string source, double rate, Edge activeEdge, AcquisitionType sampleMode, ulong sampsPerChan)
    {
      this.Attributes.Timing.SetSampTimingType(SampleTimingType.SampleClock);
      this.Attributes.Timing.SetSampClkSrc(source);
      this.Attributes.Timing.SetSampClkRate(rate);
      // Edge and Edge1 are distinct enums. The cast relies on their numeric values lining up, and
      // no validation is done here.
      this.Attributes.Timing.SetSampClkActiveEdge((Edge1)activeEdge);
      this.Attributes.Timing.SetSampQuantSampMode(sampleMode);
      this.Attributes.Timing.SetSampQuantSampPerChan(sampsPerChan);
    }

    /// <summary>
    /// Creates a voltage input channel and adds it to the loaded task. It calls <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>,
    /// <see cref="SetTerminalConfig(InputTermCfg)"/>, <see cref="Channel.SetAIMeasType(string, AIMeasurementType)"/>, <see cref="Channel.SetAIMin(string, double)"/>,
    /// <see cref="Channel.SetAIMax(string, double)"/>, and <see cref="Channel.SetAIVoltageUnits(string, VoltageUnits1)"/>.
    /// </summary>
    /// <param name="physicalChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="nameToAssignToChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="terminalConfig">
    /// The enum-based value passed to <see cref="SetTerminalConfig(InputTermCfg)"/> and
    /// <see cref="Channel.SetAIVoltageTermCfg(string, InputTermCfg)"/>.
    /// </param>
    /// <param name="minVal">The value passed to <see cref="Channel.SetAIMin(string, double)"/>.</param>
    /// <param name="maxVal">The value passed to <see cref="Channel.SetAIMax(string, double)"/>.</param>
    /// <param name="units">The value passed to <see cref="Channel.SetAIVoltageUnits(string, VoltageUnits1)"/>.</param>
    /// <param name="customScaleName">
    /// The value passed to <see cref="CreateChannel(string, ref string, ChannelType, LineGrouping, string)"/>.
    /// </param>
    public void CreateAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, string customScaleName)
    {
      // CreateChannel takes the name by ref and may replace it. Every following attribute call
      // must use the updated name, so this must stay the first step.
      this.CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
      // Terminal configuration is applied per channel, after the channel exists in the
      // configuration.
      this.SetTerminalConfig(terminalConfig, nameToAssignToChannel);

      this.Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Voltage);
      this.Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
      this.Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
      // The cast from VoltageUnits2 to VoltageUnits1 maps by numeric value only.
      this.Attributes.Channel.SetAIVoltageUnits(nameToAssignToChannel, (VoltageUnits1)units);
    }

    /// <summary>
    /// Creates a current input channel and adds it to the loaded task. It calls <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>,
    /// <see cref="SetTerminalConfig(InputTermCfg)"/>, <see cref="Channel.SetAIMeasType(string, AIMeasurementType)"/>, <see cref="Channel.SetAIMin(string, double)"/>,
    /// <see cref="Channel.SetAIMax(string, double)"/>, <see cref="Channel.SetAICurrentUnits(string, CurrentUnits1)"/>,
    /// <see cref="Channel.SetAICurrentShuntLoc(string, CurrentShuntResistorLocation1)"/>, and <see cref="Channel.SetAICurrentShuntResistance(string, double)"/>.
    /// </summary>
    /// <param name="physicalChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="nameToAssignToChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="terminalConfig">
    /// The enum-based value passed to <see cref="SetTerminalConfig(InputTermCfg)"/> and
    /// <see cref="Channel.SetAITermCfg(string, InputTermCfg)"/>.
    /// </param>
    /// <param name="minVal">The value passed to <see cref="Channel.SetAIMin(string, double)"/>.</param>
    /// <param name="maxVal">The value passed to <see cref="Channel.SetAIMax(string, double)"/>.</param>
    /// <param name="units">The value passed to <see cref="Channel.SetAICurrentUnits(string, CurrentUnits1)"/>.</param>
    /// <param name="shuntResistorLoc">The value passed to <see cref="Channel.SetAICurrentShuntLoc(string, CurrentShuntResistorLocation1)"/>.</param>
    /// <param name="extShuntResistorVal">The value passed to <see cref="Channel.SetAICurrentShuntResistance(string, double)"/>.</param>
    /// <param name="customScaleName">
    /// The value passed to <see cref="CreateChannel(string, ref string, ChannelType, LineGrouping, string)"/>.
    /// </param>
    public void CreateAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName)
    {
      // As in the voltage case, the channel must be created first so that the possibly updated
      // name keys all later attributes.
      this.CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
      this.SetTerminalConfig(terminalConfig, nameToAssignToChannel);

      this.Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Current);
      this.Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
      this.Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
      // The cast from CurrentUnits2 to CurrentUnits1 maps by numeric value only.
      this.Attributes.Channel.SetAICurrentUnits(nameToAssignToChannel, (CurrentUnits1)units);
      this.Attributes.Channel.SetAICurrentShuntLoc(nameToAssignToChannel, shuntResistorLoc);
      this.Attributes.Channel.SetAICurrentShuntResistance(nameToAssignToChannel, extShuntResistorVal);
    }

    /// <summary>
    /// Creates a Thermocouple temperature input channel and adds it to the loaded DAQ task. It calls <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>,
    /// <see cref="Channel.SetAIMeasType(string, AIMeasurementType)"/>, <see cref="Channel.SetAIMin(string, double)"/>, <see cref="Channel.SetAIMax(string, double)"/>,
    /// <see cref="Channel.SetAITempUnits(string, TemperatureUnits1)"/>, <see cref="Channel.SetAIThrmcplCJCSrc(string, CJCSource1)"/>,
    /// <see cref="Channel.SetAIThrmcplCJCVal(string, double)"/>, <see cref="Channel.SetAIThrmcplCJCChan(string, string)"/>, and
    /// <see cref="Channel.SetAIThrmcplType(string, ThermocoupleType1)"/>.
    /// </summary>
    /// <param name="physicalChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="nameToAssignToChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="minVal">The value passed to <see cref="Channel.SetAIMin(string, double)"/>.</param>
    /// <param name="maxVal">The value passed to <see cref="Channel.SetAIMax(string, double)"/>.</param>
    /// <param name="units">The value passed to <see cref="Channel.SetAITempUnits(string, TemperatureUnits1)"/>.</param>
    /// <param name="thermocoupleType">The value passed to <see cref="Channel.SetAIThrmcplType(string, ThermocoupleType1)"/>.</param>
    /// <param name="cjcSource">The value passed to <see cref="Channel.SetAIThrmcplCJCSrc(string, CJCSource1)"/>.</param>
    /// <param name="cjcVal">The value passed to <see cref="Channel.SetAIThrmcplCJCVal(string, double)"/>.</param>
    /// <param name="cjcChannel">The value passed to <see cref="Channel.SetAIThrmcplCJCChan(string, string)"/>.</param>
    public void CreateAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ThermocoupleType1 thermocoupleType, CJCSource1 cjcSource, double cjcVal, string cjcChannel)
    {
      // No custom scale is passed for thermocouples, so a scale cannot be attached through this
      // method. No terminal configuration is set either.
      this.CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, null);

      this.Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Thermocouple);
      // Max is written before min here, while the voltage and current paths write min first. Any
      // ordering check in the attribute layer would see a different order.
      this.Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
      this.Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
      // TemperatureUnits is cast to TemperatureUnits1 by numeric value.
      this.Attributes.Channel.SetAITempUnits(nameToAssignToChannel, (TemperatureUnits1)units);
      // The CJC source, value and channel are all written whatever the source is, so the unused
      // fields still appear in the JSON.
      this.Attributes.Channel.SetAIThrmcplCJCSrc(nameToAssignToChannel, cjcSource);
      this.Attributes.Channel.SetAIThrmcplCJCVal(nameToAssignToChannel, cjcVal);
      this.Attributes.Channel.SetAIThrmcplCJCChan(nameToAssignToChannel, cjcChannel);
      this.Attributes.Channel.SetAIThrmcplType(nameToAssignToChannel, thermocoupleType);
    }

    /// <summary>
    /// Creates a channel that measures resistance temperature devices (RTDs) and adds it to the loaded task. It calls <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>,
    /// <see cref="Channel.SetAIMeasType(string, AIMeasurementType)"/>, <see cref="Channel.SetAIMin(string, double)"/>, <see cref="Channel.SetAIMax(string, double)"/>,
    /// <see cref="Channel.SetAITempUnits(string, TemperatureUnits1)"/>, <see cref="Channel.SetAIResistanceCfg(string, ResistanceConfiguration)"/>,
    /// <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>, <see cref="Channel.SetAIExcitVal(string, double)"/>, <see cref="Channel.SetAIRTDType(string, RTDType1)"/>,
    /// and <see cref="Channel.SetAIRTDR0(string, double)"/>.
    /// </summary>
    /// <param name="physicalChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="nameToAssignToChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="minVal">The value passed to <see cref="Channel.SetAIMin(string, double)"/>.</param>
    /// <param name="maxVal">The value passed to <see cref="Channel.SetAIMax(string, double)"/>.</param>
    /// <param name="units">The value passed to <see cref="Channel.SetAITempUnits(string, TemperatureUnits1)"/>.</param>
    /// <param name="rtdType">The value passed to <see cref="Channel.SetAIRTDType(string, RTDType1)"/>.</param>
    /// <param name="resistanceConfig">The value passed to <see cref="Channel.SetAIResistanceCfg(string, ResistanceConfiguration)"/>.</param>
    /// <param name="currentExcitSource">The value passed to <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>.</param>
    /// <param name="currentExcitVal">The value passed to <see cref="Channel.SetAIExcitVal(string, double)"/>.</param>
    /// <param name="r0">The value passed to <see cref="Channel.SetAIRTDR0(string, double)"/>.</param>
    public void CreateAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, RTDType1 rtdType, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double r0)
    {
      // Temperature RTD channels take no custom scale, so null is passed.
      this.CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, null);

      this.Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Rtd);
      this.Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
      this.Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
      this.Attributes.Channel.SetAITempUnits(nameToAssignToChannel, (TemperatureUnits1)units);
      this.Attributes.Channel.SetAIResistanceCfg(nameToAssignToChannel, resistanceConfig);
      this.Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, currentExcitSource);
      this.Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, currentExcitVal);
      this.Attributes.Channel.SetAIRTDType(nameToAssignToChannel, rtdType);
      this.Attributes.Channel.SetAIRTDR0(nameToAssignToChannel, r0);
    }

    /// <summary>
    /// Create a thermistor input channel and adds it to the loaded task. It calls <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>,
    /// <see cref="Channel.SetAIMeasType(string, AIMeasurementType)"/>, <see cref="Channel.SetAIMin(string, double)"/>, <see cref="Channel.SetAIMax(string, double)"/>,
    /// <see cref="Channel.SetAITempUnits(string, TemperatureUnits1)"/>, <see cref="Channel.SetAIResistanceCfg(string, ResistanceConfiguration)"/>,
    /// <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>, <see cref="Channel.SetAIExcitVal(string, double)"/>, <see cref="Channel.SetAIThrmstrA(string, double)"/>,
    /// <see cref="Channel.SetAIThrmstrB(string, double)"/>, <see cref="Channel.SetAIThrmstrC(string, double)"/>, and <see cref="Channel.SetAIExcitVoltageOrCurrent(string, ExcitationVoltageOrCurrent)"/>.
    /// </summary>
    /// <param name="physicalChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="nameToAssignToChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="minVal">The value passed to <see cref="Channel.SetAIMin(string, double)"/>.</param>
    /// <param name="maxVal">The value passed to <see cref="Channel.SetAIMax(string, double)"/>.</param>
    /// <param name="units">The value passed to <see cref="Channel.SetAITempUnits(string, TemperatureUnits1)"/>.</param>
    /// <param name="resistanceConfig">The value passed to <see cref="Channel.SetAIResistanceCfg(string, ResistanceConfiguration)"/>.</param>
    /// <param name="currentExcitSource">The value passed to <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>.</param>
    /// <param name="currentExcitVal">The value passed to <see cref="Channel.SetAIExcitVal(string, double)"/>.</param>
    /// <param name="a">The value passed to <see cref="Channel.SetAIThrmstrA(string, double)"/>.</param>
    /// <param name="b">The value passed to <see cref="Channel.SetAIThrmstrB(string, double)"/>.</param>
    /// <param name="c">The value passed to <see cref="Channel.SetAIThrmstrC(string, double)"/>.</param>
    public void CreateAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double a, double b, double c)
    {
      // This is the current-excited thermistor variant. It takes no R1, unlike the voltage
      // variant.
      this.CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, null);

      this.Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Thermistor);
      this.Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
      this.Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
      this.Attributes.Channel.SetAITempUnits(nameToAssignToChannel, (TemperatureUnits1)units);
      this.Attributes.Channel.SetAIResistanceCfg(nameToAssignToChannel, resistanceConfig);
      this.Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, currentExcitSource);
      this.Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, currentExcitVal);
      this.Attributes.Channel.SetAIThrmstrA(nameToAssignToChannel, a);
      this.Attributes.Channel.SetAIThrmstrB(nameToAssignToChannel, b);
      this.Attributes.Channel.SetAIThrmstrC(nameToAssignToChannel, c);
      // Written last to mark the excitation as current. It must match the Iex variant; the Vex
      // method sets Voltage instead.
      this.Attributes.Channel.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, ExcitationVoltageOrCurrent.Current);
    }

    /// <summary>
    /// Create a thermistor input channel and adds it to the loaded task. It calls <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>,
    /// <see cref="Channel.SetAIMeasType(string, AIMeasurementType)"/>, <see cref="Channel.SetAIMin(string, double)"/>, <see cref="Channel.SetAIMax(string, double)"/>,
    /// <see cref="Channel.SetAITempUnits(string, TemperatureUnits1)"/>, <see cref="Channel.SetAIResistanceCfg(string, ResistanceConfiguration)"/>,
    /// <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>, <see cref="Channel.SetAIExcitVal(string, double)"/>, <see cref="Channel.SetAIThrmstrA(string, double)"/>,
    /// <see cref="Channel.SetAIThrmstrB(string, double)"/>, <see cref="Channel.SetAIThrmstrC(string, double)"/>, <see cref="Channel.SetAIThrmstrR1(string, double)"/>,
    /// and <see cref="Channel.SetAIExcitVoltageOrCurrent(string, ExcitationVoltageOrCurrent)"/>.
    /// </summary>
    /// <param name="physicalChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="nameToAssignToChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="minVal">The value passed to <see cref="Channel.SetAIMin(string, double)"/>.</param>
    /// <param name="maxVal">The value passed to <see cref="Channel.SetAIMax(string, double)"/>.</param>
    /// <param name="units">The value passed to <see cref="Channel.SetAITempUnits(string, TemperatureUnits1)"/>.</param>
    /// <param name="resistanceConfig">The value passed to <see cref="Channel.SetAIResistanceCfg(string, ResistanceConfiguration)"/>.</param>
    /// <param name="voltageExcitSource">The value passed to <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>.</param>
    /// <param name="voltageExcitVal">The value passed to <see cref="Channel.SetAIExcitVal(string, double)"/>.</param>
    /// <param name="a">The value passed to <see cref="Channel.SetAIThrmstrA(string, double)"/>.</param>
    /// <param name="b">The value passed to <see cref="Channel.SetAIThrmstrB(string, double)"/>.</param>
    /// <param name="c">The value passed to <see cref="Channel.SetAIThrmstrC(string, double)"/>.</param>
    /// <param name="r1">The value passed to <see cref="Channel.SetAIThrmstrR1(string, double)"/>.</param>
    public void CreateAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double a, double b, double c, double r1)
    {
      // This is the voltage-excited thermistor variant. It additionally records R1.
      this.CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, null);

      this.Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Thermistor);
      this.Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
      this.Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
      this.Attributes.Channel.SetAITempUnits(nameToAssignToChannel, (TemperatureUnits1)units);
      this.Attributes.Channel.SetAIResistanceCfg(nameToAssignToChannel, resistanceConfig);
      this.Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, voltageExcitSource);
      this.Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, voltageExcitVal);
      this.Attributes.Channel.SetAIThrmstrA(nameToAssignToChannel, a);
      this.Attributes.Channel.SetAIThrmstrB(nameToAssignToChannel, b);
      this.Attributes.Channel.SetAIThrmstrC(nameToAssignToChannel, c);
      this.Attributes.Channel.SetAIThrmstrR1(nameToAssignToChannel, r1);
      // Marks the excitation as voltage, which is what tells this channel apart from the Iex
      // variant with the same measurement type.
      this.Attributes.Channel.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, ExcitationVoltageOrCurrent.Voltage);
    }

    /// <summary>
    /// Create a resistance input channel and adds it to the loaded task. It calls <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>,
    /// <see cref="Channel.SetAIMeasType(string, AIMeasurementType)"/>, <see cref="Channel.SetAIMin(string, double)"/>, <see cref="Channel.SetAIMax(string, double)"/>,
    /// <see cref="Channel.SetAIResistanceUnits(string, ResistanceUnits1)"/>, <see cref="Channel.SetAIResistanceCfg(string, ResistanceConfiguration)"/>,
    /// <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>, <see cref="Channel.SetAIExcitVal(string, double)"/>, and
    /// <see cref="Channel.SetAIExcitVoltageOrCurrent(string, ExcitationVoltageOrCurrent)"/>.
    /// </summary>
    /// <param name="physicalChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="nameToAssignToChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="minVal">The value passed to <see cref="Channel.SetAIMin(string, double)"/>.</param>
    /// <param name="maxVal">The value passed to <see cref="Channel.SetAIMax(string, double)"/>.</param>
    /// <param name="units">The value passed to <see cref="Channel.SetAIResistanceUnits(string, ResistanceUnits1)"/>.</param>
    /// <param name="resistanceConfig">The value passed to <see cref="Channel.SetAIResistanceCfg(string, ResistanceConfiguration)"/>.</param>
    /// <param name="currentExcitSource">The value passed to <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>.</param>
    /// <param name="currentExcitVal">The value passed to <see cref="Channel.SetAIExcitVal(string, double)"/>.</param>
    /// <param name="customScaleName">
    /// The value passed to <see cref="CreateChannel(string, ref string, ChannelType, LineGrouping, string)"/>.
    /// </param>
    public void CreateAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ResistanceUnits2 units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
    {
      // Unlike the other methods, no blank line separates creation from the attribute calls, but
      // the order is the same: the channel is created first, then its attributes are set.
      this.CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
      this.Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Resistance);
      this.Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
      this.Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
      // ResistanceUnits2 is cast to ResistanceUnits1 by numeric value.
      this.Attributes.Channel.SetAIResistanceUnits(nameToAssignToChannel, (ResistanceUnits1)units);
      this.Attributes.Channel.SetAIResistanceCfg(nameToAssignToChannel, resistanceConfig);
      this.Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, currentExcitSource);
      this.Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, currentExcitVal);
      // Resistance channels are always marked as current-excited, whatever excitation source is
      // passed.
      this.Attributes.Channel.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, ExcitationVoltageOrCurrent.Current);
    }

    /// <summary>
    /// Creates a strain gage input channel and adds it to the loaded task. It calls <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>,
    /// <see cref="Channel.SetAIMeasType(string, AIMeasurementType)"/>, <see cref="Channel.SetAIMin(string, double)"/>, <see cref="Channel.SetAIMax(string, double)"/>,
    /// <see cref="Channel.SetAIStrainUnits(string, StrainUnits1)"/>, <see cref="Channel.SetAIBridgeInitialVoltage(string, double)"/>,
    /// <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>, <see cref="Channel.SetAIExcitVal(string, double)"/>, <see cref="Channel.SetAILeadWireResistance(string, double)"/>,
    /// <see cref="Channel.SetAIStrainGagePoissonRatio(string, double)"/>, <see cref="Channel.SetAIStrainGageGageFactor(string, double)"/>,
    /// <see cref="Channel.SetAIStrainGageCfg(string, StrainGageBridgeType1)"/>, and <see cref="Channel.SetAIBridgeNomResistance(string, double)"/>.
    /// </summary>
    /// <param name="physicalChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="nameToAssignToChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="minVal">The value passed to <see cref="Channel.SetAIMin(string, double)"/>.</param>
    /// <param name="maxVal">The value passed to <see cref="Channel.SetAIMax(string, double)"/>.</param>
    /// <param name="units">The value passed to <see cref="Channel.SetAIStrainUnits(string, StrainUnits1)"/>.</param>
    /// <param name="strainConfig">The value passed to <see cref="Channel.SetAIStrainGageCfg(string, StrainGageBridgeType1)"/>.</param>
    /// <param name="voltageExcitSource">The value passed to <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>.</param>
    /// <param name="voltageExcitVal">The value passed to <see cref="Channel.SetAIExcitVal(string, double)"/>.</param>
    /// <param name="gageFactor">The value passed to <see cref="Channel.SetAIStrainGageGageFactor(string, double)"/>.</param>
    /// <param name="initialBridgeVoltage">The value passed to <see cref="Channel.SetAIBridgeInitialVoltage(string, double)"/>.</param>
    /// <param name="nominalGageResistance">The value passed to <see cref="Channel.SetAIBridgeNomResistance(string, double)"/>.</param>
    /// <param name="poissonRatio">The value passed to <see cref="Channel.SetAIStrainGagePoissonRatio(string, double)"/>.</param>
    /// <param name="leadWireResistance">The value passed to <see cref="Channel.SetAILeadWireResistance(string, double)"/>.</param>
    /// <param name="customScaleName">
    /// The value passed to <see cref="CreateChannel(string, ref string, ChannelType, LineGrouping, string)"/>.
    /// </param>
    public void CreateAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double initialBridgeVoltage, double nominalGageResistance, double poissonRatio, double leadWireResistance, string customScaleName)
    {
      // Strain units are passed through without a cast, since the parameter is already
      // StrainUnits1.
      this.CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);

      this.Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.StrainGage);
      this.Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
      this.Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
      this.Attributes.Channel.SetAIStrainUnits(nameToAssignToChannel, units);
      this.Attributes.Channel.SetAIBridgeInitialVoltage(nameToAssignToChannel, initialBridgeVoltage);
      this.Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, voltageExcitSource);
      this.Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, voltageExcitVal);
      this.Attributes.Channel.SetAILeadWireResistance(nameToAssignToChannel, leadWireResistance);
      this.Attributes.Channel.SetAIStrainGagePoissonRatio(nameToAssignToChannel, poissonRatio);
      this.Attributes.Channel.SetAIStrainGageGageFactor(nameToAssignToChannel, gageFactor);
      this.Attributes.Channel.SetAIStrainGageCfg(nameToAssignToChannel, strainConfig);
      this.Attributes.Channel.SetAIBridgeNomResistance(nameToAssignToChannel, nominalGageResistance);
    }

    /// <summary>
    /// Creates a channel that measures force by using a bridge-based sensor and adds it to the loaded task. It calls
    /// <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>, <see cref="Channel.SetAIMeasType(string, AIMeasurementType)"/>,
    /// <see cref="Channel.SetAIMin(string, double)"/>, <see cref="Channel.SetAIMax(string, double)"/>, <see cref="Channel.SetAIForceUnits(string, ForceUnits)"/>,
    /// <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>, <see cref="Channel.SetAIExcitVal(string, double)"/>, <see cref="Channel.SetAIBridgeCfg(string, BridgeConfiguration1)"/>,
    /// <see cref="Channel.SetAIBridgeNomResistance(string, double)"/>, <see cref="Channel.SetAIBridgeScaleType(string, ScaleType4)"/>,
    /// <see cref="Channel.SetAIBridgeTwoPointLinFirstElectricalVal(string, double)"/>, <see cref="Channel.SetAIBridgeTwoPointLinSecondElectricalVal(string, double)"/>,
    /// <see cref="Channel.SetAIBridgeElectricalUnits(string, BridgeElectricalUnits)"/>, <see cref="Channel.SetAIBridgeTwoPointLinFirstPhysicalVal(string, double)"/>,
    /// <see cref="Channel.SetAIBridgeTwoPointLinSecondPhysicalVal(string, double)"/>, and <see cref="Channel.SetAIBridgePhysicalUnits(string, BridgePhysicalUnits)"/>.
    /// </summary>
    /// <param name="physicalChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="nameToAssignToChannel">The value passed to <see cref="CreateChannel(ref string, string, ChannelType, LineGrouping, string)"/>.</param>
    /// <param name="minVal">The value passed to <see cref="Channel.SetAIMin(string, double)"/>.</param>
    /// <param name="maxVal">The value passed to <see cref="Channel.SetAIMax(string, double)"/>.</param>
    /// <param name="units">The value passed to <see cref="Channel.SetAIForceUnits(string, ForceUnits)"/>.</param>
    /// <param name="bridgeConfig">The value passed to <see cref="Channel.SetAIBridgeCfg(string, BridgeConfiguration1)"/>.</param>
    /// <param name="voltageExcitSource">The value passed to <see cref="Channel.SetAIExcitSrc(string, ExcitationSource)"/>.</param>
    /// <param name="voltageExcitVal">The value passed to <see cref="Channel.SetAIExcitVal(string, double)"/>.</param>
    /// <param name="nominalBridgeResistance">The value passed to <see cref="Channel.SetAIBridgeNomResistance(string, double)"/>.</param>
    /// <param name="firstElectricalVal">The value passed to <see cref="Channel.SetAIBridgeTwoPointLinFirstElectricalVal(string, double)"/>.</param>
    /// <param name="secondElectricalVal">The value passed to <see cref="Channel.SetAIBridgeTwoPointLinSecondElectricalVal(string, double)"/>.</param>
    /// <param name="electricalUnits">The value passed to <see cref="Channel.SetAIBridgeElectricalUnits(string, BridgeElectricalUnits)"/>.</param>
    /// <param name="firstPhysicalVal">The value passed to <see cref="Channel.SetAIBridgeTwoPointLinFirstPhysicalVal(string, double)"/>.</param>
    /// <param name="secondPhysicalVal">The value passed to <see cref="Channel.SetAIBridgeTwoPointLinSecondPhysicalVal(string, double)"/>.</param>
    /// <param name="physicalUnits">The value passed to <see cref="Channel.SetAIBridgePhysicalUnits(string, BridgePhysicalUnits)"/>.</param>
    /// <param name="customScaleName">
    /// The value passed to <see cref="CreateChannel(string, ref string, ChannelType, LineGrouping, string)"/>.
    /// </param>
    public void CreateAIForceBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName)
    {
      // Force units are passed through without a cast.
      this.CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);

      this.Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.ForceBridge);
      this.Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
      this.Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
      this.Attributes.Channel.SetAIForceUnits(nameToAssignToChannel, units);
      this.Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, voltageExcitSource);
      this.Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, voltageExcitVal);
      this.Attributes.Channel.SetAIBridgeCfg(nameToAssignToChannel, bridgeConfig);
      this.Attributes.Channel.SetAIBridgeNomResistance(nameToAssignToChannel, nominalBridgeResistance);
      // The scale type is fixed to two-point linear. The first and second electrical and physical
      // values that follow define that line. For example, 0 and 2 mV/V mapping to 0 and 100 N
      // gives a slope of 50 N per mV/V.
      this.Attributes.Channel.SetAIBridgeScaleType(nameToAssignToChannel, ScaleType4.TwoPointLinear);
      this.Attributes.Channel.SetAIBridgeTwoPointLinFirstElectricalVal(nameToAssignToChannel, firstElectricalVal);
      this.Attributes.Channel.SetAIBridgeTwoPointLinSecondElectricalVal(nameToAssignToChannel, secondElectricalVal);
      this.Attributes.Channel.SetAIBridgeElectricalUnits(nameToAssignToChannel, electricalUnits);
      this.Attributes.Channel.SetAIBridgeTwoPointLinFirstPhysicalVal(nameToAssignToChannel, firstPhysicalVal);
      this.Attributes.Channel.SetAIBridgeTwoPointLinSecondPhysicalVal(nameToAssignToChannel, secondPhysicalVal);
      this.Attributes.Channel.SetAIBridgePhysicalUnits(nameToAssignToChannel, physicalUnits);
    }
    #endregion // Configuration

    #region Write Attributes

    public void GetWriteOvercurrentChansExist(out int data)
    {
      this.Attributes.Write.GetWriteOvercurrentChansExist(out data);
    }

    public void GetWriteOvercurrentChans(out string data)
    {
      // The null seed is overwritten by the out call. If the attribute layer hands back null,
      // string.Join throws ArgumentNullException. An empty array yields an empty string.
      string[] channels = null;
      this.Attributes.Write.GetWriteOvercurrentChans(out channels);
      // The list is joined with a bare comma and no space, unlike GetTaskDevices, which joins with
      // ", ". Callers that split the result depend on the separator used by each method.
      data = string.Join(",", channels);
    }

    public void GetWriteOvertemperatureChansExist(out int data)
    {
      this.Attributes.Write.GetWriteOvertemperatureChansExist(out data);
    }

    public void GetWriteOvertemperatureChans(out string data)
    {
      string[] channels = null;
      this.Attributes.Write.GetWriteOvertemperatureChans(out channels);
      data = string.Join(",", channels);
    }

    public void GetWriteExternalOvervoltageChansExist(out int data)
    {
      this.Attributes.Write.GetWriteExternalOvervoltageChansExist(out data);
    }

    public void GetWriteExternalOvervoltageChans(out string data)
    {
      string[] channels = null;
      this.Attributes.Write.GetWriteExternalOvervoltageChans(out channels);
      data = string.Join(",", channels);
    }

    public void GetWriteOverloadedChansExist(out int data)
    {
      this.Attributes.Write.GetWriteOverloadedChansExist(out data);
    }

    public void GetWriteOverloadedChans(out string data)
    {
      string[] channels = null;
      this.Attributes.Write.GetWriteOverloadedChans(out channels);
      data = string.Join(",", channels);
    }

    public void GetWriteOpenCurrentLoopChansExist(out int data)
    {
      this.Attributes.Write.GetWriteOpenCurrentLoopChansExist(out data);
    }

    public void GetWriteOpenCurrentLoopChans(out string data)
    {
      string[] channels = null;
      this.Attributes.Write.GetWriteOpenCurrentLoopChans(out channels);
      data = string.Join(",", channels);
    }

    public void GetWritePowerSupplyFaultChansExist(out int data)
    {
      this.Attributes.Write.GetWritePowerSupplyFaultChansExist(out data);
    }

    public void GetWritePowerSupplyFaultChans(out string data)
    {
      string[] channels = null;
      this.Attributes.Write.GetWritePowerSupplyFaultChans(out channels);
      data = string.Join(",", channels);
    }

    public void GetWriteSyncUnlockedChansExist(out int data)
    {
      this.Attributes.Write.GetWriteSyncUnlockedChansExist(out data);
    }

    public void GetWriteSyncUnlockedChans(out string data)
    {
      string[] channels = null;
      this.Attributes.Write.GetWriteSyncUnlockedChans(out channels);
      data = string.Join(",", channels);
    }

    public void GetWriteSpaceAvail(out uint data)
    {
      this.Attributes.Write.GetWriteSpaceAvail(out data);
    }

    /// <summary>
    /// Reads the total as a double and narrows it to ulong with Convert.ToUInt64, which rounds to
    /// the nearest integer, so 41.6 reports 42. A negative or out-of-range value makes the
    /// conversion throw an OverflowException. A value left at the NaN seed does the same.
    /// </summary>
    public void GetWriteTotalSampPerChanGenerated(out ulong data)
    {
      // The NaN seed only satisfies definite assignment, because the out call always overwrites
      // it.
      double totalSamples = double.NaN;
      this.Attributes.Write.GetWriteTotalSampPerChanGenerated(out totalSamples);
      data = Convert.ToUInt64(totalSamples);
    }

    public void GetWriteAccessoryInsertionOrRemovalDetected(out int data)
    {
      this.Attributes.Write.GetWriteAccessoryInsertionOrRemovalDetected(out data);
    }

    public void GetWriteDevsWithInsertedOrRemovedAccessories(out string data)
    {
      string[] devices = null;
      this.Attributes.Write.GetWriteDevsWithInsertedOrRemovedAccessories(out devices);
      data = string.Join(",", devices);
    }

    public void GetWriteRawDataWidth(out uint data)
    {
      this.Attributes.Write.GetWriteRawDataWidth(out data);
    }

    public void GetWriteNumChans(out uint data)
    {
      this.Attributes.Write.GetWriteNumChans(out data);
    }

    public void GetWriteWaitMode(out WaitMode2 data)
    {
      this.Attributes.Write.GetWriteWaitMode(out data);
    }

    public void SetWriteWaitMode(WaitMode2 data)
    {
      this.Attributes.Write.SetWriteWaitMode(data);
    }

    public void ResetWriteWaitMode()
    {
      this.Attributes.Write.ResetWriteWaitMode();
    }

    public void GetWriteSleepTime(out double data)
    {
      this.Attributes.Write.GetWriteSleepTime(out data);
    }

    public void SetWriteSleepTime(double data)
    {
      this.Attributes.Write.SetWriteSleepTime(data);
    }

    public void ResetWriteSleepTime()
    {
      this.Attributes.Write.ResetWriteSleepTime();
    }

    public void GetWriteDigitalLinesBytesPerChan(out uint data)
    {
      this.Attributes.Write.GetWriteDigitalLinesBytesPerChan(out data);
    }
    #endregion // Write Attributes
  }
}
