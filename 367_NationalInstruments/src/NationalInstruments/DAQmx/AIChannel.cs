using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using NationalInstruments.Common;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
	/// <summary>
	/// Represents an analog input virtual channel.
	/// </summary>
	/// <remarks>
	/// For more information, refer to the <strong>DAQmx Help</strong>.
	/// </remarks>
	public partial class AIChannel : Channel, IFilteredTypeDescriptor
	{
        #region IFilteredTypeDescriptor Members
        /// <summary>
        /// Implicit interface member. It forwards with no filter flags so that both overloads
        /// produce the same descriptor for the same filter type.
        /// </summary>
        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {
            return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }

        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType,
            PropertyFilterFlags filterFlags)
        {
            // A new descriptor is built on every call, so nothing is cached between calls. It
            // shares the owning task's logger.
            Internal.DaqFilteredTypeDescriptor descriptor =
                new NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
            // The runtime type is filtered first so that properties declared on this class and any
            // subclass are considered. The "AIChannel" name selects which property set the filter
            // applies to.
            descriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "AIChannel");
            // The base Channel type is filtered under the same "AIChannel" name, so inherited
            // channel properties are filtered by analog input rules rather than generic ones.
            descriptor.Filter(filterType, filterFlags, typeof(Channel), m_owner, "AIChannel");
            // The descriptor wraps this instance, so property values read through it come from
            // this channel's live settings.
            return descriptor.GetICustomTypeDescriptor(this);
        }
        #endregion

		/// <summary>
		/// Channels are created only by the owning task and are not created directly. The channel
		/// string names the virtual channels that every driver call below targets. It may list more
		/// than one channel.
		/// </summary>
		internal AIChannel(string str, Task task) : base(str, task)
		{
		}

		/// <summary>
		/// Performs a bridge offset nulling calibration.
		/// </summary>
		/// <remarks>
		/// <para>A Bridge Offset Nulling Calibration measure signals with all
		/// leads connected to ground and sets bridge offset offset trim
		/// registers to values that zero the measurements. This null offset
		/// replaces any previously existing bridge offset trim scaling on
		/// devices where this property is settable.</para>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformBridgeOffsetNullingCalibration()
		{
			// Defaults to not skipping unsupported channels. With mixed channel lists, the whole
			// call then fails instead of calibrating only some of them.
			PerformBridgeOffsetNullingCalibration(false);
		}

		/// <summary>
		/// Performs a bridge offset nulling calibration.
		/// </summary>
		/// <param name="skipUnsupportedChannels">
		/// Specifies whether to skip unsupported virtual channels. This is
		/// helpful when the virtual channels list contains a mix of virtual
		/// channels and all virtual channels do not support this feature. The
		/// driver skips unsupported virtual channels and calibrates only the
		/// virtual channels that support the feature. If you set this input to
		/// False, any unsupported virtual channels returns an error if you do
		/// not calibrate them and does not perform the calibration step at
		/// all.</param>
		/// <remarks>
		/// <para>A Bridge Offset Nulling Calibration measure signals with all
		/// leads connected to ground and sets bridge offset offset trim
		/// registers to values that zero the measurements. This null offset
		/// replaces any previously existing bridge offset trim scaling on
		/// devices where this property is settable.</para>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformBridgeOffsetNullingCalibration([MarshalAs(UnmanagedType.U1)] bool skipUnsupportedChannels)
		{
            // Checked before touching the native task handle, so that a disposed channel fails in
            // managed code rather than in the driver.
            ThrowIfDisposed();
			// The driver takes an integer flag rather than a bool: 1 means skip unsupported
			// channels, 0 means fail on them. The bool parameter is marshalled as a single byte
			// (U1) for callers that cross the interop boundary.
			m_owner.m_pTask.PerformBridgeOffsetNullingCalEx(
			    m_channelString,
			    skipUnsupportedChannels ? 1 : 0);
		}

		/// <summary>
		/// Performs a shunt offset nulling calibration.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="shuntResistorSelect">
		/// Specifies which shunt resistor to use. This input is ignored for
		/// devices with only one shunt resistor.
		/// </param>
		/// <param name="shuntResistorSource">
		/// Specifies the source of the shunt calibration resistor. You can
		/// use either the one built in to the device or an external
		/// resistor to calibrate the strain measurement. When the
		/// <paramref name="shuntResistorSource"/> input is set to "External",
		/// the <paramref name="shuntResistorValue"/> input specifies the
		/// resistance value of the external shunt calibration resistor.
		/// </param>
		/// <remarks>
		/// <para>A Shunt Calibration performs a calibration by shunting the
		/// bridge with a precision resistance to simulate a bridge deflection
		/// and to measure the actual bridge deflection value. Unlike an
		/// Offset Nulling Calibration, this method does not zero the
		/// deflection value, and the calibration information computed by
		/// these cals are not stored by the driver. This should be
		/// transparent to the user as long as the input signals are settled
		/// after this measurement. This value is also available as a
		/// trimmable parameter in devices that support this.</para>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformStrainShuntCalibration(
			double shuntResistorValue,
			ShuntElementLocation shuntResistorLocation,
			ShuntCalibrationSelect shuntResistorSelect,
			ShuntResistorSource shuntResistorSource)
		{
			// Convenience overload that does not skip unsupported channels. It passes through to
			// the overload that takes the skip flag.
			PerformStrainShuntCalibration(
			    shuntResistorValue,
			    shuntResistorLocation,
			    shuntResistorSelect,
			    shuntResistorSource,
			    false);
		}

		/// <summary>
		/// Performs a shunt offset nulling calibration.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="shuntResistorSelect">
		/// Specifies which shunt resistor to use. This input is ignored for
		/// devices with only one shunt resistor.
		/// </param>
		/// <param name="shuntResistorSource">
		/// Specifies the source of the shunt calibration resistor. You can
		/// use either the one built in to the device or an external
		/// resistor to calibrate the strain measurement. When the
		/// <paramref name="shuntResistorSource"/> input is set to "External",
		/// the <paramref name="shuntResistorValue"/> input specifies the
		/// resistance value of the external shunt calibration resistor.
		/// </param>
		/// <param name="skipUnsupportedChannels">
		/// Specifies whether to skip unsupported virtual channels. This is
		/// helpful when the virtual channels list contains a mix of virtual
		/// channels and all virtual channels do not support this feature. The
		/// driver skips unsupported virtual channels and calibrates only the
		/// virtual channels that support the feature. If you set this input to
		/// False, any unsupported virtual channels returns an error if you do
		/// not calibrate them and does not perform the calibration step at
		/// all.</param>
		/// <remarks>
		/// <para>A Shunt Calibration performs a calibration by shunting the
		/// bridge with a precision resistance to simulate a bridge deflection
		/// and to measure the actual bridge deflection value. Unlike an
		/// Offset Nulling Calibration, this method does not zero the
		/// deflection value, and the calibration information computed by
		/// these cals are not stored by the driver. This should be
		/// transparent to the user as long as the input signals are settled
		/// after this measurement. This value is also available as a
		/// trimmable parameter in devices that support this.</para>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformStrainShuntCalibration(
			double shuntResistorValue, 
			ShuntElementLocation shuntResistorLocation, 
			ShuntCalibrationSelect shuntResistorSelect, 
			ShuntResistorSource shuntResistorSource,
			[MarshalAs(UnmanagedType.U1)] bool skipUnsupportedChannels)
		{
            // Calibration is allowed without the verification check that property getters perform.
            // The driver is left to reject an unverified or unsuitable configuration.
            ThrowIfDisposed();
			// The public enums are cast straight to the driver's enums. This relies on each public
			// member having the same numeric value as its driver counterpart, so renumbering
			// either side silently changes which resistor or location the driver uses.
			m_owner.m_pTask.PerformStrainShuntCalEx(
			    m_channelString,
			    shuntResistorValue,
			    (DAQmx.Api.Internal.ShuntElementLocation) shuntResistorLocation,
			    (DAQmx.Api.Internal.ShuntResistorSelect) shuntResistorSelect,
			    (DAQmx.Api.Internal.BridgeShuntCalSource) shuntResistorSource,
			    skipUnsupportedChannels ? 1 : 0);
		}

		/// <summary>
		/// Performs a shunt offset nulling calibration.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <remarks>
		/// <para>A Shunt Calibration performs a calibration by shunting the
		/// bridge with a precision resistance to simulate a bridge deflection
		/// and to measure the actual bridge deflection value. Unlike an
		/// Offset Nulling Calibration, this method does not zero the
		/// deflection value, and the calibration information computed by
		/// these cals are not stored by the driver. This should be
		/// transparent to the user as long as the input signals are settled
		/// after this measurement. This value is also available as a
		/// trimmable parameter in devices that support this.</para>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformStrainShuntCalibration(
		    double shuntResistorValue,
		    ShuntElementLocation shuntResistorLocation)
		{
		    // Overload without resistor select or source. It calls the shorter driver entry point,
		    // not the Ex variant, so the driver uses its own defaults for the omitted inputs.
		    PerformStrainShuntCalibration(shuntResistorValue, shuntResistorLocation, false);
		}

		/// <summary>
		/// Performs a shunt offset nulling calibration.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="skipUnsupportedChannels">
		/// Specifies whether to skip unsupported virtual channels. This is
		/// helpful when the virtual channels list contains a mix of virtual
		/// channels and all virtual channels do not support this feature. The
		/// driver skips unsupported virtual channels and calibrates only the
		/// virtual channels that support the feature. If you set this input to
		/// False, any unsupported virtual channels returns an error if you do
		/// not calibrate them and does not perform the calibration step at
		/// all.</param>
		/// <remarks>
		/// <para>A Shunt Calibration performs a calibration by shunting the
		/// bridge with a precision resistance to simulate a bridge deflection
		/// and to measure the actual bridge deflection value. Unlike an
		/// Offset Nulling Calibration, this method does not zero the
		/// deflection value, and the calibration information computed by
		/// these cals are not stored by the driver. This should be
		/// transparent to the user as long as the input signals are settled
		/// after this measurement. This value is also available as a
		/// trimmable parameter in devices that support this.</para>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformStrainShuntCalibration(
			double shuntResistorValue, 
			ShuntElementLocation shuntResistorLocation,
			[MarshalAs(UnmanagedType.U1)] bool skipUnsupportedChannels)
		{
            // Same disposal guard as the other calibration entry points. No argument validation
            // happens here; the resistor value goes to the driver unchanged.
            ThrowIfDisposed();
			// Uses the non-Ex driver call, which takes only value, location and the skip flag.
			// Select and source are left at whatever the driver assumes.
			m_owner.m_pTask.PerformStrainShuntCal(
			    m_channelString,
			    shuntResistorValue,
			    (DAQmx.Api.Internal.ShuntElementLocation) shuntResistorLocation,
			    skipUnsupportedChannels ? 1 : 0);
		}

		/// <summary>
		/// This method has been deprecated in favor of
		/// <see cref="PerformStrainShuntCalibration(
		/// double, ShuntElementLocation, ShuntCalibrationSelect,
		/// ShuntResistorSource)"/>.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="shuntResistorSelect">
		/// Specifies which shunt resistor to use. This input is ignored for
		/// devices with only one shunt resistor.
		/// </param>
		/// <param name="shuntResistorSource">
		/// Specifies the source of the shunt calibration resistor. You can
		/// use either the one built in to the device or an external
		/// resistor to calibrate the strain measurement. When the
		/// <paramref name="shuntResistorSource"/> input is set to "External",
		/// the <paramref name="shuntResistorValue"/> input specifies the
		/// resistance value of the external shunt calibration resistor.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This method has been deprecated in favor of " +
		          "PerformStrainShuntCalibration")]
		public void PerformStrainShuntCalibrationEx(
			double shuntResistorValue, 
			ShuntElementLocation shuntResistorLocation, 
			ShuntCalibrationSelect shuntResistorSelect, 
			StrainShuntCalibrationSource shuntResistorSource)
		{
			// Deprecated overload that keeps the older source enum type. It forwards with the skip
			// flag off.
			PerformStrainShuntCalibrationEx(
			    shuntResistorValue,
			    shuntResistorLocation,
			    shuntResistorSelect,
			    shuntResistorSource,
			    false);
		}

		/// <summary>
		/// This method has been deprecated in favor of
		/// <see cref="PerformStrainShuntCalibration(
		/// double, ShuntElementLocation, ShuntCalibrationSelect,
		/// ShuntResistorSource)"/>.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="shuntResistorSelect">
		/// Specifies which shunt resistor to use. This input is ignored for
		/// devices with only one shunt resistor.
		/// </param>
		/// <param name="shuntResistorSource">
		/// Specifies the source of the shunt calibration resistor. You can
		/// use either the one built in to the device or an external
		/// resistor to calibrate the strain measurement. When the
		/// <paramref name="shuntResistorSource"/> input is set to "External",
		/// the <paramref name="shuntResistorValue"/> input specifies the
		/// resistance value of the external shunt calibration resistor.
		/// </param>
		/// <param name="skipUnsupportedChannels">
		/// Specifies whether to skip unsupported virtual channels. This is
		/// helpful when the virtual channels list contains a mix of virtual
		/// channels and all virtual channels do not support this feature. The
		/// driver skips unsupported virtual channels and calibrates only the
		/// virtual channels that support the feature. If you set this input to
		/// False, any unsupported virtual channels returns an error if you do
		/// not calibrate them and does not perform the calibration step at
		/// all.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("This method has been deprecated in favor of " +
		                                                       "PerformStrainShuntCalibration")]
		public void PerformStrainShuntCalibrationEx(
		    double shuntResistorValue, ShuntElementLocation shuntResistorLocation,
		    ShuntCalibrationSelect shuntResistorSelect, StrainShuntCalibrationSource shuntResistorSource,
		    [MarshalAs(UnmanagedType.U1)] bool skipUnsupportedChannels)
		{
            // Kept for callers of the older API. It behaves like the current four-argument strain
            // overload.
            ThrowIfDisposed();
		    // The older StrainShuntCalibrationSource is cast to the same driver source enum as
		    // ShuntResistorSource. Both public enums must therefore keep numeric values that match
		    // the driver's shunt source values.
		    m_owner.m_pTask.PerformStrainShuntCalEx(
		        m_channelString,
		        shuntResistorValue,
		        (DAQmx.Api.Internal.ShuntElementLocation) shuntResistorLocation,
		        (DAQmx.Api.Internal.ShuntResistorSelect) shuntResistorSelect,
		        (DAQmx.Api.Internal.BridgeShuntCalSource) shuntResistorSource,
		        skipUnsupportedChannels ? 1 : 0);
		}

		/// <summary>
		/// Performs a shunt offset nulling calibration.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="bridgeResistance">
		/// Specifies the bridge resistance.
		/// </param>
		/// <param name="shuntResistorSelect">
		/// Specifies which shunt resistor to use. This input is ignored for
		/// devices with only one shunt resistor.
		/// </param>
		/// <param name="shuntResistorSource">
		/// Specifies the source of the shunt calibration resistor. You can
		/// use either the one built in to the device or an external
		/// resistor to calibrate the strain measurement. When the
		/// <paramref name="shuntResistorSource"/> input is set to "External",
		/// the <paramref name="shuntResistorValue"/> input specifies the
		/// resistance value of the external shunt calibration resistor.
		/// </param>
		/// <remarks>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformBridgeShuntCalibration(
			double shuntResistorValue, 
			ShuntElementLocation shuntResistorLocation, 
			double bridgeResistance, 
			ShuntCalibrationSelect shuntResistorSelect, 
			ShuntResistorSource shuntResistorSource)
		{
			// Forwards with the skip flag off, so any unsupported channel in the list makes the
			// call fail.
			PerformBridgeShuntCalibration(
			    shuntResistorValue,
			    shuntResistorLocation,
			    bridgeResistance,
			    shuntResistorSelect,
			    shuntResistorSource,
			    false);
		}

		/// <summary>
		/// Performs a shunt offset nulling calibration.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="bridgeResistance">
		/// Specifies the bridge resistance.
		/// </param>
		/// <param name="shuntResistorSelect">
		/// Specifies which shunt resistor to use. This input is ignored for
		/// devices with only one shunt resistor.
		/// </param>
		/// <param name="shuntResistorSource">
		/// Specifies the source of the shunt calibration resistor. You can
		/// use either the one built in to the device or an external
		/// resistor to calibrate the strain measurement. When the
		/// <paramref name="shuntResistorSource"/> input is set to "External",
		/// the <paramref name="shuntResistorValue"/> input specifies the
		/// resistance value of the external shunt calibration resistor.
		/// </param>
		/// <param name="skipUnsupportedChannels">
		/// Specifies whether to skip unsupported virtual channels. This is
		/// helpful when the virtual channels list contains a mix of virtual
		/// channels and all virtual channels do not support this feature. The
		/// driver skips unsupported virtual channels and calibrates only the
		/// virtual channels that support the feature. If you set this input to
		/// False, any unsupported virtual channels returns an error if you do
		/// not calibrate them and does not perform the calibration step at
		/// all.</param>
		/// <remarks>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformBridgeShuntCalibration(
			double shuntResistorValue, 
			ShuntElementLocation shuntResistorLocation, 
			double bridgeResistance, 
			ShuntCalibrationSelect shuntResistorSelect, 
			ShuntResistorSource shuntResistorSource,
			[MarshalAs(UnmanagedType.U1)] bool skipUnsupportedChannels)
		{
            // Only disposal is checked. A zero or negative bridge resistance is passed to the
            // driver unchanged.
            ThrowIfDisposed();
			// The argument order differs from the method signature: bridge resistance goes after
			// select and source, which is what the driver's Ex call expects. Reordering these to
			// match the public signature would pass the wrong values without any compile error,
			// since resistance and shunt value are both doubles.
			m_owner.m_pTask.PerformBridgeShuntCalEx(
			    m_channelString,
			    shuntResistorValue,
			    (DAQmx.Api.Internal.ShuntElementLocation) shuntResistorLocation,
			    (DAQmx.Api.Internal.ShuntResistorSelect) shuntResistorSelect,
			    (DAQmx.Api.Internal.BridgeShuntCalSource) shuntResistorSource,
			    bridgeResistance,
			    skipUnsupportedChannels ? 1 : 0);
		}

		/// <summary>
		/// Performs a shunt offset nulling calibration.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="bridgeResistance">
		/// Specifies the bridge resistance.
		/// </param>
		/// <remarks>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformBridgeShuntCalibration(
		    double shuntResistorValue,
		    ShuntElementLocation shuntResistorLocation,
		    double bridgeResistance)
		{
		    // Three-argument form. It forwards with the skip flag off and leaves select and source
		    // to driver defaults.
		    PerformBridgeShuntCalibration(shuntResistorValue, shuntResistorLocation, bridgeResistance, false);
		}

		/// <summary>
		/// Performs a shunt offset nulling calibration.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="bridgeResistance">
		/// Specifies the bridge resistance.
		/// </param>
		/// <param name="skipUnsupportedChannels">
		/// Specifies whether to skip unsupported virtual channels. This is
		/// helpful when the virtual channels list contains a mix of virtual
		/// channels and all virtual channels do not support this feature. The
		/// driver skips unsupported virtual channels and calibrates only the
		/// virtual channels that support the feature. If you set this input to
		/// False, any unsupported virtual channels returns an error if you do
		/// not calibrate them and does not perform the calibration step at
		/// all.</param>
		/// <remarks>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		public void PerformBridgeShuntCalibration(
		    double shuntResistorValue,
		    ShuntElementLocation shuntResistorLocation,
		    double bridgeResistance,
		    [MarshalAs(UnmanagedType.U1)] bool skipUnsupportedChannels)
		{
            // Guard before the native call, as in every calibration method.
            ThrowIfDisposed();
			// Non-Ex driver call. Here the bridge resistance comes directly after the location,
			// which is a different position from the Ex call.
			m_owner.m_pTask.PerformBridgeShuntCal(
			    m_channelString,
			    shuntResistorValue,
			    (DAQmx.Api.Internal.ShuntElementLocation) shuntResistorLocation,
			    bridgeResistance,
			    skipUnsupportedChannels ? 1 : 0);
		}

		/// <summary>
		/// This method has been deprecated in favor of
		/// <see cref="PerformBridgeShuntCalibration(
		/// double, ShuntElementLocation, double, ShuntCalibrationSelect,
		/// ShuntResistorSource)"/>.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="bridgeResistance">
		/// Specifies the bridge resistance.
		/// </param>
		/// <param name="shuntResistorSelect">
		/// Specifies which shunt resistor to use. This input is ignored for
		/// devices with only one shunt resistor.
		/// </param>
		/// <param name="shuntResistorSource">
		/// Specifies the source of the shunt calibration resistor.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This method has been deprecated in favor of " +
		          "PerformBridgeShuntCalibration")]
		public void PerformBridgeShuntCalibrationEx(
			double shuntResistorValue, 
			ShuntElementLocation shuntResistorLocation, 
			double bridgeResistance, 
			ShuntCalibrationSelect shuntResistorSelect, 
			BridgeShuntCalibrationSource shuntResistorSource)
		{
			// Deprecated overload that keeps the older BridgeShuntCalibrationSource parameter
			// type. It forwards with the skip flag off.
			PerformBridgeShuntCalibrationEx(
			    shuntResistorValue,
			    shuntResistorLocation,
			    bridgeResistance,
			    shuntResistorSelect,
			    shuntResistorSource,
			    false);
		}

		/// <summary>
		/// This method has been deprecated in favor of
		/// <see cref="PerformBridgeShuntCalibration(
		/// double, ShuntElementLocation, double, ShuntCalibrationSelect,
		/// ShuntResistorSource)"/>.
		/// </summary>
		/// <param name="shuntResistorValue">
		/// Specifies the shunt offset nulling resistor value.
		/// </param>
		/// <param name="shuntResistorLocation">
		/// Specifies whether the shunt offset nulling resistor is connected
		/// inside or outside the 3 strain gauges to be shunted. This input is
		/// ignored for six-wire measurement excitation configurations.
		/// </param>
		/// <param name="bridgeResistance">
		/// Specifies the bridge resistance.
		/// </param>
		/// <param name="shuntResistorSelect">
		/// Specifies which shunt resistor to use. This input is ignored for
		/// devices with only one shunt resistor.
		/// </param>
		/// <param name="shuntResistorSource">
		/// Specifies the source of the shunt calibration resistor.
		/// </param>
		/// <param name="skipUnsupportedChannels">
		/// Specifies whether to skip unsupported virtual channels. This is
		/// helpful when the virtual channels list contains a mix of virtual
		/// channels and all virtual channels do not support this feature. The
		/// driver skips unsupported virtual channels and calibrates only the
		/// virtual channels that support the feature. If you set this input to
		/// False, any unsupported virtual channels returns an error if you do
		/// not calibrate them and does not perform the calibration step at
		/// all.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This method has been deprecated in favor of " +
		          "PerformBridgeShuntCalibration")]
		public void PerformBridgeShuntCalibrationEx(
		    double shuntResistorValue, ShuntElementLocation shuntResistorLocation,
		    double bridgeResistance, ShuntCalibrationSelect shuntResistorSelect,
		    BridgeShuntCalibrationSource shuntResistorSource,
		    [MarshalAs(UnmanagedType.U1)] bool skipUnsupportedChannels)
		{
            // Kept for older callers. Apart from the parameter type, it is the same as the current
            // six-argument bridge overload.
            ThrowIfDisposed();
			// The older source enum is cast to the driver's source enum, so its values must line
			// up with the driver's. Bridge resistance again comes after select and source.
			m_owner.m_pTask.PerformBridgeShuntCalEx(
			    m_channelString,
			    shuntResistorValue,
			    (DAQmx.Api.Internal.ShuntElementLocation) shuntResistorLocation,
			    (DAQmx.Api.Internal.ShuntResistorSelect) shuntResistorSelect,
			    (DAQmx.Api.Internal.BridgeShuntCalSource) shuntResistorSource,
			    bridgeResistance,
			    skipUnsupportedChannels ? 1 : 0);
		}

		/// <summary>
		/// Performs a lead offset nulling calibration.
		/// </summary>
		/// <param name="skipUnsupportedChannels">
		/// Specifies whether to skip unsupported virtual channels. This is
		/// helpful when the virtual channels list contains a mix of virtual
		/// channels and all virtual channels do not support this feature. The
		/// driver skips unsupported virtual channels and calibrates only the
		/// virtual channels that support the feature. If you set this input to
		/// False, any unsupported virtual channels returns an error if you do
		/// not calibrate them and does not perform the calibration step at
		/// all.</param>
		/// <remarks>
		/// <para>Performs a lead offset nulling calibration. This method
		/// measures signals with all leads connected to ground and sets lead
		/// offset trim registers to values that zero the measurements.</para>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		/// <seealso cref="ThermocoupleLeadOffsetVoltage"/>
		public void PerformThermocoupleLeadOffsetNullingCalibration([MarshalAs(UnmanagedType.U1)] bool skipUnsupportedChannels)
		{
            // Nulls lead offsets on the hardware. Afterwards the stored trim value is readable
            // through ThermocoupleLeadOffsetVoltage.
            ThrowIfDisposed();
			// The skip flag is converted to the driver's integer convention, 1 or 0.
			m_owner.m_pTask.PerformThrmcplLeadOffsetNullingCal(
			    m_channelString,
			    skipUnsupportedChannels ? 1 : 0);
		}

		/// <summary>
		/// Performs a lead offset nulling calibration.
		/// </summary>
		/// <remarks>
		/// <para>Performs a lead offset nulling calibration. This method
		/// measures signals with all leads connected to ground and sets lead
		/// offset trim registers to values that zero the measurements.</para>
		/// <para>For more information, refer to the <strong>DAQmx
		/// Help</strong>.</para>
		/// </remarks>
		/// <seealso cref="ThermocoupleLeadOffsetVoltage"/>
		public void PerformThermocoupleLeadOffsetNullingCalibration()
		{
			// Forwards with the skip flag off.
			PerformThermocoupleLeadOffsetNullingCalibration(false);
		}

        /// <summary>
        /// Date of last external calibration.
        /// </summary>
		public DateTime CalibrationDate
		{
			// Getter for the last calibration date. Like every getter in this class, it requires
			// the task to be verified first, because the driver reports values only for a verified
			// configuration.
			get
			{
                ThrowIfDisposed();
                // Setters skip this check and getters do not, so a value just written may not be
                // readable until the task verifies again.
                m_owner.ThrowIfNotVerified();
				DateTime property;
				// The driver reports the date as separate unsigned fields with minute resolution.
				// There is no seconds field.
				uint minute;
				uint hour;
                uint day;
                uint month;
                uint year;
				m_owner.m_pTask.GetAIChanCalCalDate(
				    m_channelString,
				    out year,
				    out month,
				    out day,
				    out hour,
				    out minute);
				// Seconds are always 0, so a value set with seconds reads back truncated to the
				// minute. For example, 10:15:42 reads back as 10:15:00. If the driver reports an
				// out-of-range field, such as month 0 on a channel that was never calibrated, the
				// DateTime constructor throws ArgumentOutOfRangeException.
				property = new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, 0);
				return property;
			}
            // The setter writes the date without the verification check.
            set
            {
			    ThrowIfDisposed();
                // DateTime components are always positive, so the unchecked casts never change a
                // value. Seconds, milliseconds and the DateTimeKind are discarded.
                m_owner.m_pTask.SetAIChanCalCalDate(
                    m_channelString,
                    unchecked((uint)value.Year),
                    unchecked((uint)value.Month),
                    unchecked((uint)value.Day),
                    unchecked((uint)value.Hour),
                    unchecked((uint)value.Minute));
            }
		}

        /// <summary>
        /// Date that the calibration expires.
        /// </summary>
		public DateTime CalibrationExpirationDate
		{
			// Reads the expiration date under the same verification rule as CalibrationDate.
			get
			{
                ThrowIfDisposed();
                // Unverified tasks throw here before the driver is queried.
                m_owner.ThrowIfNotVerified();
				DateTime property;
				uint minute;
				uint hour;
                uint day;
                uint month;
                uint year;
				// Fields arrive separately, as for the calibration date, with minute resolution
				// only.
				m_owner.m_pTask.GetAIChanCalExpDate(
				    m_channelString,
				    out year,
				    out month,
				    out day,
				    out hour,
				    out minute);
				// Seconds are forced to 0. Driver values outside the valid DateTime range make the
				// constructor throw instead of returning a sentinel.
				property = new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, 0);
				return property;
			}
            set
            {
			    // The setter does not require verification.
			    ThrowIfDisposed();
                // Only year through minute are sent. Anything finer than a minute is lost on a
                // round trip.
                m_owner.m_pTask.SetAIChanCalExpDate(
                    m_channelString,
                    unchecked((uint)value.Year),
                    unchecked((uint)value.Month),
                    unchecked((uint)value.Day),
                    unchecked((uint)value.Hour),
                    unchecked((uint)value.Minute));
            }
		}

        /// <summary>
        /// Specifies the maximum expected signal value.
        /// </summary>
        /// <remarks>
        /// For more information, refer to the <strong>DAQmx Help</strong>.
        /// </remarks>
        /// <seealso cref="Minimum"/>
		public double Maximum
		{
			// The expected maximum signal value, in the channel's current units.
			get
			{
                ThrowIfDisposed();
                // The value is read back after verification and may reflect driver coercion to a
                // supported range. It need not equal the last value written.
                m_owner.ThrowIfNotVerified();
				double property;
				m_owner.m_pTask.GetAIMax(m_channelString, out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
                // Written without a verification check. Whether the value is valid against Minimum
                // is decided by the driver when the task verifies, not at this point.
                m_owner.m_pTask.SetAIMax(m_channelString, value);
            }
		}

        /// <summary>
        /// Specifies the minimum expected signal value.
        /// </summary>
        /// <remarks>
        /// For more information, refer to the <strong>DAQmx Help</strong>.
        /// </remarks>
        /// <seealso cref="Maximum"/>
		public double Minimum
		{
			// The counterpart of Maximum, under the same verification rule.
			get
			{
                ThrowIfDisposed();
                // Read only after verification, so the result can differ from the value set.
                m_owner.ThrowIfNotVerified();
				double property;
				m_owner.m_pTask.GetAIMin(m_channelString, out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
                // No ordering check against Maximum happens here.
                m_owner.m_pTask.SetAIMin(m_channelString, value);
            }
		}

        /// <summary>
        /// Specifies the name of the custom scale to apply to the channel.
        /// </summary>
        /// <remarks>
        /// If you do not specify a name, the measured data is in terms of
        /// volts, degrees F, or whatever the native units of the measured
        /// phenomenon is. If you specify a name, the measured value is the
        /// result of scaling the measured data according to a custom scale
        /// that you define. For more information, refer to the <strong>DAQmx
        /// Help</strong>.
        /// </remarks>
		public string CustomScaleName
		{
			get
			{
                // Initialized twice before the call. The out parameter assigns it anyway, so the
                // driver's result is what is returned.
                string property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				m_owner.m_pTask.GetAICustomScaleName(
				    m_channelString,
				    out property);
				// May be an empty string when no custom scale is applied. The value is returned
				// exactly as the driver produced it.
				return property;
			}
            set
            {
                ThrowIfDisposed();
				// A null value is passed to the driver unchanged. This class does not translate
				// it.
				m_owner.m_pTask.SetAICustomScaleName(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// The measurement mode for the channel.
        /// </summary>
        /// <remarks>
        /// For more information, refer to the <strong>DAQmx Help</strong>.
        /// </remarks>
		public AIMeasurementType MeasurementType
		{
			// Read-only. The measurement type is fixed by how the channel was created.
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The placeholder 0 is overwritten by the out call. The value is cast afterwards,
				// so the public and driver enums must share numbering.
				DAQmx.Api.Internal.AIMeasurementType property = (DAQmx.Api.Internal.AIMeasurementType) 0;
				m_owner.m_pTask.GetAIMeasType(
				    m_channelString,
				    out property);
				// Any driver value without a public counterpart still casts, leaving an unnamed
				// enum value.
				return (AIMeasurementType) property;
			}
		}

        /// <summary>
        /// The units to use to return voltage measurements from the channel.
        /// </summary>
        /// <seealso cref="VoltageAcrmsUnits"/>
        /// <seealso cref="VoltageDecibelReference"/>
		public AIVoltageUnits VoltageUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The voltage and AC RMS voltage units share the driver type VoltageUnits1. Only
				// the public enum differs.
				VoltageUnits1 property = (VoltageUnits1) 0;
				m_owner.m_pTask.GetAIVoltageUnits(
				    m_channelString,
				    out property);
				return (AIVoltageUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// The cast depends on AIVoltageUnits values matching VoltageUnits1 values exactly.
				m_owner.m_pTask.SetAIVoltageUnits(
				    m_channelString,
				    (VoltageUnits1) value);
			}
		}

        /// <summary>
        /// The dBFS value that corresponds to the full-scale voltage of the device.
        /// </summary>
        /// <remarks>
        /// This property is typically -6.0 on devices with a differential voltage range of ±10 V.
        /// </remarks>
		public double VoltageDecibelReference
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In dB. It is used only when the voltage units are decibel based.
				m_owner.m_pTask.GetAIVoltagedBRef(m_channelString, out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
                m_owner.m_pTask.SetAIVoltagedBRef(m_channelString, value);
            }
		}

        /// <summary>
        /// The units to use to return AC RMS voltage measurements from the channel.
        /// </summary>
        /// <remarks>
        /// If you select dBfs, use the <see cref="VoltageDecibelReference"/> property to define the relationship
        /// between the device full-scale range values and 0 dBfs.
        /// </remarks>
        /// <seealso cref="VoltageUnits"/>
		public AIVoltageAcrmsUnits VoltageAcrmsUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The same driver enum as VoltageUnits is used, but a different public enum is
				// returned, so the two public enums can expose different subsets.
				VoltageUnits1 property = (VoltageUnits1) 0;
				m_owner.m_pTask.GetAIVoltageACRMSUnits(
				    m_channelString,
				    out property);
				return (AIVoltageAcrmsUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast to the shared VoltageUnits1. AIVoltageAcrmsUnits members must carry the
				// driver's numbers.
				m_owner.m_pTask.SetAIVoltageACRMSUnits(
				    m_channelString,
				    (VoltageUnits1) value);
			}
		}

        /// <summary>
        /// The units to use to return measurements from the channel.
        /// </summary>
        /// <seealso cref="ThermocoupleType"/>
		public AITemperatureUnits TemperatureUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Public and driver temperature enums are bridged only by numeric cast.
				TemperatureUnits1 property = (TemperatureUnits1) 0;
				m_owner.m_pTask.GetAITempUnits(
				    m_channelString,
				    out property);
				return (AITemperatureUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// A public value with no driver counterpart is sent as-is and rejected by the
				// driver, not here.
				m_owner.m_pTask.SetAITempUnits(
				    m_channelString,
				    (TemperatureUnits1) value);
			}
		}
		
        /// <summary>
        /// Specifies the type of thermocouple connected to the channel.
        /// </summary>
        /// <remarks>
        /// Thermocouples directly convert heat to a voltage. Different metal wires produce different
        /// characteristic voltages.
        /// </remarks>
        /// <seealso cref="TemperatureUnits"/>
		public AIThermocoupleType ThermocoupleType
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The driver reports the thermocouple type as ThermocoupleType1. It is cast to the
				// public enum by value.
				ThermocoupleType1 property = (ThermocoupleType1) 0;
				m_owner.m_pTask.GetAIThrmcplType(
				    m_channelString,
				    out property);
				return (AIThermocoupleType) property;
			}
            set
            {
			    ThrowIfDisposed();
				// The cast relies on identical enum numbering on both sides.
				m_owner.m_pTask.SetAIThrmcplType(
				    m_channelString,
				    (ThermocoupleType1) value);
			}
		}

        /// <summary>
        /// Specifies the method or equation form that the device uses to scale thermocouple readings to
        /// temperature.
        /// </summary>
		public AIThermocoupleScaleType ThermocoupleScaleType
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The scale type maps through ScaleType2, which is specific to thermocouples.
				// Other scale properties use other ScaleType enums.
				ScaleType2 property = (ScaleType2) 0;
				m_owner.m_pTask.GetAIThrmcplScaleType(
				    m_channelString,
				    out property);
				return (AIThermocoupleScaleType) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value to the driver's ScaleType2.
				m_owner.m_pTask.SetAIThrmcplScaleType(
				    m_channelString,
				    (ScaleType2) value);
			}
		}

        /// <summary>
        /// Specifies the source of Cold Junction Compensation (CJC).
        /// </summary>
        /// <remarks>
        /// For accurate readings, cold-junction temperature must be measured to correct for the effects of
        /// creating a cold junction at the point where the thermocouple connects to the device. Select a
        /// built-in or internal sensor to achieve the best accuracy.
        /// </remarks>
		public AIThermocoupleCjcSource ThermocoupleCjcSource
		{
			// Read-only. The CJC source is fixed when the channel is created.
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				CJCSource1 property = (CJCSource1) 0;
				m_owner.m_pTask.GetAIThrmcplCJCSrc(
				    m_channelString,
				    out property);
				// Cast by numeric value from CJCSource1.
				return (AIThermocoupleCjcSource) property;
			}
		}

        /// <summary>
        /// Specifies the temperature of the connection that the cold junction compensation (CJC) sensor monitors. DAQmx uses this temperature if you specify a constant value for the
        /// <see cref="ThermocoupleCjcSource"/> property.
        /// </summary>
        /// <remarks>
        /// For accurate readings, cold junction temperature must be measured to correct for the effects of
        /// creating a cold junction at the point where the thermocouple connects to the device.
        /// </remarks>
		public double ThermocoupleCjcValue
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In the channel's temperature units.
				m_owner.m_pTask.GetAIThrmcplCJCVal(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without verification. The driver decides whether a constant value
				// applies to the current CJC source.
				m_owner.m_pTask.SetAIThrmcplCJCVal(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// The physical channel that this property specifies supplies the temperature that DAQmx uses
        /// for cold junction compensation if you set the <see cref="ThermocoupleCjcSource"/> property to
        /// Channel. Units are determined by the value of the <see cref="TemperatureUnits"/> property.
        /// </summary>
		public string ThermocoupleCjcChannel
		{
			get
			{
                string property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The same double-null initialization pattern. The out call sets the final value.
				property = null;
				m_owner.m_pTask.GetAIThrmcplCJCChan(
				    m_channelString,
				    out property);
				// Names the physical channel that supplies the CJC temperature. It is read-only
				// from this class.
				return property;
			}
		}

        /// <summary>
        /// Specifies the type of RTD connected to the channel.
        /// </summary>
        /// <remarks>
        /// A resistance temperature detector (RTD) consists of pure metal wire, usually platinum, that has a
        /// well‑known change in resistance with temperature.
        /// </remarks>
        /// <seealso cref="RtdA"/>
        /// <seealso cref="RtdC"/>
        /// <seealso cref="RtdB"/>
		public AIRtdType RtdType
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The RTD type is bridged through RTDType1 by numeric cast.
				RTDType1 property = (RTDType1) 0;
				m_owner.m_pTask.GetAIRTDType(
				    m_channelString,
				    out property);
				return (AIRtdType) property;
			}
            set
            {
			    ThrowIfDisposed();
				// The cast requires AIRtdType numbering to match RTDType1.
				m_owner.m_pTask.SetAIRTDType(
				    m_channelString,
				    (RTDType1) value);
			}
		}

        /// <summary>
        /// Specifies the resistance in ohms of the RTD at 0 deg C.
        /// </summary>
        /// <remarks>
        /// This parameter is called the R0 constant defined by the Callendar-Van Dusen Equation for RTDs.
        /// </remarks>
		public double RtdR0
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// R0 is in ohms at 0 °C, as the summary says. The getter returns the driver's
				// value unchanged.
				m_owner.m_pTask.GetAIRTDR0(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Not range-checked here. Negative or zero values reach the driver.
				m_owner.m_pTask.SetAIRTDR0(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the constant value that was found by using the Callendar-Van Dusen Equation to describe
        /// the RTD's resistance-to-temperature relationship.
        /// </summary>
		public double RtdA
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The A, B and C getters all require verification. They read individual
				// coefficients, not a set.
				m_owner.m_pTask.GetAIRTDA(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Each coefficient is written on its own. A partial update leaves the other two as
				// they were.
				m_owner.m_pTask.SetAIRTDA(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the constant value that was found by using the Callendar-Van Dusen Equation to describe
        /// the RTD's resistance-to-temperature relationship.
        /// </summary>
		public double RtdB
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Read after verification, like RtdA.
				m_owner.m_pTask.GetAIRTDB(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written independently of A and C.
				m_owner.m_pTask.SetAIRTDB(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the constant value that was found by using the Callendar-Van Dusen Equation to describe
        /// the RTD's resistance-to-temperature relationship.
        /// </summary>
		public double RtdC
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Read after verification, like RtdA.
				m_owner.m_pTask.GetAIRTDC(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written independently of A and B.
				m_owner.m_pTask.SetAIRTDC(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the constant value that was found by using the Callendar-Van Dusen Equation to describe
        /// the relationship between resistance and temperature.
        /// </summary>
        /// <remarks>
        /// <para>A thermistor consists of semiconductor material at the tip of the lead that has a change in
        /// resistance during a change in temperature.</para>
        /// <para>For more information about the constant values, refer to the <strong>DAQmx
        /// Help</strong>.</para>
        /// </remarks>
		public double ThermistorA
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The three thermistor coefficients are read one at a time, like the RTD
				// coefficients.
				m_owner.m_pTask.GetAIThrmstrA(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Set on its own. The driver combines A, B and C only when it scales.
				m_owner.m_pTask.SetAIThrmstrA(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the constant value that was found by using the Callendar-Van Dusen Equation to describe
        /// the relationship between resistance and temperature.
        /// </summary>
        /// <remarks>
        /// <para>A thermistor consists of semiconductor material at the tip of the lead that has a change in
        /// resistance during a change in temperature.</para>
        /// <para>For more information about the constant values, refer to the <strong>DAQmx
        /// Help</strong>.</para>
        /// </remarks>
		public double ThermistorB
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Read after verification.
				m_owner.m_pTask.GetAIThrmstrB(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without changing A or C.
				m_owner.m_pTask.SetAIThrmstrB(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the constant value that was found by using the Callendar-Van Dusen Equation to describe
        /// the relationship between resistance and temperature.
        /// </summary>
        /// <remarks>
        /// <para>A thermistor consists of semiconductor material at the tip of the lead that has a change in
        /// resistance during a change in temperature.</para>
        /// <para>For more information about the constant values, refer to the <strong>DAQmx
        /// Help</strong>.</para>
        /// </remarks>
		public double ThermistorC
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Read after verification.
				m_owner.m_pTask.GetAIThrmstrC(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without changing A or B.
				m_owner.m_pTask.SetAIThrmstrC(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the value of the reference resistor in a half-bridge or quarter-bridge thermistor circuit.
        /// </summary>
		public double ThermistorR1
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The reference resistor value is returned as the driver reports it.
				m_owner.m_pTask.GetAIThrmstrR1(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without a range check here.
				m_owner.m_pTask.SetAIThrmstrR1(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies that, when the channel is used in a read, the system must retrieve data from the channel.
        /// </summary>
        /// <remarks>
        /// By default, DAQmx forces a channel to participate in reads, which causes unused channels to
        /// increase LabVIEW's sample storage buffer size and slow down reads.
        /// <para>To avoid the condition, you can set this property to false on some or all of the channels. For
        /// example, if you have a task in which you know two of the channels are not used, you can force the
        /// other channels to be read and leave the unused channels on the task without impacting performance.</para>
        /// <para>If you set this property to false on some or all channels, the array of data returned from a read
        /// contains data only from channels with the property set to true.</para>
        /// <para>In LabVIEW, the output data array is empty for all channels by default. You choose the
        /// channels from which to read when you wire the read function.</para>
        /// <para>For more information, refer to the <strong>DAQmx Help</strong>.</para>
        /// </remarks>
        public bool ForceReadFromChannel
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool property;
                int raw;
                // The driver reports booleans as integers. Every nonzero value is treated as true,
                // not only 1.
                m_owner.m_pTask.GetAIForceReadFromChan(
                    m_channelString,
                    out raw);
                // A value of 0 is false and anything else is true. For example, a raw value of 2
                // reads as true.
                if(raw == 0)
                {
                    property = false;
                }
                else
                {
                    property = true;
                }
                return property;
            }
            set
            {
                ThrowIfDisposed();
                // Written back as exactly 1 or 0, so a read-then-write round trip normalizes any
                // nonzero raw value to 1.
                m_owner.m_pTask.SetAIForceReadFromChan(
                    m_channelString,
                    value ? 1 : 0);
            }
        }


        /// <summary>
        /// Specifies the units to use to return current measurements from the channel.
        /// </summary>
        /// <seealso cref="CurrentAcrmsUnits"/>
		public AICurrentUnits CurrentUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Current and AC RMS current units both use the driver type CurrentUnits1.
				CurrentUnits1 property = (CurrentUnits1) 0;
				m_owner.m_pTask.GetAICurrentUnits(
				    m_channelString,
				    out property);
				return (AICurrentUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value. AICurrentUnits numbering must match the driver.
				m_owner.m_pTask.SetAICurrentUnits(
				    m_channelString,
				    (CurrentUnits1) value);
			}
		}

        /// <summary>
        /// Specifies the units to use to return AC RMS current measurements from the channel.
        /// </summary>
        /// <seealso cref="CurrentUnits"/>
		public AICurrentAcrmsUnits CurrentAcrmsUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The same driver enum as CurrentUnits, exposed through a different public enum.
				CurrentUnits1 property = (CurrentUnits1) 0;
				m_owner.m_pTask.GetAICurrentACRMSUnits(
				    m_channelString,
				    out property);
				return (AICurrentAcrmsUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// AICurrentAcrmsUnits values must be numerically identical to CurrentUnits1
				// members.
				m_owner.m_pTask.SetAICurrentACRMSUnits(
				    m_channelString,
				    (CurrentUnits1) value);
			}
		}

        /// <summary>
        /// Specifies the units to use to return strain gage measurements from the channel.
        /// </summary>
		public AIStrainUnits StrainUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The strain units are bridged through StrainUnits1.
				StrainUnits1 property = (StrainUnits1) 0;
				m_owner.m_pTask.GetAIStrainUnits(
				    m_channelString,
				    out property);
				return (AIStrainUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by numeric value.
				m_owner.m_pTask.SetAIStrainUnits(
				    m_channelString,
				    (StrainUnits1) value);
			}
		}

        /// <summary>
        /// Specifies that, when the channel is used in a read, the system must retrieve data from the channel.
        /// </summary>
        /// <remarks>
        /// By default, DAQmx forces a channel to participate in reads, which causes unused channels to
        /// increase LabVIEW's sample storage buffer size and slow down reads.
        /// <para>To avoid the condition, you can set this property to false on some or all of the channels. For
        /// example, if you have a task in which you know two of the channels are not used, you can force the
        /// other channels to be read and leave the unused channels on the task without impacting performance.</para>
        /// <para>If you set this property to false on some or all channels, the array of data returned from a read
        /// contains data only from channels with the property set to true.</para>
        /// <para>In LabVIEW, the output data array is empty for all channels by default. You choose the
        /// channels from which to read when you wire the read function.</para>
        /// <para>For more information, refer to the <strong>DAQmx Help</strong>.</para>
        /// </remarks>
        public bool ForceReadFromStrainChannel
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool property;
                int raw;
                // This property uses the strain gage driver attribute, not the general one behind
                // ForceReadFromChannel. The two are set independently.
                m_owner.m_pTask.GetAIStrainGageForceReadFromChan(
                    m_channelString,
                    out raw);
                // Any nonzero raw value means true.
                if(raw == 0)
                {
                    property = false;
                }
                else
                {
                    property = true;
                }
                return property;
            }
            set
            {
                ThrowIfDisposed();
                // Written as 1 or 0.
                m_owner.m_pTask.SetAIStrainGageForceReadFromChan(
                    m_channelString,
                    value ? 1 : 0);
            }
        }

        /// <summary>
        /// Specifies the gage factor of the strain gages.
        /// </summary>
        /// <remarks>
        /// You can find gage factors printed on the boxes in which strain gages come packaged, or in the
        /// documentation that accompanies the strain gages. Strain gages also are signed by hand with their
        /// respective gage factors after calibration at the factory.
        /// </remarks>
        /// <seealso cref="StrainGagePoissonRatio"/>
		public double StrainGageGageFactor
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The gage factor is unitless. It is returned unchanged.
				m_owner.m_pTask.GetAIStrainGageGageFactor(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Not validated here.
				m_owner.m_pTask.SetAIStrainGageGageFactor(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the Poisson ratio of the material to which the strain gages are mounted.
        /// </summary>
        /// <remarks>
        /// Refer to the engineering literature that is related to the material to which you mount the
        /// strain gages to determine the appropriate Poisson ratio for your application.
        /// </remarks>
        /// <seealso cref="StrainGageGageFactor"/>
		public double StrainGagePoissonRatio
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Poisson ratio as stored by the driver.
				m_owner.m_pTask.GetAIStrainGagePoissonRatio(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without a range check in this class.
				m_owner.m_pTask.SetAIStrainGagePoissonRatio(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the configuration of the strain gage resistors.
        /// </summary>
        /// <remarks>
        /// You can sue these configurations if you want to remove lead wire resitance, or when you want to increase
        /// sensitivity by connecting strain gages in a bridge configuration.
        /// </remarks>
		public AIStrainGageConfiguration StrainGageConfiguration
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The gage configuration maps through StrainGageBridgeType1.
				StrainGageBridgeType1 property = (StrainGageBridgeType1) 0;
				m_owner.m_pTask.GetAIStrainGageCfg(
				    m_channelString,
				    out property);
				return (AIStrainGageConfiguration) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value to the driver's bridge type enum.
				m_owner.m_pTask.SetAIStrainGageCfg(
				    m_channelString,
				    (StrainGageBridgeType1) value);
			}
		}

        /// <summary>
        /// Specifies the type of rosette.
        /// </summary>
		public AIRosetteType RosetteType
		{
			// Read-only. The rosette type is fixed when the channel is created.
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				StrainGageRosetteType property = (StrainGageRosetteType) 0;
				m_owner.m_pTask.GetAIRosetteStrainGageRosetteType(
				    m_channelString,
				    out property);
				// Cast from the driver's rosette enum by numeric value.
				return (AIRosetteType) property;
			}
		}

        /// <summary>
        /// Specifies the orientation angle of the rosette strain gage.
        /// </summary>
        /// <remarks>
        /// DAQmx measures this value relative from the x-axis on the xy-plane.
        /// </remarks>
		public double RosetteStrainGageOrientation
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// An angle measured from the x-axis, in the driver's units.
				m_owner.m_pTask.GetAIRosetteStrainGageOrientation(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIRosetteStrainGageOrientation(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Indicates the names of the channels that measure the strain.
        /// </summary>
        /// <remarks>
        /// The number of returned strain channels depends on the rosette type. For example, strain gauge
        /// rosettes return three strain channels.
        /// </remarks>
		public string[] RosetteStrainChannels
		{
			get
			{
                string property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The same redundant null reset. The out call assigns the value.
				property = null;
				m_owner.m_pTask.GetAIRosetteStrainGageStrainChans(
				    m_channelString,
				    out property);
				// The driver returns one comma-separated string, which is split into names. The
				// number of entries depends on the rosette type, as the remarks state.
				return ParseUtilities.SplitCommaSeparatedList(property);
			}
		}

        /// <summary>
        /// Specifies the raw measurement output the device provides from the channel.
        /// </summary>
        /// <remarks>
        /// These measurement output by the device are used by the <see
        /// cref="AIRosetteMeasurementType.StrainGageRosetteMicroStrain"/> AND <see
        /// cref="AIRosetteMeasurementType.StrainGageRosettePrincipalStrainDirections"/> measurements to compute
        /// result.
        /// </remarks>
		public AIRosetteMeasurementType RosetteMeasurementType
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through the driver's rosette measurement type enum.
				StrainGageRosetteMeasurementType property = (StrainGageRosetteMeasurementType) 0;
				m_owner.m_pTask.GetAIRosetteStrainGageRosetteMeasType(
				    m_channelString,
				    out property);
				return (AIRosetteMeasurementType) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value. The public enum members must carry the driver's numbers.
				m_owner.m_pTask.SetAIRosetteStrainGageRosetteMeasType(
				    m_channelString,
				    (StrainGageRosetteMeasurementType) value);
			}
		}

        /// <summary>
        /// Specifies the units to use to return resistance measurements from the channel.
        /// </summary>
		public AIResistanceUnits ResistanceUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Resistance units use ResistanceUnits1.
				ResistanceUnits1 property = (ResistanceUnits1) 0;
				m_owner.m_pTask.GetAIResistanceUnits(
				    m_channelString,
				    out property);
				return (AIResistanceUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIResistanceUnits(
				    m_channelString,
				    (ResistanceUnits1) value);
			}
		}

        /// <summary>
        /// Specifies the units to use when returning frequency measurements.
        /// </summary>
		public AIFrequencyUnits FrequencyUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// This driver enum shares its name with the public concept and is resolved from
				// the Api.Internal namespace.
				FrequencyUnits property = (FrequencyUnits) 0;
				m_owner.m_pTask.GetAIFreqUnits(
				    m_channelString,
				    out property);
				return (AIFrequencyUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by numeric value.
				m_owner.m_pTask.SetAIFreqUnits(
				    m_channelString,
				    (FrequencyUnits) value);
			}
		}

        /// <summary>
        /// Specifies the threshold voltage the counter must detect before recognizing an edge.
        /// </summary>
        /// <remarks>
        /// By default, DAQmx passes an internal threshold voltage to the counter. The internal threshold
        /// voltage is computed in a device-specific way. It may be a user-selectable value or a fixed value,
        /// and it may be in reference to the PXI star trigger.
        /// You can override the threshold voltage with this property. Setting the true threshold voltage achieves the lowest
        /// possible jitter.
        /// </remarks>
        /// <seealso cref="FrequencyHysteresis"/>
		public double FrequencyThresholdVoltage
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The threshold voltage is in volts.
				m_owner.m_pTask.GetAIFreqThreshVoltage(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Overrides the driver's internal threshold. It is not validated here.
				m_owner.m_pTask.SetAIFreqThreshVoltage(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies a value by which to separate voltage levels that occur in the noise range.
        /// </summary>
        /// <remarks>
        /// Hysteresis is how counters reject noise.
        /// By default, DAQmx passes an internal hysteresis value to the counter.
        /// You can override the hysteresis value with this property.
        /// </remarks>
        /// <seealso cref="FrequencyThresholdVoltage"/>
		public double FrequencyHysteresis
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The hysteresis value in volts.
				m_owner.m_pTask.GetAIFreqHyst(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without validation.
				m_owner.m_pTask.SetAIFreqHyst(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies in what unit the Linear Variable Differential Transformer (LVDT) measures displacement.
        /// </summary>
		public AILvdtUnits LvdtUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The LVDT units and the eddy current probe units share the driver enum
				// LengthUnits2.
				LengthUnits2 property = (LengthUnits2) 0;
				m_owner.m_pTask.GetAILVDTUnits(
				    m_channelString,
				    out property);
				return (AILvdtUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast to LengthUnits2. AILvdtUnits numbering must match.
				m_owner.m_pTask.SetAILVDTUnits(
				    m_channelString,
				    (LengthUnits2) value);
			}
		}

        /// <summary>
        /// Specifies the sensitivity of the LVDT.
        /// </summary>
		public double LvdtSensitivity
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Expressed in the units that LvdtSensitivityUnits reports.
				m_owner.m_pTask.GetAILVDTSensitivity(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Changing this does not change the sensitivity units. The two are set separately.
				m_owner.m_pTask.SetAILVDTSensitivity(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the sensitivity units of the LVDT.
        /// </summary>
		public AILvdtSensitivityUnits LvdtSensitivityUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through LVDTSensitivityUnits1.
				LVDTSensitivityUnits1 property = (LVDTSensitivityUnits1) 0;
				m_owner.m_pTask.GetAILVDTSensitivityUnits(
				    m_channelString,
				    out property);
				return (AILvdtSensitivityUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAILVDTSensitivityUnits(
				    m_channelString,
				    (LVDTSensitivityUnits1) value);
			}
		}

        /// <summary>
        /// Specifies in what unit the Rotary Variable Differential Transformer (RVDT) measures angular displacement.
        /// </summary>
		public AIRvdtUnits RvdtUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// RVDT units use the driver's angle enum AngleUnits1.
				AngleUnits1 property = (AngleUnits1) 0;
				m_owner.m_pTask.GetAIRVDTUnits(
				    m_channelString,
				    out property);
				return (AIRvdtUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIRVDTUnits(
				    m_channelString,
				    (AngleUnits1) value);
			}
		}

        /// <summary>
        /// Specifies the sensitivity of the RVDT.
        /// </summary>
        /// <seealso cref="RvdtSensitivityUnits"/>
		public double RvdtSensitivity
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Interpreted in the units that RvdtSensitivityUnits reports.
				m_owner.m_pTask.GetAIRVDTSensitivity(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Set independently of its units.
				m_owner.m_pTask.SetAIRVDTSensitivity(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the units for the <see cref="RvdtSensitivity"/> property.
        /// </summary>
		public AIRvdtSensitivityUnits RvdtSensitivityUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through RVDTSensitivityUnits1.
				RVDTSensitivityUnits1 property = (RVDTSensitivityUnits1) 0;
				m_owner.m_pTask.GetAIRVDTSensitivityUnits(
				    m_channelString,
				    out property);
				return (AIRvdtSensitivityUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIRVDTSensitivityUnits(
				    m_channelString,
				    (RVDTSensitivityUnits1) value);
			}
		}

        /// <summary>
        /// Specifies the units in which to return proximity probe measurements.
        /// </summary>
		public AIEddyCurrentProximityProbeUnits EddyCurrentProximityProbeUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Shares LengthUnits2 with the LVDT units, although the public enum is different.
				LengthUnits2 property = (LengthUnits2) 0;
				m_owner.m_pTask.GetAIEddyCurrentProxProbeUnits(
				    m_channelString,
				    out property);
				return (AIEddyCurrentProximityProbeUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast to the shared length enum.
				m_owner.m_pTask.SetAIEddyCurrentProxProbeUnits(
				    m_channelString,
				    (LengthUnits2) value);
			}
		}

        /// <summary>
        /// Specifies the amount by which the output of the proximity probe converter changes for each
        /// unit on the probe.
        /// </summary>
		public double EddyCurrentProximityProbeSensitivity
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Interpreted in the units that EddyCurrentProximityProbeSensitivityUnits reports.
				m_owner.m_pTask.GetAIEddyCurrentProxProbeSensitivity(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIEddyCurrentProxProbeSensitivity(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the units of the <see cref="EddyCurrentProximityProbeSensitivity"/> property.
        /// </summary>
		public AIEddyCurrentProximityProbeSensitivityUnits EddyCurrentProximityProbeSensitivityUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through the driver's sensitivity units enum.
				EddyCurrentProxProbeSensitivityUnits property = (EddyCurrentProxProbeSensitivityUnits) 0;
				m_owner.m_pTask.GetAIEddyCurrentProxProbeSensitivityUnits(
				    m_channelString,
				    out property);
				return (AIEddyCurrentProximityProbeSensitivityUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIEddyCurrentProxProbeSensitivityUnits(
				    m_channelString,
				    (EddyCurrentProxProbeSensitivityUnits) value);
			}
		}

        /// <summary>
        /// Specifies the sound pressure level in dB re 20 μPa that clips the microphone signal.
        /// </summary>
        /// <remarks>
        /// DAQmx uses this value to calculate the maximum possible measurement value that the microphone can
        /// produce, based on the sensitivity.
        /// </remarks>
		public double MaximumSoundPressureLevel
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In dB re 20 µPa. The driver derives the channel's maximum from it together with
				// the sensitivity.
				m_owner.m_pTask.GetAISoundPressureMaxSoundPressureLvl(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without verification. The derived maximum changes only when the driver
				// recomputes it.
				m_owner.m_pTask.SetAISoundPressureMaxSoundPressureLvl(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the units used to return sound pressure measurements taken from the microphone.
        /// </summary>
		public AISoundPressureUnits SoundPressureUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Sound pressure units map through SoundPressureUnits1.
				SoundPressureUnits1 property = (SoundPressureUnits1) 0;
				m_owner.m_pTask.GetAISoundPressureUnits(
				    m_channelString,
				    out property);
				return (AISoundPressureUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAISoundPressureUnits(
				    m_channelString,
				    (SoundPressureUnits1) value);
			}
		}

        /// <summary>
        /// Specifies the dB re 20 μPa value that corresponds to the full-scale amplitude of the microphone signal.
        /// </summary>
        /// <remarks>
        /// If you select dBSPL as the microphone units, this value is used to scale the acoustic pressure waveforms, returned in Pascals, to dBSPL values. 94 dB re 20 μPa is equal to 1 Pa.
        /// </remarks>
		public double SoundPressureDecibelReference
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In dB re 20 µPa. For example, 94 corresponds to 1 Pa.
				m_owner.m_pTask.GetAISoundPressuredBRef(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAISoundPressuredBRef(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the sensitivity of the microphone.
        /// </summary>
        /// <remarks>
        /// Microphone sensitivity is included on the calibration datasheet that ships with your microphone.
        /// </remarks>
		public double MicrophoneSensitivity
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The microphone sensitivity is returned as the driver reports it.
				m_owner.m_pTask.GetAIMicrophoneSensitivity(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without validation.
				m_owner.m_pTask.SetAIMicrophoneSensitivity(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies in which units the acceleration is returned.
        /// </summary>
		public AIAccelerationUnits AccelerationUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Acceleration units map through AccelUnits2.
				AccelUnits2 property = (AccelUnits2) 0;
				m_owner.m_pTask.GetAIAccelUnits(
				    m_channelString,
				    out property);
				return (AIAccelerationUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIAccelUnits(
				    m_channelString,
				    (AccelUnits2) value);
			}
		}

        /// <summary>
        /// Specifies the dB re 1 g value that corresponds to the full-scale amplitude of the accelerometer signal.
        /// </summary>
		public double AccelerationDecibelReference
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In dB re 1 g.
				m_owner.m_pTask.GetAIAcceldBRef(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIAcceldBRef(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the sensitivity of the accelerometer.
        /// </summary>
        /// <remarks>
        /// To describe sensitivity, this property uses the units you specify with the <see
        /// cref="AccelerationFourWireDCVoltageSensitivityUnits"/> property.
        /// </remarks>
        /// <seealso cref="AccelerationFourWireDCVoltageSensitivityUnits"/>
		public double AccelerationFourWireDCVoltageSensitivity
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Interpreted in the units that AccelerationFourWireDCVoltageSensitivityUnits
				// reports.
				m_owner.m_pTask.GetAIAccel4WireDCVoltageSensitivity(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Set separately from its units.
				m_owner.m_pTask.SetAIAccel4WireDCVoltageSensitivity(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the units of the <see cref="AccelerationFourWireDCVoltageSensitivity"/> property.
        /// </summary>
        /// <seealso cref="AccelerationFourWireDCVoltageSensitivity"/>
		public AIAccelerationFourWireDCVoltageSensitivityUnits AccelerationFourWireDCVoltageSensitivityUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// AccelSensitivityUnits1 is shared by this property and
				// AccelerometerSensitivityUnits.
				AccelSensitivityUnits1 property = (AccelSensitivityUnits1) 0;
				m_owner.m_pTask.GetAIAccel4WireDCVoltageSensitivityUnits(
				    m_channelString,
				    out property);
				return (AIAccelerationFourWireDCVoltageSensitivityUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast to the shared driver enum.
				m_owner.m_pTask.SetAIAccel4WireDCVoltageSensitivityUnits(
				    m_channelString,
				    (AccelSensitivityUnits1) value);
			}
		}

        /// <summary>
        /// Specifies the sensitivity of the accelerometer.
        /// </summary>
        /// <remarks>
        /// To describe sensitivity, this property uses the units you specify with the <see
        /// cref="AccelerometerSensitivityUnits"/> property.
        /// </remarks>
        /// <seealso cref="AccelerometerSensitivityUnits"/>
		public double AccelerometerSensitivity
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Interpreted in the units that AccelerometerSensitivityUnits reports.
				m_owner.m_pTask.GetAIAccelSensitivity(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIAccelSensitivity(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the units of the <see cref="AccelerometerSensitivity"/> property.
        /// </summary>
        /// <seealso cref="AccelerometerSensitivity"/>
		public AIAccelerometerSensitivityUnits AccelerometerSensitivityUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The same driver enum as the four-wire DC units, exposed through a separate
				// public enum.
				AccelSensitivityUnits1 property = (AccelSensitivityUnits1) 0;
				m_owner.m_pTask.GetAIAccelSensitivityUnits(
				    m_channelString,
				    out property);
				return (AIAccelerometerSensitivityUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Both public sensitivity-unit enums must line up numerically with
				// AccelSensitivityUnits1.
				m_owner.m_pTask.SetAIAccelSensitivityUnits(
				    m_channelString,
				    (AccelSensitivityUnits1) value);
			}
		}

        /// <summary>
        /// Indicates the iepe accelerometer's sensitivity in accordance with the accelerometer's data sheet.
        /// </summary>
        /// <remarks>
        /// To describe sensitivity, use the units you specify with the <see cref="AccelerationChargeSensitivityUnits"/> property.
        /// </remarks>
		public double AccelerationChargeSensitivity
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The charge sensitivity as reported by the driver.
				m_owner.m_pTask.GetAIAccelChargeSensitivity(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without validation.
				m_owner.m_pTask.SetAIAccelChargeSensitivity(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the units of the <see cref="AccelerationChargeSensitivity"/> property.
        /// </summary>
		public AIAccelerationChargeSensitivityUnits AccelerationChargeSensitivityUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through AccelChargeSensitivityUnits.
				AccelChargeSensitivityUnits property = (AccelChargeSensitivityUnits) 0;
				m_owner.m_pTask.GetAIAccelChargeSensitivityUnits(
				    m_channelString,
				    out property);
				return (AIAccelerationChargeSensitivityUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIAccelChargeSensitivityUnits(
				    m_channelString,
				    (AccelChargeSensitivityUnits) value);
			}
		}

        /// <summary>
        /// Specifies the units in which to return velocity measurements.
        /// </summary>
		public AIVelocityUnits VelocityUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The driver enum has the same name as the concept and comes from Api.Internal.
				VelocityUnits property = (VelocityUnits) 0;
				m_owner.m_pTask.GetAIVelocityUnits(
				    m_channelString,
				    out property);
				return (AIVelocityUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIVelocityUnits(
				    m_channelString,
				    (VelocityUnits) value);
			}
		}

        /// <summary>
        /// Specifies the dB re 1 inch per second value that corresponds to the full-scale amplitude of the velocity IEPE sensor's signal.
        /// </summary>
		public double VelocityIepeSensorDecibelReference
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In dB re 1 in/s.
				m_owner.m_pTask.GetAIVelocityIEPESensordBRef(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIVelocityIEPESensordBRef(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the sensitivity of the velocity iepe sensor.
        /// </summary>
        /// <remarks>
        /// To describe sensitivity, this property uses the units you specify with the <see
        /// cref="VelocityIepeSensorSensitivityUnits"/> property.
        /// </remarks>
		public double VelocityIepeSensorSensitivity
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Interpreted in the units that VelocityIepeSensorSensitivityUnits reports.
				m_owner.m_pTask.GetAIVelocityIEPESensorSensitivity(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIVelocityIEPESensorSensitivity(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the units of the <see cref="VelocityIepeSensorSensitivity"/> property.
        /// </summary>
		public AIVelocityIepeSensorSensitivityUnits VelocityIepeSensorSensitivityUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through the driver's velocity sensitivity units enum.
				VelocityIEPESensorSensitivityUnits property = (VelocityIEPESensorSensitivityUnits) 0;
				m_owner.m_pTask.GetAIVelocityIEPESensorSensitivityUnits(
				    m_channelString,
				    out property);
				return (AIVelocityIepeSensorSensitivityUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIVelocityIEPESensorSensitivityUnits(
				    m_channelString,
				    (VelocityIEPESensorSensitivityUnits) value);
			}
		}

        /// <summary>
        /// Specifies the units in which to return force measurements.
        /// </summary>
		public AIForceUnits ForceUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The force units use the driver's ForceUnits enum.
				ForceUnits property = (ForceUnits) 0;
				m_owner.m_pTask.GetAIForceUnits(
				    m_channelString,
				    out property);
				return (AIForceUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIForceUnits(
				    m_channelString,
				    (ForceUnits) value);
			}
		}

        /// <summary>
        /// Specifies the amount by the which the output of the force iepe sensor changes for each
        /// unit of force.
        /// </summary>
        /// <remarks>
        /// To describe sensitivity, this property uses the units you specify with the <see
        /// cref="ForceIepeSensorSensitivityUnits"/> property.
        /// </remarks>
		public double ForceIepeSensorSensitivity
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Interpreted in the units that ForceIepeSensorSensitivityUnits reports.
				m_owner.m_pTask.GetAIForceIEPESensorSensitivity(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIForceIEPESensorSensitivity(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the units of the <see cref="ForceIepeSensorSensitivity"/> property.
        /// </summary>
		public AIForceIepeSensorSensitivityUnits ForceIepeSensorSensitivityUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through ForceIEPESensorSensitivityUnits.
				ForceIEPESensorSensitivityUnits property = (ForceIEPESensorSensitivityUnits) 0;
				m_owner.m_pTask.GetAIForceIEPESensorSensitivityUnits(
				    m_channelString,
				    out property);
				return (AIForceIepeSensorSensitivityUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIForceIEPESensorSensitivityUnits(
				    m_channelString,
				    (ForceIEPESensorSensitivityUnits) value);
			}
		}

        /// <summary>
        /// Specifies the units in which to return pressure measurements.
        /// </summary>
		public AIPressureUnits PressureUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Pressure units are cast between the public and driver enums.
				PressureUnits property = (PressureUnits) 0;
				m_owner.m_pTask.GetAIPressureUnits(
				    m_channelString,
				    out property);
				return (AIPressureUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// The numbering must match.
				m_owner.m_pTask.SetAIPressureUnits(
				    m_channelString,
				    (PressureUnits) value);
			}
		}

        /// <summary>
        /// Specifies the units in which to return torque measurements.
        /// </summary>
		public AITorqueUnits TorqueUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Torque units are cast between the public and driver enums.
				TorqueUnits property = (TorqueUnits) 0;
				m_owner.m_pTask.GetAITorqueUnits(
				    m_channelString,
				    out property);
				return (AITorqueUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAITorqueUnits(
				    m_channelString,
				    (TorqueUnits) value);
			}
		}

        /// <summary>
        /// Specifies the units to use to return a bridge-based measurement.
        /// </summary>
		public AIBridgeUnits BridgeUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridge units are cast by numeric value.
				BridgeUnits property = (BridgeUnits) 0;
				m_owner.m_pTask.GetAIBridgeUnits(
				    m_channelString,
				    out property);
				return (AIBridgeUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIBridgeUnits(
				    m_channelString,
				    (BridgeUnits) value);
			}
		}

        /// <summary>
        /// Specifies the units of electrical input to convert to the units that the <see cref="BridgePhysicalUnits"/>
        /// property specifies.
        /// </summary>
		public AIBridgeElectricalUnits BridgeElectricalUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// These are the electrical units on the input side of the bridge scaling.
				BridgeElectricalUnits property = (BridgeElectricalUnits) 0;
				m_owner.m_pTask.GetAIBridgeElectricalUnits(
				    m_channelString,
				    out property);
				return (AIBridgeElectricalUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Changing these units does not rescale any stored two-point, table or polynomial
				// values.
				m_owner.m_pTask.SetAIBridgeElectricalUnits(
				    m_channelString,
				    (BridgeElectricalUnits) value);
			}
		}

        /// <summary>
        /// Specifies the units to use to return angle, force, pressure, velocity, or torque from the
        /// channel.
        /// </summary>
		public AIBridgePhysicalUnits BridgePhysicalUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// These are the physical units on the output side of the bridge scaling.
				BridgePhysicalUnits property = (BridgePhysicalUnits) 0;
				m_owner.m_pTask.GetAIBridgePhysicalUnits(
				    m_channelString,
				    out property);
				return (AIBridgePhysicalUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written independently of the electrical units.
				m_owner.m_pTask.SetAIBridgePhysicalUnits(
				    m_channelString,
				    (BridgePhysicalUnits) value);
			}
		}

        /// <summary>
        /// Specifies an equation used to convert electrical input to angle, force, pressure, velocity, or torque.
        /// </summary>
		public AIBridgeScaleType BridgeScaleType
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The bridge scale uses ScaleType4, which is distinct from the thermocouple and
				// calibration scale enums.
				ScaleType4 property = (ScaleType4) 0;
				m_owner.m_pTask.GetAIBridgeScaleType(
				    m_channelString,
				    out property);
				return (AIBridgeScaleType) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Selects which of the two-point, table or polynomial settings the driver applies.
				m_owner.m_pTask.SetAIBridgeScaleType(
				    m_channelString,
				    (ScaleType4) value);
			}
		}

        /// <summary>
        /// Specifies the electrode value that <see cref="BridgeTwoPointLinearFirstPhysicalValue"/> property corresponds to.
        /// </summary>
		public double BridgeTwoPointLinearFirstElectricalValue
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Pairs with BridgeTwoPointLinearFirstPhysicalValue. The two points define a line.
				// For example, electrical 0 and 2 mapping to physical 0 and 100 gives 50 physical
				// units per electrical unit.
				m_owner.m_pTask.GetAIBridgeTwoPointLinFirstElectricalVal(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Each point is written separately. The line is fully defined only once both pairs
				// are set.
				m_owner.m_pTask.SetAIBridgeTwoPointLinFirstElectricalVal(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the value in <see cref="BridgeTwoPointLinearFirstElectricalValue"/> that the <see cref="BridgeTwoPointLinearFirstElectricalValue"/> property corresponds to.
        /// </summary>
		public double BridgeTwoPointLinearFirstPhysicalValue
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The physical value of the first point.
				m_owner.m_pTask.GetAIBridgeTwoPointLinFirstPhysicalVal(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without checking that it differs from the second point.
				m_owner.m_pTask.SetAIBridgeTwoPointLinFirstPhysicalVal(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the electrode value the <see cref="BridgeTwoPointLinearSecondPhysicalValue"/> property corresponds to.
        /// </summary>
		public double BridgeTwoPointLinearSecondElectricalValue
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The electrical value of the second point. If it equals the first, the slope is
				// undefined.
				m_owner.m_pTask.GetAIBridgeTwoPointLinSecondElectricalVal(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written independently.
				m_owner.m_pTask.SetAIBridgeTwoPointLinSecondElectricalVal(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the value in <see cref="BridgeTwoPointLinearSecondElectricalValue"/> that BridgeTwoPointLinearSecondElectricalValue corresponds to.
        /// </summary>
		public double BridgeTwoPointLinearSecondPhysicalValue
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The physical value of the second point.
				m_owner.m_pTask.GetAIBridgeTwoPointLinSecondPhysicalVal(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written independently.
				m_owner.m_pTask.SetAIBridgeTwoPointLinSecondPhysicalVal(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// the array of electrical values the corresponding <see cref="BridgeTablePhysicalValues"/> property corresponds to.
        /// </summary>
		public double[] BridgeTableElectricalValues
		{
			get
			{
                // Reset again before the call. The out parameter gives the driver's array, or
                // whatever the driver returns when none is set.
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				m_owner.m_pTask.GetAIBridgeTableElectricalVals(
				    m_channelString,
				    out property);
				// The array is returned to the caller directly. Each get makes a new driver call.
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// A null array is rejected before the driver is called. An empty array is passed
				// through.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// This table must pair element by element with BridgeTablePhysicalValues. The
				// lengths are not compared here.
				m_owner.m_pTask.SetAIBridgeTableElectricalVals(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies an array of physical values in <see cref="BridgeTableElectricalValues"/> that the <see cref="BridgeTableElectricalValues"/> array corresponds to.
        /// </summary>
		public double[] BridgeTablePhysicalValues
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Read after verification.
				m_owner.m_pTask.GetAIBridgeTablePhysicalVals(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected here. An empty array reaches the driver.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// Set independently of the electrical table, so the two can briefly differ in
				// length between calls.
				m_owner.m_pTask.SetAIBridgeTablePhysicalVals(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies an array of coefficients for a polynomial that converts electrical units to physical
        /// units.
        /// </summary>
		public double[] BridgePolynomialForwardCoefficients
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Coefficients run from low order to high order.
				m_owner.m_pTask.GetAIBridgePolyForwardCoeff(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected. An empty array is passed on.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// Not checked against the reverse coefficients. The driver does not derive one set
				// from the other in this call.
				m_owner.m_pTask.SetAIBridgePolyForwardCoeff(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies an array of coefficients for a polynomial that converts physical values to electrical
        /// values.
        /// </summary>
		public double[] BridgePolynomialReverseCoefficients
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// This is the inverse direction from the forward coefficients.
				m_owner.m_pTask.GetAIBridgePolyReverseCoeff(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// Written independently of the forward set.
				m_owner.m_pTask.SetAIBridgePolyReverseCoeff(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the units to use to return charge measurements from the channel.
        /// </summary>
		public AIChargeUnits ChargeUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Charge units are cast by value.
				ChargeUnits property = (ChargeUnits) 0;
				m_owner.m_pTask.GetAIChargeUnits(
				    m_channelString,
				    out property);
				return (AIChargeUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIChargeUnits(
				    m_channelString,
				    (ChargeUnits) value);
			}
		}

        /// <summary>
        /// Specifies whether the physical channel has TEDS information.
        /// </summary>
        /// <remarks>
        /// The parameters from TEDS override your task settings.
        /// </remarks>
        public bool IsTeds
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool property;
                int raw;
                // A nonzero raw value means the physical channel has TEDS data.
                m_owner.m_pTask.GetAIIsTEDS(
                    m_channelString,
                    out raw);
                // 0 is false. Any other value is true.
                if(raw == 0)
                {
                    property = false;
                }
                else
                {
                    property = true;
                }
                return property;
            }
        }

        /// <summary>
        /// Indicates the units of the physical channel as specified in the TEDS.
        /// </summary>
		public string TedsUnits
		{
			get
			{
                string property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Units text taken from the TEDS. It is read-only.
				m_owner.m_pTask.GetAITEDSUnits(
				    m_channelString,
				    out property);
				return property;
			}
		}

        /// <summary>
        /// Specifies the coupling for the channel
        /// </summary>
		public AICoupling Coupling
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Coupling is bridged through Coupling1.
				Coupling1 property = (Coupling1) 0;
				m_owner.m_pTask.GetAICoupling(
				    m_channelString,
				    out property);
				return (AICoupling) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAICoupling(
				    m_channelString,
				    (Coupling1) value);
			}
		}

        /// <summary>
        /// Specifies the input impedance for the channel.
        /// </summary>
        /// <remarks>
        /// Set this value using ohms (between 1.0 and 1.0E9). DAQmx rounds to the nearest device-supported value.
        /// </remarks>
		public double Impedance
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In ohms. The driver may have coerced it to a device-supported value.
				m_owner.m_pTask.GetAIImpedance(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// The driver rounds the value, so reading it back can return a different number.
				// For example, setting a value between two supported steps returns the nearer
				// step.
				m_owner.m_pTask.SetAIImpedance(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the input terminal configuration for the channel.
        /// </summary>
		public AITerminalConfiguration TerminalConfiguration
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The terminal configuration maps through InputTermCfg.
				InputTermCfg property = (InputTermCfg) 0;
				m_owner.m_pTask.GetAITermCfg(
				    m_channelString,
				    out property);
				return (AITerminalConfiguration) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAITermCfg(
				    m_channelString,
				    (InputTermCfg) value);
			}
		}

        /// <summary>
        /// Specifies the source of the input signal.
        /// </summary>
		public string InputSource
		{
			get
			{
                string property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// The input source name as a string from the driver.
				m_owner.m_pTask.GetAIInputSrc(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is passed to the driver unchanged.
				m_owner.m_pTask.SetAIInputSrc(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the resistance configuration the device uses during a resistance measurement.
        /// </summary>
		public AIResistanceConfiguration ResistanceConfiguration
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through the driver's ResistanceConfiguration enum.
				ResistanceConfiguration property = (ResistanceConfiguration) 0;
				m_owner.m_pTask.GetAIResistanceCfg(
				    m_channelString,
				    out property);
				return (AIResistanceConfiguration) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIResistanceCfg(
				    m_channelString,
				    (ResistanceConfiguration) value);
			}
		}

        /// <summary>
        /// Specifies the resistance of the lead wires in ohms.
        /// </summary>
        /// <remarks>
        /// Refer to the documentation for your RTD, thermistor, or LVDT sensor to determine this property's
        /// appropriate value.
        /// </remarks>
		public double LeadWireResistance
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In ohms.
				m_owner.m_pTask.GetAILeadWireResistance(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without validation.
				m_owner.m_pTask.SetAILeadWireResistance(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the configuration of the bridge-specific connections and electrical structures.
        /// </summary>
		public AIBridgeConfiguration BridgeConfiguration
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through BridgeConfiguration1.
				BridgeConfiguration1 property = (BridgeConfiguration1) 0;
				m_owner.m_pTask.GetAIBridgeCfg(
				    m_channelString,
				    out property);
				return (AIBridgeConfiguration) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIBridgeCfg(
				    m_channelString,
				    (BridgeConfiguration1) value);
			}
		}

        /// <summary>
        /// Specifies the resistance of the Wheatstone bridge when strain is zero.
        /// </summary>
		public double BridgeNominalResistance
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In ohms, at zero strain.
				m_owner.m_pTask.GetAIBridgeNomResistance(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIBridgeNomResistance(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the voltage output of a quarter-bridge sensor when strain is zero.
        /// </summary>
		public double BridgeInitialVoltage
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The zero-strain output voltage.
				m_owner.m_pTask.GetAIBridgeInitialVoltage(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged. Bridge offset nulling calibration also sets offset values on
				// the hardware.
				m_owner.m_pTask.SetAIBridgeInitialVoltage(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies a value to scale strain or force to a custom value.
        /// </summary>
        /// <remarks>
        /// This property is typically used for proprietary load cells, which require a scaling ratio because
        /// the load cell voltage output is not equal to -2 mV/V when it reaches its rated load.
        /// </remarks>
		public double BridgeInitialRatio
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// A ratio value, not a voltage.
				m_owner.m_pTask.GetAIBridgeInitialRatio(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIBridgeInitialRatio(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies whether to perform shunt calibration.
        /// </summary>
        /// <remarks>
        /// If this property is True, shunt resistor across the AI+ and AI- inputs.
        /// </remarks>
        public bool BridgeShuntCalibrationEnable
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool property;
                int raw;
                // A nonzero raw value means shunt calibration is enabled.
                m_owner.m_pTask.GetAIBridgeShuntCalEnable(
                    m_channelString,
                    out raw);
                // 0 is false.
                if(raw == 0)
                {
                    property = false;
                }
                else
                {
                    property = true;
                }
                return property;
            }
            set
            {
                ThrowIfDisposed();
                // Written as 1 or 0.
                m_owner.m_pTask.SetAIBridgeShuntCalEnable(
                    m_channelString,
                    value ? 1 : 0);
            }
        }

        /// <summary>
        /// Specifies which shunt resistor to use.
        /// </summary>
        /// <remarks>
        /// If you select <see cref="AIBridgeShuntCalibrationSelect.A"/> or
        /// <see cref="AIBridgeShuntCalibrationSelect.AB"/> for this property, DAQmx breaks
        /// connection A.
        /// <para>If you select <see cref="AIBridgeShuntCalibrationSelect.B"/> or
        /// <see cref="AIBridgeShuntCalibrationSelect.AB"/>, DAQmx breaks connection B.</para>
        /// </remarks>
		public AIBridgeShuntCalibrationSelect BridgeShuntCalibrationSelect
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through ShuntCalSelect. This is a different driver enum from the
				// ShuntResistorSelect used by the calibration methods.
				ShuntCalSelect property = (ShuntCalSelect) 0;
				m_owner.m_pTask.GetAIBridgeShuntCalSelect(
				    m_channelString,
				    out property);
				return (AIBridgeShuntCalibrationSelect) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIBridgeShuntCalSelect(
				    m_channelString,
				    (ShuntCalSelect) value);
			}
		}

        /// <summary>
        /// Specifies the source of the shunt calibration resistor.
        /// </summary>
        /// <remarks>
        /// You can use either the one built in to the device or an external resistor to calibrate the
        /// measurement.
        /// <para>When you set this property to External, DAQmx interprets the value of
        /// the <see cref="BridgeShuntCalibrationAResistance"/> property as the resistance value of the
        /// external shunt calibration resistor.</para>
        /// </remarks>
        /// <seealso cref="BridgeShuntCalibrationAResistance"/>
		public BridgeShuntCalibrationSource BridgeShuntCalibrationASource
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				BridgeShuntCalSource property = (BridgeShuntCalSource) 0;
				// Source for connection A only.
				m_owner.m_pTask.GetAIBridgeShuntCalShuntCalASrc(
				    m_channelString,
				    out property);
				return (BridgeShuntCalibrationSource) property;
			}
            set
            {
			    ThrowIfDisposed();
				// The cast relies on BridgeShuntCalibrationSource matching the driver's
				// BridgeShuntCalSource. The older calibration methods depend on the same match.
				m_owner.m_pTask.SetAIBridgeShuntCalShuntCalASrc(
				    m_channelString,
				    (BridgeShuntCalSource) value);
			}
		}

        /// <summary>
        /// Specifies a multiplier to adjust the target output voltage of the bridge sensor.
        /// </summary>
        /// <remarks>
        /// <para>The shunt calibration circuit simulates an electrical output from a bridge sensor. This
        /// property adjusts the target output voltage of the sensor by multiplying the resistance value of
        /// the <see cref="BridgeShuntCalibrationAResistance"/> property by a factor the driver
        /// calculates using a four-step algorithm. Use this property to make up for variations in the
        /// excitation voltage or for amplifier gain designed into the signal conditioning circuit.</para>
        /// <para>To disable the feature, set the value of this property to 0.0.</para>
        /// <para>For more information, refer to the <strong>DAQmx Help</strong>.</para>
        /// </remarks>
		public double BridgeShuntCalibrationGainAdjust
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// A multiplier. The remarks state that 0.0 disables the adjustment.
				m_owner.m_pTask.GetAIBridgeShuntCalGainAdjust(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIBridgeShuntCalGainAdjust(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the resistance between AI+ and AI- on the device when using connection A.
        /// </summary>
        /// <remarks>
        /// If you set the <see cref="BridgeShuntCalibrationASource"/> input to a value other than External,
        /// this property applies only to shunt calibration performed with connection A. If you set
        /// <see cref="BridgeShuntCalibrationASource"/> to External, DAQmx ignores the
        /// <see cref="BridgeShuntCalibrationBResistance"/> value and uses the value of this
        /// property as the resistance of the external shutn resistor.
        /// </remarks>
		public double BridgeShuntCalibrationAResistance
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The nominal resistance for connection A. It also acts as the external resistor's
				// value when the A source is external.
				m_owner.m_pTask.GetAIBridgeShuntCalShuntCalAResistance(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written independently of the A source setting.
				m_owner.m_pTask.SetAIBridgeShuntCalShuntCalAResistance(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the actual resistance of the internal shunt.
        /// </summary>
        /// <remarks>
        /// For more information about the conditions that impact the actual resistance of the shunt
        /// resistor, refer to the device documentation.
        /// </remarks>
		public double BridgeShuntCalibrationAActualResistance
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The actual resistance for connection A, distinct from the nominal value above.
				m_owner.m_pTask.GetAIBridgeShuntCalShuntCalAActualResistance(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIBridgeShuntCalShuntCalAActualResistance(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the resistance between AI+ and AI- on the device using connection B.
        /// </summary>
		public double BridgeShuntCalibrationBResistance
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Connection B resistance. Per the remarks, it is ignored when the A source is
				// external.
				m_owner.m_pTask.GetAIBridgeShuntCalShuntCalBResistance(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIBridgeShuntCalShuntCalBResistance(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the actual resistance of the shunt.
        /// </summary>
        /// <remarks>
        /// For more information about the conditions that impact the actual resistance of the shunt
        /// resistor, refer to the device documentation.
        /// </remarks>
		public double BridgeShuntCalibrationBActualResistance
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The actual resistance for connection B.
				m_owner.m_pTask.GetAIBridgeShuntCalShuntCalBActualResistance(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIBridgeShuntCalShuntCalBActualResistance(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the values used for the balance coarse pot.
        /// </summary>
        /// <remarks>
        /// Balance potentiometers add resistance to the P or N connections of a Wheatstone bridge. Some devices have a coarse
        /// pot and a fine pot of different sizes and sources of unbalance. For other devices, consult your
        /// device documentation.
        /// </remarks>
		public int BridgeBalanceCoarsePot
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				int property;
				// The pot setting is an integer, not a resistance.
				m_owner.m_pTask.GetAIBridgeBalanceCoarsePot(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Not range-checked here. Device limits are enforced by the driver.
				m_owner.m_pTask.SetAIBridgeBalanceCoarsePot(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the value used for the balance fine pot.
        /// </summary>
		public int BridgeBalanceFinePot
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				int property;
				// The fine pot setting, also an integer.
				m_owner.m_pTask.GetAIBridgeBalanceFinePot(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIBridgeBalanceFinePot(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the location of the shunt resistor.
        /// </summary>
		public AICurrentShuntLocation CurrentShuntLocation
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through CurrentShuntResistorLocation1.
				CurrentShuntResistorLocation1 property = (CurrentShuntResistorLocation1) 0;
				m_owner.m_pTask.GetAICurrentShuntLoc(
				    m_channelString,
				    out property);
				return (AICurrentShuntLocation) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAICurrentShuntLoc(
				    m_channelString,
				    (CurrentShuntResistorLocation1) value);
			}
		}

        /// <summary>
        /// Specifies the resistance in ohms of the shunt resistor.
        /// </summary>
		public double CurrentShuntResistance
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In ohms.
				m_owner.m_pTask.GetAICurrentShuntResistance(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAICurrentShuntResistance(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the configuration of excitation sense wires for devices that support configurable remote
        /// sensing.
        /// </summary>
        /// <remarks>
        /// Given the signal source, DAQmx determines whether to use local or remote sensing. You can
        /// override this setting and configure the sense wire buildup for advanced use.
        /// </remarks>
        /// <seealso cref="AIExcitationSource"/>
		public AIExcitationSense ExcitationSense
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The fully qualified name is used because a public Sense enum exists in this
				// namespace, as PowerRemoteSense shows.
				DAQmx.Api.Internal.Sense property = (DAQmx.Api.Internal.Sense) 0;
				m_owner.m_pTask.GetAIExcitSense(
				    m_channelString,
				    out property);
				return (AIExcitationSense) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value to the driver's Sense enum.
				m_owner.m_pTask.SetAIExcitSense(
				    m_channelString,
				    (DAQmx.Api.Internal.Sense) value);
			}
		}

        /// <summary>
        /// Specifies the source for the channels excitation.
        /// </summary>
        /// <seealso cref="AIExcitationSense"/>
		public AIExcitationSource ExcitationSource
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Excitation source is bridged through the driver's ExcitationSource enum.
				ExcitationSource property = (ExcitationSource) 0;
				m_owner.m_pTask.GetAIExcitSrc(
				    m_channelString,
				    out property);
				return (AIExcitationSource) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIExcitSrc(
				    m_channelString,
				    (ExcitationSource) value);
			}
		}

        /// <summary>
        /// Specifies the amount of excitation that the device provides (in volts for voltage excitation or
        /// amps for current excitation).
        /// </summary>
        /// <remarks>
        /// <para>Set this property in volts for voltage excitation or in amps for current excitation.</para>
        /// <para>The value must be positive.</para>
        /// <para>For some devices, setting this property can switch the polarity of the excitation to the pin,
        /// the gain on the pin, or the excitation modes on the pin.</para>
        /// <para>For more information, refer to the DAQmx Help.</para>
        /// </remarks>
        /// <seealso cref="AIExcitationValue"/>
		public double ExcitationValue
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In volts or amps, depending on ExcitationVoltageOrCurrent.
				m_owner.m_pTask.GetAIExcitVal(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Not checked for sign here. The driver enforces that the value must be positive.
				m_owner.m_pTask.SetAIExcitVal(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies whether to ignore the actual measured excitation value and instead use the
        /// value specified by the <see cref="ExcitationValue"/> property when scaling.
        /// </summary>
		public bool UseExcitationForScaling
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIExcitUseForScaling(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIExcitUseForScaling(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Specifies whether DAQmx internal excitation sources provide the excitation current.
        /// </summary>
		public bool UseMultiplexedExcitation
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIExcitUseMultiplexed(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIExcitUseMultiplexed(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Indicates the actual measured excitation value.
        /// </summary>
		public double ExcitationActualValue
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The measured excitation, which can differ from ExcitationValue.
				m_owner.m_pTask.GetAIExcitActualVal(
				    m_channelString,
				    out property);
				return property;
			}
			// Unlike its name suggests, this property is writable. The value is passed straight to
			// the driver.
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetAIExcitActualVal(
					m_channelString,
					value);
			}
		}

        /// <summary>
        /// Specifies the type of excitation the device provides for the external channel.
        /// </summary>
		public AIExcitationDCOrAC ExcitationDCOrAC
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through ExcitationDCorAC, whose casing differs from the public enum
				// name.
				ExcitationDCorAC property = (ExcitationDCorAC) 0;
				m_owner.m_pTask.GetAIExcitDCorAC(
				    m_channelString,
				    out property);
				return (AIExcitationDCOrAC) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIExcitDCorAC(
				    m_channelString,
				    (ExcitationDCorAC) value);
			}
		}

        /// <summary>
        /// Specifies if the device excites the channel with a voltage source or a current source.
        /// </summary>
		public AIExcitationVoltageOrCurrent ExcitationVoltageOrCurrent
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				ExcitationVoltageOrCurrent property = (ExcitationVoltageOrCurrent) 0;
				// The public and driver enums share a name. The driver type is resolved from
				// Api.Internal.
				m_owner.m_pTask.GetAIExcitVoltageOrCurrent(
				    m_channelString,
				    out property);
				return (AIExcitationVoltageOrCurrent) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIExcitVoltageOrCurrent(
				    m_channelString,
				    (ExcitationVoltageOrCurrent) value);
			}
		}

        /// <summary>
        /// Specifies the behavior of the device when it is not generating a task.
        /// </summary>
        /// <remarks>
        /// You can select high impedance or a configured bias voltage.
        /// </remarks>
		public ExcitationIdleOutputBehavior ExcitationIdleOutputBehavior
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Fully qualified because a public enum with the same name is the property's type.
				DAQmx.Api.Internal.ExcitationIdleOutputBehavior property =
				    (DAQmx.Api.Internal.ExcitationIdleOutputBehavior)0;
				m_owner.m_pTask.GetAIExcitIdleOutputBehavior(
				    m_channelString,
				    out property);
				return (ExcitationIdleOutputBehavior) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIExcitIdleOutputBehavior(
				    m_channelString,
				    (DAQmx.Api.Internal.ExcitationIdleOutputBehavior) value);
			}
		}

        /// <summary>
        /// Specifies the excitation output frequency of the RTD, or RVDT.
        /// </summary>
		public double ACExcitationFrequency
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The AC excitation frequency in Hz.
				m_owner.m_pTask.GetAIACExcitFreq(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIACExcitFreq(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies whether AC excitation frequency is synchronized to the internal sample clock.
        /// </summary>
		public bool ACExcitationSyncEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIACExcitSyncEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIACExcitSyncEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Specifies if the device uses 4-, 5-, or 6-wire mode.
        /// </summary>
		public AIACExcitationWireMode ACExcitationWireMode
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through ACExcitWireMode.
				ACExcitWireMode property = (ACExcitWireMode) 0;
				m_owner.m_pTask.GetAIACExcitWireMode(
				    m_channelString,
				    out property);
				return (AIACExcitationWireMode) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIACExcitWireMode(
				    m_channelString,
				    (ACExcitWireMode) value);
			}
		}
		
        /// <summary>
        /// Specifies the sensor power voltage in volts.
        /// </summary>
        /// <remarks>
        /// DAQmx uses this property only when <see cref="SensorPowerConfiguration"/> is <see
        /// cref="NationalInstruments.DAQmx.AISensorPowerConfiguration.Enable"/>.
        /// </remarks>
		public double SensorPowerVoltage
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In volts. Per the remarks, it applies only when sensor power is enabled.
				m_owner.m_pTask.GetAISensorPowerVoltage(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written regardless of the current SensorPowerConfiguration.
				m_owner.m_pTask.SetAISensorPowerVoltage(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies whether to provide power to the sensor.
        /// </summary>
		public AISensorPowerConfiguration SensorPowerConfiguration
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through SensorPowerCfg.
				SensorPowerCfg property = (SensorPowerCfg) 0;
				m_owner.m_pTask.GetAISensorPowerCfg(
				    m_channelString,
				    out property);
				return (AISensorPowerConfiguration) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAISensorPowerCfg(
				    m_channelString,
				    (SensorPowerCfg) value);
			}
		}
		
        /// <summary>
        /// Specifies output power characteristics of the sensor.
        /// </summary>
		public AISensorPowerType SensorPowerType
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Driver enum with the same name, from Api.Internal.
				SensorPowerType property = (SensorPowerType) 0;
				m_owner.m_pTask.GetAISensorPowerType(
				    m_channelString,
				    out property);
				return (AISensorPowerType) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAISensorPowerType(
				    m_channelString,
				    (SensorPowerType) value);
			}
		}

        /// <summary>
        /// Specifies whether to enable open thermocouple detection.
        /// </summary>
        /// <remarks>
        /// When this property is enabled, DAQmx isolates the device amplifier from the thermocouple using a multiplexer.
        /// Isolating the amplifier allows the driver to measure how much leakage current the thermocouple generates, which is
        /// a clear indicator if the thermocouple is disconnected or open.
        /// This also reduces noise during thermocouple measurements because the driver is not measuring open
        /// channels.
        /// </remarks>
        public bool OpenThermocoupleDetectEnable
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool property;
                int raw;
                // A nonzero raw value means detection is enabled.
                m_owner.m_pTask.GetAIOpenThrmcplDetectEnable(
                    m_channelString,
                    out raw);
                // 0 is false.
                if(raw == 0)
                {
                    property = false;
                }
                else
                {
                    property = true;
                }
                return property;
            }
            set
            {
                ThrowIfDisposed();
                // Written as 1 or 0.
                m_owner.m_pTask.SetAIOpenThrmcplDetectEnable(
                    m_channelString,
                    value ? 1 : 0);
            }
        }

        /// <summary>
        /// Specifies the current value of the EEPROM offset nulling voltage.
        /// </summary>
        /// <remarks>
        /// Typically, a device calibrates offset nulling when the device is manufactured. For single-ended
        /// channels, the switch resistance can cause an offset voltage. To correct for this situation, you can use this
        /// property to trim the offset voltage to zero.
        /// </remarks>
		public double ThermocoupleLeadOffsetVoltage
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// The stored lead offset trim. PerformThermocoupleLeadOffsetNullingCalibration
				// also sets it.
				m_owner.m_pTask.GetAIThrmcplLeadOffsetVoltage(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// A manual write replaces the value that the nulling calibration set.
				m_owner.m_pTask.SetAIThrmcplLeadOffsetVoltage(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the amount of attenuation the signal conditioning accessory applies to input signals.
        /// </summary>
        /// <remarks>
        /// Configure this property in dB.
        /// </remarks>
		public double Attenuation
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In dB.
				m_owner.m_pTask.GetAIAtten(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIAtten(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the amount of attenuation of an external probe attached to the channel in dB.
        /// </summary>
		public double ProbeAttenuation
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In dB.
				m_owner.m_pTask.GetAIProbeAtten(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIProbeAtten(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies whether to enable the lowpass filter of the channel.
        /// </summary>
		public bool LowpassEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means the filter is enabled.
				m_owner.m_pTask.GetAILowpassEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAILowpassEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}
		
        /// <summary>
        /// Specifies the cutoff frequency of the channel lowpass filter in Hz.
        /// </summary>
		public double LowpassCutoffFrequency
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In Hz.
				m_owner.m_pTask.GetAILowpassCutoffFreq(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// The driver may coerce the value to a supported cutoff.
				m_owner.m_pTask.SetAILowpassCutoffFreq(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the source of the clock signal that you use the switched-capacitor filter clock to externally.
        /// </summary>
		public AILowpassSwitchedCapacitorClockSource LowpassSwitchedCapacitorClockSource
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through SourceSelection.
				SourceSelection property = (SourceSelection) 0;
				m_owner.m_pTask.GetAILowpassSwitchCapClkSrc(
				    m_channelString,
				    out property);
				return (AILowpassSwitchedCapacitorClockSource) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAILowpassSwitchCapClkSrc(
				    m_channelString,
				    (SourceSelection) value);
			}
		}
		
        /// <summary>
        /// Specifies the frequency of the external switch-capacitor filter clock in Hz.
        /// </summary>
		public double LowpassSwitchedCapacitorExternalClockFrequency
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In Hz.
				m_owner.m_pTask.GetAILowpassSwitchCapExtClkFreq(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAILowpassSwitchCapExtClkFreq(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the divisor that you apply to the external switched-capacitor filter clock.
        /// </summary>
		public long LowpassSwitchedCapacitorExternalClockDivisor
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The driver holds an unsigned 32-bit value, which is widened to long for the
				// public API. Every value read back fits in 0 to 4294967295.
				uint property;
				m_owner.m_pTask.GetAILowpassSwitchCapExtClkDiv(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Converts back to unsigned 32-bit. A negative value, or one above 4294967295,
				// cannot be represented, so the conversion fails before the driver is called.
				m_owner.m_pTask.SetAILowpassSwitchCapExtClkDiv(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}
		
        /// <summary>
        /// Specifies the divisor that you apply to the external switched-capacitor filter clock.
        /// </summary>
		public long LowpassSwitchedCapacitorOutputClockDivisor
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Unsigned 32-bit from the driver, widened to long.
				uint property;
				m_owner.m_pTask.GetAILowpassSwitchCapOutClkDiv(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Narrowed to unsigned 32-bit. Values outside that range fail in the conversion.
				m_owner.m_pTask.SetAILowpassSwitchCapOutClkDiv(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}
		
        /// <summary>
        /// Specifies whether to enable digital filter.
        /// </summary>
		public bool DigitalFilterEnabled
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIDigFltrEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIDigFltrEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}
		
        /// <summary>
        /// Specifies the type of digital filter that the device uses.
        /// </summary>
		public FilterType DigitalFilterType
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through FilterType2.
				FilterType2 property = (FilterType2) 0;
				m_owner.m_pTask.GetAIDigFltrType(
				    m_channelString,
				    out property);
				return (FilterType) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIDigFltrType(
				    m_channelString,
				    (FilterType2) value);
			}
		}
		
        /// <summary>
        /// Specifies the frequency response of the digital filter.
        /// </summary>
		public FilterResponse DigitalFilterResponse
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Fully qualified because the public FilterResponse type has the same name.
				DAQmx.Api.Internal.FilterResponse property = (DAQmx.Api.Internal.FilterResponse) 0;
				m_owner.m_pTask.GetAIDigFltrResponse(
				    m_channelString,
				    out property);
				return (FilterResponse) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIDigFltrResponse(
				    m_channelString,
				    (DAQmx.Api.Internal.FilterResponse) value);
			}
		}
		
        /// <summary>
        /// Specifies the order of the digital LC filter.
        /// </summary>
		public long DigitalFilterOrder
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Unsigned in the driver, widened to long.
				uint property;
				m_owner.m_pTask.GetAIDigFltrOrder(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Narrowed to unsigned 32-bit. Negative orders fail in the conversion.
				m_owner.m_pTask.SetAIDigFltrOrder(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}
		
        /// <summary>
        /// Specifies the lowpass cutoff frequency of the digital lowpass and bandpass filters.
        /// </summary>
		public double DigitalFilterLowpassCutoffFrequency
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In Hz.
				m_owner.m_pTask.GetAIDigFltrLowpassCutoffFreq(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIDigFltrLowpassCutoffFreq(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the highpass cutoff frequency of the digital highpass, bandpass, and Butterworth notch filters.
        /// </summary>
		public double DigitalFilterHighpassCutoffFrequency
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In Hz.
				m_owner.m_pTask.GetAIDigFltrHighpassCutoffFreq(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIDigFltrHighpassCutoffFreq(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the center frequency of any bandpass or bandstop filter. DAQmx ignores this value for other filter types.
        /// </summary>
		public double DigitalFilterBandpassCenterFrequency
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In Hz. Other filter types ignore it.
				m_owner.m_pTask.GetAIDigFltrBandpassCenterFreq(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIDigFltrBandpassCenterFreq(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the width of any bandpass or bandstop filter.
        /// </summary>
        /// <remarks>
        /// The value you specify is measured in Hz and represents the difference between the filter's cut off frequencies.
        /// The width is the difference between the response frequency at -3 dB.
        /// </remarks>
		public double DigitalFilterBandpassWidth
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In Hz, measured between the -3 dB points.
				m_owner.m_pTask.GetAIDigFltrBandpassWidth(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIDigFltrBandpassWidth(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the notch center frequency of the Butterworth notch filter.
        /// </summary>
		public double DigitalFilterNotchCenterFrequency
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In Hz.
				m_owner.m_pTask.GetAIDigFltrNotchCenterFreq(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIDigFltrNotchCenterFreq(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the width of the Butterworth notch filter.
        /// </summary>
        /// <remarks>
        /// The value you specify is measured in Hz and represents the width of the frequency range around the
        /// notch frequency at which the magnitude response is less than -3 dB.
        /// </remarks>
		public double DigitalFilterNotchWidth
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In Hz.
				m_owner.m_pTask.GetAIDigFltrNotchWidth(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIDigFltrNotchWidth(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies an array of coefficients for the custom FIR filter.
        /// </summary>
		public double[] DigitalFilterCoefficients
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// The FIR coefficients as stored by the driver.
				m_owner.m_pTask.GetAIDigFltrCoeff(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected. An empty array is passed through.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// The array is handed to the driver call. Its length sets the number of
				// coefficients.
				m_owner.m_pTask.SetAIDigFltrCoeff(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies whether to enable the Instrumentation Amplifier (IA) filter for the channel.
        /// </summary>
		public bool FilterEnabled
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIFilterEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIFilterEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}
		
        /// <summary>
        /// Specifies the cutoff or corner frequency of the filter.
        /// </summary>
		public double FilterFrequency
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In Hz.
				m_owner.m_pTask.GetAIFilterFreq(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIFilterFreq(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the frequency response of the filter.
        /// </summary>
		public AIFilterResponse FilterResponse
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through FilterResponse1, which is distinct from the digital filter's
				// response enum.
				FilterResponse1 property = (FilterResponse1) 0;
				m_owner.m_pTask.GetAIFilterResponse(
				    m_channelString,
				    out property);
				return (AIFilterResponse) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIFilterResponse(
				    m_channelString,
				    (FilterResponse1) value);
			}
		}
		
        /// <summary>
        /// Specifies the order of the filter.
        /// </summary>
		public long FilterOrder
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Unsigned in the driver, widened to long.
				uint property;
				m_owner.m_pTask.GetAIFilterOrder(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Narrowed to unsigned 32-bit. Values outside that range fail.
				m_owner.m_pTask.SetAIFilterOrder(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}
		
        /// <summary>
        /// Indicates the amount of time the sample is delayed after going through the filter.
        /// </summary>
		public double FilterDelay
		{
			// Read-only. Its unit follows FilterDelayUnits.
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				m_owner.m_pTask.GetAIFilterDelay(
				    m_channelString,
				    out property);
				return property;
			}
		}
		
        /// <summary>
        /// Specifies the units of the <see cref="FilterDelay"/> property.
        /// </summary>
		public AIFilterDelayUnits FilterDelayUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Delay units use DigitalWidthUnits4.
				DigitalWidthUnits4 property = (DigitalWidthUnits4) 0;
				m_owner.m_pTask.GetAIFilterDelayUnits(
				    m_channelString,
				    out property);
				return (AIFilterDelayUnits) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Changing the units changes how both FilterDelay and FilterDelayAdjustment are
				// interpreted.
				m_owner.m_pTask.SetAIFilterDelayUnits(
				    m_channelString,
				    (DigitalWidthUnits4) value);
			}
		}
		
        /// <summary>
        /// Specifies whether to remove the sample delay introduced by the filter.
        /// </summary>
		public bool RemoveFilterDelay
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIRemoveFilterDelay(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIRemoveFilterDelay(
				    m_channelString,
				    value ? 1 : 0);
			}
		}
		
        /// <summary>
        /// Specifies in seconds the amount of time the device aligns the phases of multiple channels with inexact digital delays..
        /// </summary>
        /// <remarks>
        /// DAQmx uses this value only when <see cref="FilterDelayUnits"/> is set to <see
        /// cref="AIFilterDelayUnits.Seconds"/>.
        /// </remarks>
		public double FilterDelayAdjustment
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In seconds. Per the remarks, it is used only when the delay units are seconds.
				m_owner.m_pTask.GetAIFilterDelayAdjustment(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written regardless of the current units.
				m_owner.m_pTask.SetAIFilterDelayAdjustment(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the number of samples the device averages to produce a single sample. AT. each sample, the device obtains N samples, averages them, and returns the result as a single sample.
        /// </summary>
        /// <remarks>
        /// This property is helpful for rejecting noise.
        /// </remarks>
		public long AveragingWindowSize
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				uint property;
				// Unsigned in the driver, widened to long. For example, a window of 4 averages 4
				// conversions into one sample.
				m_owner.m_pTask.GetAIAveragingWinSize(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Narrowed to unsigned 32-bit. Negative sizes fail in the conversion.
				m_owner.m_pTask.SetAIAveragingWinSize(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}

        /// <summary>
        /// Indicates the units of <see cref="Resolution"/>.
        /// </summary>
		public AIResolutionUnits ResolutionUnits
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Read-only. It is bridged through ResolutionType1.
				ResolutionType1 property = (ResolutionType1) 0;
				m_owner.m_pTask.GetAIResolutionUnits(
				    m_channelString,
				    out property);
				return (AIResolutionUnits) property;
			}
		}

        /// <summary>
        /// Indicates the resolution of the device in the units this channel measures.
        /// </summary>
		public double Resolution
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In the units that ResolutionUnits reports.
				m_owner.m_pTask.GetAIResolution(
				    m_channelString,
				    out property);
				return property;
			}
		}

        /// <summary>
        /// Indicates the native sample size of this channel.
        /// </summary>
		public long RawSampleSize
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				uint property;
				// Unsigned from the driver, widened to long. It is read-only.
				m_owner.m_pTask.GetAIRawSampSize(
				    m_channelString,
				    out property);
				return property;
			}
		}

        /// <summary>
        /// Indicates the native sample justification when converting a sample to the native data type.
        /// </summary>
		public AIRawSampleJustification RawSampleJustification
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Read-only. It is bridged through DataJustification1.
				DataJustification1 property = (DataJustification1) 0;
				m_owner.m_pTask.GetAIRawSampJustification(
				    m_channelString,
				    out property);
				return (AIRawSampleJustification) property;
			}
		}

        /// <summary>
        /// Specifies the sampling mode and the order of the scan clock and the convert clock.
        /// </summary>
        /// <seealso cref="AIMeasurementType"/>
		public AIAdcTimingMode AdcTimingMode
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through ADCTimingMode.
				ADCTimingMode property = (ADCTimingMode) 0;
				m_owner.m_pTask.GetAIADCTimingMode(
				    m_channelString,
				    out property);
				return (AIAdcTimingMode) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value. Changing the mode affects whether AdcCustomTimingMode may be
				// nonzero.
				m_owner.m_pTask.SetAIADCTimingMode(
				    m_channelString,
				    (ADCTimingMode) value);
			}
		}

        /// <summary>
        /// Specifies the value for a custom timing property on the <see cref="AdcTimingMode"/> property.
        /// </summary>
        /// <remarks>
        /// Setting this value to something other than 0 when the <see cref="AdcTimingMode"/> property has a
        /// value other than <see cref="AIAdcTimingMode.Custom"/> results in an error.
        /// <para>For more information, refer to the <strong>DAQmx Help</strong>.</para>
        /// </remarks>
        /// <seealso cref="AdcTimingMode"/>
		public long AdcCustomTimingMode
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Unsigned from the driver.
				uint property;
				m_owner.m_pTask.GetAIADCCustomTimingMode(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Narrowed to unsigned 32-bit. A nonzero value is only accepted by the driver when
				// the timing mode is Custom.
				m_owner.m_pTask.SetAIADCCustomTimingMode(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}

        /// <summary>
        /// Specifies whether to apply dither on the channel.
        /// </summary>
		public bool DitherEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIDitherEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIDitherEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Indicates whether the driver marked the calibration data as valid.
        /// </summary>
        /// <remarks>
        /// The driver uses the <see cref="CalibrationEnable"/> property if the driver determines that there is valid calibration data present in the device EEPROM memory.
        /// </remarks>
		public bool CalibrationHasValidInfo
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// Read-only. A nonzero raw value means the driver found valid calibration data.
				m_owner.m_pTask.GetAIChanCalHasValidCalInfo(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
		}

        /// <summary>
        /// Specifies whether to use calibration information stored in the onboard EEPROM of the device.
        /// </summary>
        /// <remarks>
        /// When enabled, the driver uses the calibration information stored on the onboard EEPROM to scale
        /// the device.
        /// <para>Calibration information is calibrated at the factory and can be purchased with a
        /// software calibration option.</para>
        /// </remarks>
		public bool CalibrationEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means calibration is applied.
				m_owner.m_pTask.GetAIChanCalEnableCal(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIChanCalEnableCal(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Specifies whether to perform a task if the active calibration of the device is expired.
        /// </summary>
        /// <remarks>
        /// <para>If you set this check box to disabled (unchecked) and the active calibration is expired, you
        /// receive a DAQmx failure. You can use this behavior to ensure that devices are always within
        /// their recommended calibrated range and test your calibration procedure in LabVIEW or
        /// Measurement &amp; Automation Explorer.</para>
        /// <para>If you set this check box to enabled (checked) and the active calibration is expired, the
        /// measurements have reduced accuracy that the device manufactures did not guarantee.</para>
        /// </remarks>
		public bool CalibrationApplyIfExpired
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIChanCalApplyCalIfExp(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIChanCalApplyCalIfExp(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Indicates the type of scale to use when calibrating values.
        /// </summary>
		public AIChannelCalibrationScaleType CalibrationScaleType
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Calibration scale uses ScaleType3.
				ScaleType3 property = (ScaleType3) 0;
				m_owner.m_pTask.GetAIChanCalScaleType(
				    m_channelString,
				    out property);
				return (AIChannelCalibrationScaleType) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Selects whether the table or the polynomial arrays below are applied.
				m_owner.m_pTask.SetAIChanCalScaleType(
				    m_channelString,
				    (ScaleType3) value);
			}
		}

        /// <summary>
        /// Specifies the custom pre-scaled values.
        /// </summary>
        /// <remarks>
        /// You can specify a table to convert values into the pre-scaled value space when you set a channel's
        /// <see cref="CalibrationScaleType"/> property to Table. You can use this property to
        /// compensate for non-linear calibrations when the voltage to engineering units conversion is
        /// non-linear.
        /// </remarks>
		public double[] CalibrationTablePreScaledValues
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Read after verification.
				m_owner.m_pTask.GetAIChanCalTablePreScaledVals(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected. Empty arrays are passed through.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// Must pair with CalibrationTableScaledValues element by element. The lengths are
				// not compared here.
				m_owner.m_pTask.SetAIChanCalTablePreScaledVals(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the post-scaled values of the calibration scale table.
        /// </summary>
        /// <remarks>
        /// You can specify a table to convert values into the pre-scaled value space when you set a channel's
        /// <see cref="CalibrationScaleType"/> property to Table. You can use this property to
        /// compensate for non-linear calibrations when the voltage to engineering units conversion is
        /// non-linear.
        /// </remarks>
		public double[] CalibrationTableScaledValues
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Read after verification.
				m_owner.m_pTask.GetAIChanCalTableScaledVals(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// Written independently of the pre-scaled table.
				m_owner.m_pTask.SetAIChanCalTableScaledVals(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies an array of coefficients for a polynomial that converts pre-scaled values to physical
        /// units.
        /// </summary>
        /// <remarks>
        /// You can use this property to compensate for non-linear calibrations when the voltage to engineering
        /// units conversion is non-linear.
        /// </remarks>
		public double[] CalibrationPolynomialForwardCoefficients
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Coefficients run from low order to high order.
				m_owner.m_pTask.GetAIChanCalPolyForwardCoeff(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// Not kept consistent with the reverse coefficients by this class.
				m_owner.m_pTask.SetAIChanCalPolyForwardCoeff(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies an array of coefficients for a polynomial that converts physical values to pre-scaled
        /// values.
        /// </summary>
        /// <remarks>
        /// You can use this property to compensate for non-linear calibrations when the voltage to engineering
        /// units conversion is non-linear.
        /// </remarks>
		public double[] CalibrationPolynomialReverseCoefficients
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// This is the inverse direction from the forward coefficients.
				m_owner.m_pTask.GetAIChanCalPolyReverseCoeff(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// Written independently of the forward set.
				m_owner.m_pTask.SetAIChanCalPolyReverseCoeff(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Indicates the name of the operator who performed the last external calibration.
        /// </summary>
        /// <remarks>
        /// You can specify embedded user knowledge about what changes the user made to the calibration or a
        /// reason for the last calibration.
        /// </remarks>
		public string CalibrationOperatorName
		{
			get
			{
                string property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Free text from the driver.
				m_owner.m_pTask.GetAIChanCalOperatorName(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is passed to the driver unchanged.
				m_owner.m_pTask.SetAIChanCalOperatorName(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies a user-defined description of the last external calibration.
        /// </summary>
		public string CalibrationDescription
		{
			get
			{
                string property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Free text from the driver.
				m_owner.m_pTask.GetAIChanCalDesc(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIChanCalDesc(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the reference values obtained from NIST or other reference laboratories for the most
        /// recent external verification.
        /// </summary>
		public double[] CalibrationVerificationReferenceValues
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Pairs with CalibrationVerificationAcquiredValues by index.
				m_owner.m_pTask.GetAIChanCalVerifRefVals(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// The lengths are not compared with the acquired values.
				m_owner.m_pTask.SetAIChanCalVerifRefVals(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the values the device acquired during from the most recent external verification.
        /// </summary>
		public double[] CalibrationVerificationAcquiredValues
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Pairs with the reference values by index.
				m_owner.m_pTask.GetAIChanCalVerifAcqVals(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Null is rejected.
				if((null == value))
				{
					throw ExceptionBuilder.ArgumentNull("value");
				}
				// Written independently.
				m_owner.m_pTask.SetAIChanCalVerifAcqVals(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the upper limit of the input range, in the units you specify.
        /// </summary>
		public double RangeHigh
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Read after verification. It may reflect the driver's chosen range rather than
				// the value requested.
				m_owner.m_pTask.GetAIRngHigh(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Not compared with RangeLow here.
				m_owner.m_pTask.SetAIRngHigh(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the lower limit of the input range, in the units you specify.
        /// </summary>
		public double RangeLow
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Read after verification.
				m_owner.m_pTask.GetAIRngLow(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Not compared with RangeHigh here.
				m_owner.m_pTask.SetAIRngLow(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies a value the device gets when you call DAQmx scaling functions.
        /// </summary>
		public double DCOffset
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Used by the driver's scaling functions.
				m_owner.m_pTask.GetAIDCOffset(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIDCOffset(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies the gain factor DAQmx applies to a measurement when you call DAQmx scaling functions.
        /// </summary>
        /// <remarks>
        /// You can use custom scaling in addition to the gain.
        /// </remarks>
		public double Gain
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// A multiplier applied when scaling.
				m_owner.m_pTask.GetAIGain(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written unchanged.
				m_owner.m_pTask.SetAIGain(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies whether to enable the sample and hold circuitry of the device before measuring the analog input.
        /// </summary>
		public bool SampleAndHoldEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAISampAndHoldEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAISampAndHoldEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Specifies when the device performs autozeroing.
        /// </summary>
		public AIAutoZeroMode AutoZeroMode
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through AutoZeroType1.
				AutoZeroType1 property = (AutoZeroType1) 0;
				m_owner.m_pTask.GetAIAutoZeroMode(
				    m_channelString,
				    out property);
				return (AIAutoZeroMode) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIAutoZeroMode(
				    m_channelString,
				    (AutoZeroType1) value);
			}
		}

        /// <summary>
        /// Specifies whether to enable the chopper for the differential amplifier.
        /// </summary>
		public bool ChopEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIChopEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIChopEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Specifies the maximum rate at which samples can be transferred from the device hardware to the onboard memory of the device in samples per second.
        /// </summary>
        /// <remarks>
        /// For example, if you set this property to 10, the device attempts to transfer data to the onboard memory at a maximum of 10 samples per second. Set this property to -1 to use the maximum rate.
        /// </remarks>
		public double DataTransferMaximumRate
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In samples per second. Per the remarks, -1 requests the maximum rate.
				m_owner.m_pTask.GetAIDataXferMaxRate(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Negative values are passed through, so -1 reaches the driver as the maximum-rate
				// request.
				m_owner.m_pTask.SetAIDataXferMaxRate(
				    m_channelString,
				    value);
			}
		}

        /// <summary>
        /// Specifies how the data is transferred to read buffers.
        /// </summary>
        /// <remarks>
        /// In LabVIEW, you can use the high-level Read VI to always use USB Interrupt transfer mechanism to set this property to USB Interrupt.
        /// </remarks>
		public AIDataTransferMechanism DataTransferMechanism
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Driver enum with the same name, from Api.Internal.
				DataTransferMechanism property = (DataTransferMechanism) 0;
				m_owner.m_pTask.GetAIDataXferMech(
				    m_channelString,
				    out property);
				return (AIDataTransferMechanism) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetAIDataXferMech(
				    m_channelString,
				    (DataTransferMechanism) value);
			}
		}

        /// <summary>
        /// Specifies what event triggers the data transfer.
        /// </summary>
		public AIDataTransferRequestCondition DataTransferRequestCondition
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Bridged through InputDataTransferCondition.
				InputDataTransferCondition property = (InputDataTransferCondition) 0;
				m_owner.m_pTask.GetAIDataXferReqCond(
				    m_channelString,
				    out property);
				return (AIDataTransferRequestCondition) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value. The custom threshold below applies only to the condition that
				// uses it.
				m_owner.m_pTask.SetAIDataXferReqCond(
				    m_channelString,
				    (InputDataTransferCondition) value);
			}
		}

        /// <summary>
        /// Specifies the value that, when reached, causes the driver to transfer data. Use this property to tune latency versus CPU load on Mac OS X systems.
        /// </summary>
        /// <remarks>
        /// Set this property in number of samples per channel. Ignore this property when using withLabVIEW .
        /// </remarks>
		public long DataTransferCustomThreshold
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				uint property;
				// Unsigned, in samples per channel.
				m_owner.m_pTask.GetAIDataXferCustomThreshold(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Narrowed to unsigned 32-bit. Negative values fail in the conversion.
				m_owner.m_pTask.SetAIDataXferCustomThreshold(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}

        /// <summary>
        /// Specifies the size of each USB transfer request.
        /// </summary>
        /// <remarks>
        /// This value determines how many samples that the device transfers over USB at a time.
        /// <para>When transferring samples from LabVIEW using the USB Interrupt transfer mechanism, this
        /// property sets the internal USB transfer request size but does not control how to read data from
        /// the device.</para>
        /// </remarks>
		public long UsbTransferRequestSize
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				uint property;
				// Unsigned from the driver.
				m_owner.m_pTask.GetAIUsbXferReqSize(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Narrowed to unsigned 32-bit.
				m_owner.m_pTask.SetAIUsbXferReqSize(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}

        /// <summary>
        /// Specifies the maximum number of simultaneously outstanding USB requests.
        /// </summary>
        /// <remarks>
        /// The minimum value is dependent on the device.
        /// </remarks>
		public long UsbTransferRequestCount
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				uint property;
				// Unsigned from the driver. The minimum depends on the device.
				m_owner.m_pTask.GetAIUsbXferReqCount(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Narrowed to unsigned 32-bit. The driver rejects values below the device minimum.
				m_owner.m_pTask.SetAIUsbXferReqCount(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}

        /// <summary>
        /// Specifies whether to enable memory mapping for analog input operations.
        /// </summary>
        /// <remarks>
        /// When you enable memory mapping for analog input operations, you enable direct DMA transfer into
        /// the application buffer if you meet the following conditions:
        /// <list type="bullet">
        /// <item>The application meets the memory mapping buffer ownership policy.</item>
        /// <item>The application has a buffer that is a multiple of 2048 bytes.</item>
        /// </list>
        /// </remarks>
		public bool MemoryMappingEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIMemMapEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIMemMapEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Specifies the compression algorithm that specifies whether to generate samples that are larger than the native device analog input size.
        /// </summary>
        /// <remarks>
        /// Device analog input ranges from 12-16 bits, and the compression algorithm specifies if the samples may be larger.
        /// Setting the compression algorithm to None uses the chip native format and does not do any compression. Setting the compression algorithm to LossyLSBRemoval uses one of the following data sizes:
        /// <list type="bullet">
        /// <item>1 samples (in samples per channel)</item>
        /// <item>2 samples (in samples per channel)</item>
        /// <item>4 samples (in samples per channel)</item>
        /// </list>
        /// Setting the compression algorithm to LinearRecomputation supports 2380 (in samples per channel) only. Typically, you use one of the compression values to produce samples other than 16 bits.
        /// </remarks>
        /// <seealso cref="LossyLsbRemovalCompressedSampleSize"/>
		public AIRawDataCompressionType RawDataCompressionType
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Driver enum with the same name, from Api.Internal.
				RawDataCompressionType property = (RawDataCompressionType) 0;
				m_owner.m_pTask.GetAIRawDataCompressionType(
				    m_channelString,
				    out property);
				return (AIRawDataCompressionType) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value. It determines whether LossyLsbRemovalCompressedSampleSize
				// applies.
				m_owner.m_pTask.SetAIRawDataCompressionType(
				    m_channelString,
				    (RawDataCompressionType) value);
			}
		}

        /// <summary>
        /// Specifies the compressed sample size if the value of the <see cref="RawDataCompressionType"/> property is <see cref="AIRawDataCompressionType.LossyLSBRemoval"/>.
        /// </summary>
        /// <remarks>
        /// The valid values are 14, 13, and 12.
        /// </remarks>
        /// <seealso cref="RawDataCompressionType"/>
		public long LossyLsbRemovalCompressedSampleSize
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Unsigned from the driver.
				uint property;
				m_owner.m_pTask.GetAILossyLSBRemovalCompressedSampSize(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Narrowed to unsigned 32-bit. Per the remarks, the driver accepts only 12, 13 or
				// 14.
				m_owner.m_pTask.SetAILossyLSBRemovalCompressedSampSize(
				    m_channelString,
				    TypeConvert.ToUInt32(value));
			}
		}

        /// <summary>
        /// Specifies the terms of the linear polynomial that converts a voltage reading to a degree Celsius reading.
        /// </summary>
        /// <remarks>
        /// Device values are specific to this device. The device cannot measure devices above 60 C.
        /// </remarks>
		public double[] DeviceScalingCoefficients
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Read-only. The coefficients run from low order to high order.
				m_owner.m_pTask.GetAIDevScalingCoeff(
				    m_channelString,
				    out property);
				return property;
			}
		}

        /// <summary>
        /// Specifies whether to enable enhanced alias rejection filter on the channel.
        /// </summary>
        /// <remarks>
        /// Enhanced alias rejection provides greater than 90 dB of noise rejection for frequencies in the
        /// stopband region of the LC filter.
        /// <para>Disable enhanced alias rejection to achieve higher throughput rates by improving the high
        /// bandwidth settling characteristics of the LC filter.</para>
        /// </remarks>
		public bool EnhancedAliasRejectionEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIEnhancedAliasRejectionEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIEnhancedAliasRejectionEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}
		
        /// <summary>
        /// Specifies whether to enable open channel detection on the physical channel that this virtual channel uses.
        /// </summary>
		public bool OpenChannelDetectEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIOpenChanDetectEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIOpenChanDetectEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}
		
        /// <summary>
        /// Specifies the upper limit (in volts) for the range of expected values for input limits fault detect.
        /// </summary>
		public double InputLimitsFaultDetectUpperLimit
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In volts.
				m_owner.m_pTask.GetAIInputLimitsFaultDetectUpperLimit(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Not compared with the lower limit here.
				m_owner.m_pTask.SetAIInputLimitsFaultDetectUpperLimit(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the lower limit (in volts) for the range of expected values for input limits fault detect.
        /// </summary>
		public double InputLimitsFaultDetectLowerLimit
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In volts.
				m_owner.m_pTask.GetAIInputLimitsFaultDetectLowerLimit(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Not compared with the upper limit here.
				m_owner.m_pTask.SetAIInputLimitsFaultDetectLowerLimit(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies whether to enable input limits fault detect.
        /// </summary>
		public bool InputLimitsFaultDetectEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIInputLimitsFaultDetectEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIInputLimitsFaultDetectEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}
		
        /// <summary>
        /// Specifies whether to enable the power supply fault detect.
        /// </summary>
		public bool PowerSupplyFaultDetectEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIPowerSupplyFaultDetectEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIPowerSupplyFaultDetectEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}
		
        /// <summary>
        /// Specifies whether to enable the overcurrent detect.
        /// </summary>
		public bool OvercurrentDetectEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means true.
				m_owner.m_pTask.GetAIOvercurrentDetectEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written as 1 or 0.
				m_owner.m_pTask.SetAIOvercurrentDetectEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}
		
        /// <summary>
        /// Specifies the value to which to set the current value of the <see cref="PowerVoltageSetpoint"/> property.
        /// </summary>
        /// <remarks>
        /// The driver enables signal sense measurement calibration, allowing you to eliminate errors introduced by cable
        /// inductance, resistance, and capacitance. Set this property in volts. The value must be zero or
        /// positive.
        /// </remarks>
        /// <seealso cref="PowerVoltageScalingCoefficients"/>
		public double PowerVoltageSetpoint
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// Power attributes use the Pwr driver calls, not the AI ones, but are keyed by the
				// same channel string. The value is in volts.
				m_owner.m_pTask.GetPwrVoltageSetpoint(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without a sign check here. Per the remarks, the value must be zero or
				// positive.
				m_owner.m_pTask.SetPwrVoltageSetpoint(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the terms of the linear polynomial that converts the digital value received from the device into volts.
        /// </summary>
        /// <remarks>
        /// For this device the scaling coefficients are {<see cref="PowerVoltageScalingCoefficients"/>, 0.0, 0.0}. Higher order
        /// coefficients get no scaling. Coefficients low order to high order, left to right.
        /// </remarks>
		public double[] PowerVoltageScalingCoefficients
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Read-only scaling coefficients for converting the device's digital voltage
				// value.
				m_owner.m_pTask.GetPwrVoltageDevScalingCoeff(
				    m_channelString,
				    out property);
				return property;
			}
		}
		
        /// <summary>
        /// Specifies the value to which to set the current value of the <see cref="PowerCurrentSetpoint"/> property.
        /// </summary>
        /// <remarks>
        /// This value must be positive.
        /// </remarks>
        /// <seealso cref="PowerCurrentScalingCoefficients"/>
		public double PowerCurrentSetpoint
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				double property;
				// In amps.
				m_owner.m_pTask.GetPwrCurrentSetpoint(
				    m_channelString,
				    out property);
				return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Written without a sign check here.
				m_owner.m_pTask.SetPwrCurrentSetpoint(
				    m_channelString,
				    value);
			}
		}
		
        /// <summary>
        /// Specifies the terms of the linear polynomial that converts a digital value to amps.
        /// </summary>
        /// <remarks>
        /// For this device, the scalings coefficients are {0.0, <see cref="PowerCurrentScalingCoefficients"/>, 0.0}.
        /// <para>Higher order coefficients get no scaling. Coefficients low order to high order, left to right.</para>
        /// </remarks>
		public double[] PowerCurrentScalingCoefficients
		{
			get
			{
                double[] property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				property = null;
				// Read-only scaling coefficients for the device's current reading.
				m_owner.m_pTask.GetPwrCurrentDevScalingCoeff(
				    m_channelString,
				    out property);
				return property;
			}
		}
		
        /// <summary>
        /// Specifies whether to enable the power channel output.
        /// </summary>
        /// <remarks>
        /// The driver disables the output of the power channel after the task ends. If you set this property
        /// to FALSE while running a task, the task ends and the driver reports an error.
        /// <para>Setting this property is not supported when FIFOs are configured for any channel of the device.</para>
        /// <para>For more information, refer to the <strong>DAQmx Help</strong>.</para>
        /// </remarks>
        /// <seealso cref="PowerOutputState"/>
		public bool PowerOutputEnable
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				bool property;
				int raw;
				// A nonzero raw value means the output is enabled.
				m_owner.m_pTask.GetPwrOutputEnable(
				    m_channelString,
				    out raw);
				// 0 is false.
				if(raw == 0)
				{
					property = false;
				}
				else
				{
					property = true;
				}
                return property;
			}
            set
            {
			    ThrowIfDisposed();
				// Per the remarks, writing 0 while a task runs ends the task, and the driver
				// reports an error.
				m_owner.m_pTask.SetPwrOutputEnable(
				    m_channelString,
				    value ? 1 : 0);
			}
		}

        /// <summary>
        /// Specifies the state of the power channel.
        /// </summary>
        /// <remarks>
        /// If disabled, the driver disables the selected the power output channel when the task ends. Unlike
        /// other channels, if you set this property to Disabled while running a task, the driver ends the
        /// task when you commit the value of the property.
        /// <para>Power Output State information displays only for channels that support the property. For more
        /// information, refer to the <strong>DAQmx Help</strong>.</para>
        /// </remarks>
        /// <seealso cref="PowerOutputEnable"/>
		public PowerOutputState PowerOutputState
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Read-only. Fully qualified because the public enum of the same name is the
				// return type.
				DAQmx.Api.Internal.PowerOutputState property = (DAQmx.Api.Internal.PowerOutputState)0;
				m_owner.m_pTask.GetPwrOutputState(
				    m_channelString,
				    out property);
				// Cast by value.
				return (PowerOutputState) property;
			}
		}

        /// <summary>
        /// Specifies the behavior of the device when it is not generating a task.
        /// </summary>
        /// <remarks>
        /// You can select high impedance, or a configured bias voltage, also called the idle state. The Bias
        /// Voltage selection is available only if you set the AO Idle Output Behavior to Output Channel
        /// Zero Volts and the Bank Has AO Function Generator attribute is true for the device.
        /// </remarks>
		public PowerIdleOutputBehavior PowerIdleOutputBehavior
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// Fully qualified to distinguish it from the public enum of the same name.
				DAQmx.Api.Internal.PowerIdleOutputBehavior property =
				    (DAQmx.Api.Internal.PowerIdleOutputBehavior)0;
				m_owner.m_pTask.GetPwrIdleOutputBehavior(
				    m_channelString,
				    out property);
				return (PowerIdleOutputBehavior) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast by value.
				m_owner.m_pTask.SetPwrIdleOutputBehavior(
				    m_channelString,
				    (DAQmx.Api.Internal.PowerIdleOutputBehavior) value);
			}
		}
		
        /// <summary>
        /// Specifies whether the device uses local sense or remote sense measurement calibration.
        /// </summary>
        /// <remarks>
        /// For more information, refer to the <strong>DAQmx Help</strong>.
        /// </remarks>
		public Sense PowerRemoteSense
		{
			get
			{
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
				// The same driver Sense enum that ExcitationSense uses.
				DAQmx.Api.Internal.Sense property = (DAQmx.Api.Internal.Sense) 0;
				m_owner.m_pTask.GetPwrRemoteSense(
				    m_channelString,
				    out property);
				return (Sense) property;
			}
            set
            {
			    ThrowIfDisposed();
				// Cast to the driver Sense enum. The public Sense enum must share its numbering.
				m_owner.m_pTask.SetPwrRemoteSense(
				    m_channelString,
				    (DAQmx.Api.Internal.Sense) value);
			}
		}

        /// <summary>
        /// Returns True if there are open channels on the task or False if there are no open channels on the task.
        /// </summary>
        public bool ReadOpenChannelsExist
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool property;
                int raw;
                // A task-wide query: no channel string is passed. Every channel of the task
                // returns the same answer.
                m_owner.m_pTask.GetReadOpenChansExist(out raw);
                // A nonzero raw value means at least one open channel exists.
                if(raw == 0)
                {
                    property = false;
                }
                else
                {
                    property = true;
                }
                return property;
            }
        }

        /// <summary>
        /// Returns a list of the channels for a task that were determined to be reading from an open terminal control.
        /// </summary>
        /// <remarks>
        /// An empty array is returned if no open channels are found
        /// </remarks>
        public string[] ReadOpenChannels
        {
            get
            {
                string property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                property = null;
                // Also task-wide, not limited to this channel.
                m_owner.m_pTask.GetReadOpenChans(out property);
                // The comma-separated driver string is split into names. An empty result gives an
                // empty array, as the remarks state.
                return ParseUtilities.SplitCommaSeparatedList(property);
            }
        }
        
        /// <summary>
        /// Returns a list of additional details about the channel for a task that were determined to be reading from an open terminal control.
        /// </summary>
        /// <remarks>
        /// An empty array is returned if no open channels are found
        /// </remarks>
        public string[] ReadOpenChannelsDetails
        {
            get
            {
                string property = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                property = null;
                // Task-wide, like ReadOpenChannels.
                m_owner.m_pTask.GetReadOpenChansDetails(out property);
                // Split on commas. If a detail string itself contains a comma, it is split into
                // separate entries.
                return ParseUtilities.SplitCommaSeparatedList(property);
            }
        }
    }
}
