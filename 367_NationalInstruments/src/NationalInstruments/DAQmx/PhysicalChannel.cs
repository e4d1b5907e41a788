/*
 * Wraps one physical-channel name string and exposes each channel query or setting as a call into
 * native DAQmx functions keyed by that name. Every member checks the disposed flag first. It then
 * either converts the name to a byte buffer and calls a Native function directly, or hands the
 * managed name to a DaqSystem helper. The status and the logger go to ThrowOnError or to the
 * helper. Raw results are converted before return: int to bool, uint to long, internal enums to
 * public enums, and comma lists to arrays. The only state is the name, the logger and the disposed
 * flag, and nothing is cached, so every read goes to the driver. Dispose only sets the flag, after
 * which every public member except Dispose throws ObjectDisposedException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Diagnostics;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
  /// <summary>
  /// The escaped opening brace is literal, so the debugger shows text like
  /// {PhysicalChannelName=Dev1/ai0}. Evaluating it runs the property getter, so after Dispose the
  /// debugger shows an ObjectDisposedException instead of the name.
  /// </summary>
  [DebuggerDisplay("\\{PhysicalChannelName={PhysicalChannelName}}")]
  public class PhysicalChannel : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// The name every native call receives. It is converted to bytes afresh on each call and never
    /// reassigned after the constructor in this class. It is internal, so other code in the
    /// assembly can read it.
    /// </summary>
    internal string m_physicalChannel;
    /// <summary>
    /// Set only by RealDispose and never cleared, so disposal is one-way.
    /// </summary>
    private bool m_disposed;
    /// <summary>
    /// Logger passed to every ThrowOnError and DaqSystem call. It is stored exactly as the creator
    /// supplied it.
    /// </summary>
    private ILogger m_logger;

    #region PublicMethods
    /// <summary>
    /// Delegates to ConfigureTeds(string) with an empty string, so it gets the same disposal check
    /// and status handling as the overload below.
    /// </summary>
    public void ConfigureTeds()
    {
      ConfigureTeds("");
    }

    /// <summary>
    /// Checks disposal before any conversion, so a disposed instance never reaches the native
    /// layer. Both strings become byte buffers, and the native status plus the logger go to
    /// ThrowOnError.
    /// </summary>
    public void ConfigureTeds(string virtualTedsFile)
    {
      ThrowIfDisposed();
      byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
      byte[] arg_0_1 = Utf8.ConvertString(virtualTedsFile);
      ILogger logger = m_logger;
      Api.Internal.DaqException.ThrowOnError(Native.DAQmxConfigureTEDS(arg_0_0, arg_0_1), logger);
    }

    /// <summary>
    /// The raw bitstream goes through a DaqSystem helper together with the managed name, rather
    /// than a direct native call. The public option enum is cast by numeric value to
    /// WriteBasicTEDSOptions, so both enums must keep matching underlying values for the right
    /// option to arrive.
    /// </summary>
    public void WriteTedsData(byte[] bitStream, BasicTedsDataOption basicTedsDataOption)
    {
      ThrowIfDisposed();
      Api.Internal.DaqSystem.WriteToTEDSFromArray(m_physicalChannel, bitStream, (WriteBasicTEDSOptions)(basicTedsDataOption), m_logger);
    }

    /// <summary>
    /// Same as the array overload except the TEDS data comes from a file path, which is converted
    /// to bytes and passed to the native call directly. The option enum is cast by numeric value as
    /// before.
    /// </summary>
    public void WriteTedsData(string virtualTedsFile, BasicTedsDataOption basicTedsDataOption)
    {
      ThrowIfDisposed();
      byte[] arg_1_0 = Utf8.ConvertString(m_physicalChannel);
      byte[] arg_1_1 = Utf8.ConvertString(virtualTedsFile);
      ILogger logger = m_logger;
      Api.Internal.DaqException.ThrowOnError(Native.DAQmxWriteToTEDSFromFile(arg_1_0, arg_1_1, (WriteBasicTEDSOptions)(basicTedsDataOption)), logger);
    }

    /// <summary>
    /// A single native call on the converted name, with its status checked. No other state here is
    /// touched.
    /// </summary>
    public void ClearTeds()
    {
      ThrowIfDisposed();
      ILogger logger = m_logger;
      Api.Internal.DaqException.ThrowOnError(Native.DAQmxClearTEDS(Utf8.ConvertString(m_physicalChannel)), logger);
    }

    /// <summary>
    /// Returns only the runtime type name, such as PhysicalChannel or a subclass's name, not the
    /// channel name; PhysicalChannelName gives that. It still throws once disposed.
    /// </summary>
    public override string ToString()
    {
      ThrowIfDisposed();
      return this.GetType().Name;
    }
    #endregion

    #region Properties

    /// <summary>
    /// This is the scalar-getter pattern used throughout. It checks disposal, converts the name,
    /// zeroes the out value and passes it by ref to the native getter. It then hands the status to
    /// ThrowOnError and casts the int to the public enum. The cast keeps the numeric value even if
    /// no enum member matches.
    /// </summary>
    public TerminalConfigurationTypes AITerminalConfigurations
    {
      get
      {
        ThrowIfDisposed();
        int returnValue = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAITermCfgs(arg_0_0, ref returnValue), logger);
        return (TerminalConfigurationTypes)(returnValue);
      }
    }

    /// <summary>
    /// Output-side counterpart of AITerminalConfigurations, with the same steps and cast.
    /// </summary>
    public TerminalConfigurationTypes AOTerminalConfigurations
    {
      get
      {
        ThrowIfDisposed();
        int returnValue = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOTermCfgs(arg_0_0, ref returnValue), logger);
        return (TerminalConfigurationTypes)(returnValue);
      }
    }

    /// <summary>
    /// This is the array-getter pattern. The DaqSystem helper fills the out array, and
    /// Array.ConvertAll maps each internal AcquisitionType to SampleQuantityMode by numeric value,
    /// keeping order and length. ConvertAll throws ArgumentNullException if the array is still null
    /// after the helper returns.
    /// </summary>
    public SampleQuantityMode[] DOSampleModes
    {
      get
      {
        NationalInstruments.DAQmx.Api.Internal.AcquisitionType[] tempArray = null;
        ThrowIfDisposed();
        tempArray = null;
        Api.Internal.DaqSystem.GetPhysicalChanDOSampModes(m_physicalChannel, out tempArray, m_logger);
        return Array.ConvertAll(tempArray, item => (SampleQuantityMode)(item));
      }
    }

    /// <summary>
    /// Digital-input counterpart of DOSampleModes, with identical conversion.
    /// </summary>
    public SampleQuantityMode[] DISampleModes
    {
      get
      {
        NationalInstruments.DAQmx.Api.Internal.AcquisitionType[] tempArray = null;
        ThrowIfDisposed();
        tempArray = null;
        Api.Internal.DaqSystem.GetPhysicalChanDISampModes(m_physicalChannel, out tempArray, m_logger);
        return Array.ConvertAll(tempArray, item => (SampleQuantityMode)(item));
      }
    }

    /// <summary>
    /// Internal CIMeasurementType values are cast element by element to the public enum of the same
    /// name.
    /// </summary>
    public CIMeasurementType[] CISupportedMeasurementTypes
    {
      get
      {
        NationalInstruments.DAQmx.Api.Internal.CIMeasurementType[] tempArray = null;
        ThrowIfDisposed();
        tempArray = null;
        Api.Internal.DaqSystem.GetPhysicalChanCISupportedMeasTypes(m_physicalChannel, out tempArray, m_logger);
        return Array.ConvertAll(tempArray, item => (CIMeasurementType)(item));
      }
    }

    /// <summary>
    /// Each internal COOutputType is cast to the public COOutputType by numeric value.
    /// </summary>
    public COOutputType[] COSupportedOutputTypes
    {
      get
      {
        NationalInstruments.DAQmx.Api.Internal.COOutputType[] tempArray = null;
        ThrowIfDisposed();
        tempArray = null;
        Api.Internal.DaqSystem.GetPhysicalChanCOSupportedOutputTypes(m_physicalChannel, out tempArray, m_logger);
        return Array.ConvertAll(tempArray, item => (COOutputType)(item));
      }
    }

    /// <summary>
    /// The internal AOOutputChannelType array is mapped to the public AOOutputType by numeric
    /// value.
    /// </summary>
    public AOOutputType[] AOSupportedOutputTypes
    {
      get
      {
        NationalInstruments.DAQmx.Api.Internal.AOOutputChannelType[] tempArray = null;
        ThrowIfDisposed();
        tempArray = null;
        Api.Internal.DaqSystem.GetPhysicalChanAOSupportedOutputTypes(m_physicalChannel, out tempArray, m_logger);
        return Array.ConvertAll(tempArray, item => (AOOutputType)(item));
      }
    }

    /// <summary>
    /// The internal AIMeasurementType array is cast element by element to the public type.
    /// </summary>
    public AIMeasurementType[] AISupportedMeasurementTypes
    {
      get
      {
        NationalInstruments.DAQmx.Api.Internal.AIMeasurementType[] tempArray = null;
        ThrowIfDisposed();
        tempArray = null;
        Api.Internal.DaqSystem.GetPhysicalChanAISupportedMeasTypes(m_physicalChannel, out tempArray, m_logger);
        return Array.ConvertAll(tempArray, item => (AIMeasurementType)(item));
      }
    }

    /// <summary>
    /// The helper returns one comma-separated string, and ParseUtilities.SplitCommaSeparatedList
    /// turns it into the returned array.
    /// </summary>
    public string[] AIInputSources
    {
      get
      {
        string returnValue = null;
        ThrowIfDisposed();
        returnValue = null;
        Api.Internal.DaqSystem.GetPhysicalChanAIInputSrcs(m_physicalChannel, out returnValue, m_logger);
        return ParseUtilities.SplitCommaSeparatedList(returnValue);
      }
    }

    /// <summary>
    /// Each internal SensorPowerType becomes a PhysicalChannelAISensorPowerType by numeric value.
    /// </summary>
    public PhysicalChannelAISensorPowerType[] SensorPowerTypes
    {
      get
      {
        NationalInstruments.DAQmx.Api.Internal.SensorPowerType[] tempArray = null;
        ThrowIfDisposed();
        tempArray = null;
        Api.Internal.DaqSystem.GetPhysicalChanAISensorPowerTypes(m_physicalChannel, out tempArray, m_logger);
        return Array.ConvertAll(tempArray, item => (PhysicalChannelAISensorPowerType)(item));
      }
    }

    /// <summary>
    /// The double array is returned as the helper produced it, with no conversion.
    /// </summary>
    public double[] SensorPowerVoltageRangeValues
    {
      get
      {
        double[] returnValue = null;
        ThrowIfDisposed();
        returnValue = null;
        Api.Internal.DaqSystem.GetPhysicalChanAISensorPowerVoltageRangeVals(m_physicalChannel, out returnValue, m_logger);
        return returnValue;
      }
    }

    /// <summary>
    /// The getter follows the scalar pattern. The setter passes the value straight to the native
    /// set call, and this class does no range check on it first.
    /// </summary>
    public double PowerControlVoltage
    {
      get
      {
        double returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAIPowerControlVoltage(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
      set
      {
        ThrowIfDisposed();
        ILogger logger = m_logger;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanAIPowerControlVoltage(Utf8.ConvertString(m_physicalChannel), value), logger);
      }
    }
    
    /// <summary>
    /// This is the bool pattern. The native side uses an int, and the getter maps it with
    /// Convert.ToBoolean, so any nonzero value is true (1 or 2 give true, 0 gives false). The
    /// setter always writes exactly 1 or 0. The U1 attributes marshal the bool across interop as
    /// one byte.
    /// </summary>
    public bool PowerControlEnable
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAIPowerControlEnable(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
      [param:MarshalAs(UnmanagedType.U1)]set
      {
        ThrowIfDisposed();
        ILogger logger = m_logger;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanAIPowerControlEnable(Utf8.ConvertString(m_physicalChannel), value ? 1 : 0), logger);
      }
    }

    /// <summary>
    /// The getter reads an internal SensorPowerType and casts it to
    /// PhysicalChannelAIPowerControlType, and the setter casts back the other way. Both directions
    /// rely on the two enums sharing numeric values.
    /// </summary>
    public PhysicalChannelAIPowerControlType PowerControlType
    {
      get
      {
        NationalInstruments.DAQmx.Api.Internal.SensorPowerType returnValue = 0;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAIPowerControlType(arg_0_0, ref returnValue), logger);
        return (PhysicalChannelAIPowerControlType)(returnValue);
      }
      set
      {
        ThrowIfDisposed();
        ILogger logger = m_logger;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanAIPowerControlType(Utf8.ConvertString(m_physicalChannel), (NationalInstruments.DAQmx.Api.Internal.SensorPowerType)value), logger);
      }
    }

    /// <summary>
    /// Read-only status flag, converted from the native int as in PowerControlEnable.
    /// </summary>
    public bool SensorPowerOpenChannel
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAISensorPowerOpenChan(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
    }

    /// <summary>
    /// Read-only, with the same int-to-bool conversion.
    /// </summary>
    public bool SensorPowerOvercurrent
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAISensorPowerOvercurrent(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
    }

    /// <summary>
    /// Read and write, using the same 1 or 0 encoding on set and nonzero-is-true on get.
    /// </summary>
    public bool AOManualControlEnable
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOManualControlEnable(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
      [param:MarshalAs(UnmanagedType.U1)]set
      {
        ThrowIfDisposed();
        ILogger logger = m_logger;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanAOManualControlEnable(Utf8.ConvertString(m_physicalChannel), value ? 1 : 0), logger);
      }
    }

    /// <summary>
    /// Read-only, with nonzero from the native getter meaning true.
    /// </summary>
    public bool AOManualControlShortDetected
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOManualControlShortDetected(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
    }

    /// <summary>
    /// Read-only double, with the out value zeroed before the native call.
    /// </summary>
    public double AOManualControlAmplitude
    {
      get
      {
        double returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOManualControlAmplitude(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Read-only double, following the same scalar pattern as the amplitude getter.
    /// </summary>
    public double AOManualControlFrequency
    {
      get
      {
        double returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOManualControlFreq(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Read and write bool, using the same int encoding as the other enable properties.
    /// </summary>
    public bool AOPowerAmplifierChannelEnable
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetAOPowerAmpChannelEnable(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
      [param:MarshalAs(UnmanagedType.U1)]set
      {
        ThrowIfDisposed();
        ILogger logger = m_logger;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetAOPowerAmpChannelEnable(Utf8.ConvertString(m_physicalChannel), value ? 1 : 0), logger);
      }
    }

    /// <summary>
    /// The coefficient array is returned as the helper produced it.
    /// </summary>
    public double[] AOPowerAmplifierScalingCoefficients
    {
      get
      {
        double[] returnValue = null;
        ThrowIfDisposed();
        returnValue = null;
        Api.Internal.DaqSystem.GetAOPowerAmpScalingCoeff(m_physicalChannel, out returnValue, m_logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Read-only, with the int-to-bool conversion.
    /// </summary>
    public bool AOPowerAmplifierOvercurrent
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetAOPowerAmpOvercurrent(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
    }

    /// <summary>
    /// Read-only double from a direct native call.
    /// </summary>
    public double AOPowerAmplifierGain
    {
      get
      {
        double returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetAOPowerAmpGain(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Read-only double, following the same pattern as the gain getter.
    /// </summary>
    public double AOPowerAmplifierOffset
    {
      get
      {
        double returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetAOPowerAmpOffset(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }
    
    /// <summary>
    /// The native getter writes a uint, which is widened to long. The full unsigned range therefore
    /// stays positive, so 4294967295 is returned as such rather than as -1 in an int.
    /// </summary>
    public long DIPortWidth
    {
      get
      {
        uint returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDIPortWidth(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Read-only capability flag, converted with nonzero meaning true.
    /// </summary>
    public bool DISampleClockSupported
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDISampClkSupported(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
    }

    /// <summary>
    /// Read-only capability flag, using the same conversion.
    /// </summary>
    public bool DIChangeDetectionSupported
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDIChangeDetectSupported(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
    }

    /// <summary>
    /// Same uint-to-long widening as DIPortWidth.
    /// </summary>
    public long DOPortWidth
    {
      get
      {
        uint returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDOPortWidth(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Read-only capability flag, converted with Convert.ToBoolean.
    /// </summary>
    public bool DOSampleClockSupported
    {
      [return:MarshalAs(UnmanagedType.U1)]get
      {
        bool returnValue;
        ThrowIfDisposed();
        int temp = 0;
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        temp = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDOSampClkSupported(arg_0_0, ref temp), logger);
        returnValue = Convert.ToBoolean(temp);
        return returnValue;
      }
    }

    /// <summary>
    /// The getter casts the internal LogicFamily to the public DigPortLogicFamily, and the setter
    /// casts back. Both rely on matching numeric values.
    /// </summary>
    public DigPortLogicFamily DigPortLogicFamily
    {
      get
      {
        NationalInstruments.DAQmx.Api.Internal.LogicFamily returnValue = 0;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDigPortLogicFamily(arg_0_0, ref returnValue), logger);
        return (DigPortLogicFamily)(returnValue);
      }
      set
      {
        ThrowIfDisposed();
        ILogger logger = m_logger;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanDigPortLogicFamily(Utf8.ConvertString(m_physicalChannel), (NationalInstruments.DAQmx.Api.Internal.LogicFamily)value), logger);
      }
    }

    /// <summary>
    /// The TEDS identifier is read as a uint and widened to long, so no value becomes negative.
    /// </summary>
    public long TedsManufacturerID
    {
      get
      {
        uint returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanTEDSMfgID(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Same uint-to-long widening as the manufacturer ID.
    /// </summary>
    public long TedsModelNumber
    {
      get
      {
        uint returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanTEDSModelNum(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Same uint-to-long widening as the other TEDS numbers.
    /// </summary>
    public long TedsSerialNumber
    {
      get
      {
        uint returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanTEDSSerialNum(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Same uint-to-long widening as the other TEDS numbers.
    /// </summary>
    public long TedsVersionNumber
    {
      get
      {
        uint returnValue;
        ThrowIfDisposed();
        ILogger logger = m_logger;
        byte[] arg_0_0 = Utf8.ConvertString(m_physicalChannel);
        returnValue = 0;
        Api.Internal.DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanTEDSVersionNum(arg_0_0, ref returnValue), logger);
        return returnValue;
      }
    }

    /// <summary>
    /// The string from the helper is returned without conversion.
    /// </summary>
    public string TedsVersionLetter
    {
      get
      {
        string returnValue = null;
        ThrowIfDisposed();
        returnValue = null;
        Api.Internal.DaqSystem.GetPhysicalChanTEDSVersionLetter(m_physicalChannel, out returnValue, m_logger);
        return returnValue;
      }
    }

    /// <summary>
    /// The raw TEDS bytes are returned as the helper produced them.
    /// </summary>
    public byte[] TedsBitStream
    {
      get
      {
        byte[] returnValue = null;
        ThrowIfDisposed();
        returnValue = null;
        Api.Internal.DaqSystem.GetPhysicalChanTEDSBitStream(m_physicalChannel, out returnValue, m_logger);
        return returnValue;
      }
    }

    /// <summary>
    /// Each uint template ID is widened to long by ConvertAll, keeping order. A null array from the
    /// helper makes ConvertAll throw.
    /// </summary>
    public long[] TedsTemplateIDs
    {
      get
      {
        uint[] tempArray = null;
        ThrowIfDisposed();
        tempArray = null;
        Api.Internal.DaqSystem.GetPhysicalChanTEDSTemplateIDs(m_physicalChannel, out tempArray, m_logger);
        return Array.ConvertAll(tempArray, item => (long)(item));
      }
    }

    /// <summary>
    /// The only property that calls no native code, though it still checks disposal first.
    /// </summary>
    public string PhysicalChannelName
    {
      get
      {
        ThrowIfDisposed();
        return m_physicalChannel;
      }
    }

    #endregion

    /// <summary>
    /// Internal, so instances are created only within the assembly. Neither argument is checked,
    /// and a null name is stored and first reaches Utf8.ConvertString on the first native call.
    /// </summary>
    internal PhysicalChannel(string physicalChannel, ILogger logger)
    {
      m_physicalChannel = physicalChannel;
      m_logger = logger;
    }

    /// <summary>
    /// Used by the Dispose(true) branch. It only forwards to RealDispose, so both branches of
    /// Dispose(bool) end in the same step.
    /// </summary>
    private void FinalizerHelper()
    {
      RealDispose();
    }

    /// <summary>
    /// Idempotent: a second call finds the flag already set and does nothing. The fields hold only
    /// a string, a bool and a logger, so disposal releases nothing and only blocks further use.
    /// </summary>
    private void RealDispose()
    {
      if (m_disposed == false)
      {
        m_disposed = true;
      }
    }

    /// <summary>
    /// Guard called at the top of every public member except Dispose. The exception's object name
    /// is the fixed class name, even for subclasses.
    /// </summary>
    private void ThrowIfDisposed()
    {
      if (m_disposed)
        throw new ObjectDisposedException("PhysicalChannel");
    }

    /// <summary>
    /// Virtual so a subclass can add its own cleanup. Both values of isDisposing reach RealDispose,
    /// so the flag is set either way.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool isDisposing)
    {
      if (isDisposing)
      {
        FinalizerHelper();
      }
      else
      {
        RealDispose();
      }
    }

    /// <summary>
    /// Calls Dispose(true) and then GC.SuppressFinalize, which tells the runtime not to run a
    /// finalizer for this object. Calling it again has no further effect.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

  }



}
