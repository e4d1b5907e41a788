using System.Linq;
using Ivi.Fgen;
using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
	/// <summary>
	/// Represents the TELRAVIK-FGEN output functions and properties.
	/// </summary>
	public sealed class FgenOutput : FgenSubObject, IIviFgenOutput
	{
		/// <summary>
		/// One filter and one data mask object per session, created once and returned on every
		/// access.
		/// </summary>
		private readonly FgenOutputFilter _outputFilter;
		private readonly FgenOutputDataMask _outputDataMask;

		internal FgenOutput(DrateMex session)
			: base(session)
		{
			_outputFilter = new FgenOutputFilter(session);
			_outputDataMask = new FgenOutputDataMask(session);
		}

		/// <summary>
		/// Gets or sets the mode in which the signal generator operates.
		/// </summary>
		public OutputMode OutputMode
		{
			get
			{
				using (Session.Utility.Lock())
				{
					// An empty channel name reads the setting at session level, not for one
					// channel.
					return (OutputMode)Session.Impl.GetAttributeInt32(string.Empty, FgenPropertyId.OutputMode);
				}
			}
			set
			{
				using (Session.Utility.Lock())
				{
					// Written at session level; no channel is selected.
					Session.Impl.SetAttributeInt32(string.Empty, FgenPropertyId.OutputMode, (int)value);
				}
			}
		}

		/// <summary>
		/// Gets or sets how to generate signals when no waveform generation is in progress.
		/// </summary>
		public IdleBehavior IdleBehavior
		{
			get
			{
				using (Session.Utility.Lock())
				{
					return (IdleBehavior)Session.Impl.GetAttributeInt32(string.Empty, FgenPropertyId.IdleBehavior);
				}
			}
			set
			{
				using (Session.Utility.Lock())
				{
					// Written at session level with an empty channel name, like the output mode
					// and wait behaviour.
					Session.Impl.SetAttributeInt32(string.Empty, FgenPropertyId.IdleBehavior, (int)value);
				}
			}
		}

		/// <summary>
		/// Gets or sets how to generate signals when waiting for triggers.
		/// </summary>
		public WaitBehavior WaitBehavior
		{
			get
			{
				using (Session.Utility.Lock())
				{
					return (WaitBehavior)Session.Impl.GetAttributeInt32(string.Empty, FgenPropertyId.WaitBehavior);
				}
			}
			set
			{
				using (Session.Utility.Lock())
				{
					Session.Impl.SetAttributeInt32(string.Empty, FgenPropertyId.WaitBehavior, (int)value);
				}
			}
		}

		/// <summary>
		/// Gets the output filter API.
		/// </summary>
		public FgenOutputFilter Filter
		{
			get
			{
				// Only checks for disposal; no lock, since the object is returned as is.
				Session.ThrowIfDisposed();

				return _outputFilter;
			}
		}

		/// <summary>
		/// Gets the output data mask API.
		/// </summary>
		public FgenOutputDataMask DataMask
		{
			get
			{
				Session.ThrowIfDisposed();

				return _outputDataMask;
			}
		}

		/// <summary>
		/// Gets the number of output channels in the session.
		/// </summary>
		int IIviFgenOutput.Count
		{
			// The channel count is not offered through the standard interface; GetChannelName by
			// index gives the names.
			get { throw FgenExceptionBuilder.OperationNotSupported(); }
		}

		/// <summary>
		/// Gets or sets the mode to use to generate the waveform.
		/// </summary>
		Ivi.Fgen.OutputMode IIviFgenOutput.OutputMode
		{
		    // The standard interface's output mode uses the same property, so both read and write
		    // the same driver attribute.
		    get { return (Ivi.Fgen.OutputMode)this.OutputMode; }
            set { this.OutputMode = (OutputMode)value; }
		}

		/// <summary>
		/// Gets the digital gain value for channels in the session.
		/// </summary>
		/// <param name="channelName">The channels to configure.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public double GetDigitalGain(string channelName)
		{
			using (Session.Utility.Lock())
			{
				// Passed through unchanged; the driver checks the range.
				return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.DigitalGain);
			}
		}

		/// <summary>
		/// Sets the digital gain value for channels in the session.
		/// </summary>
		/// <param name="channelName">The channels to configure.</param>
		/// <param name="digitalGain">Contains the value to write to the driver.</param>
		public void SetDigitalGain(string channelName, double digitalGain)
		{
			using (Session.Utility.Lock())
			{
				Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.DigitalGain, digitalGain);
			}
		}

		/// <summary>
		/// Gets whether you route the waveform to the specified output connector through the main signal path or through
		/// the direct path.
		/// </summary>
		/// <param name="channelName">The channel to configure.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public AnalogPath GetAnalogPath(string channelName)
		{
			using (Session.Utility.Lock())
			{
				// The raw driver integer is cast to the enum without any check.
				return (AnalogPath)Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.AnalogPath);
			}
		}

		/// <summary>
		/// Sets whether to route the waveform to the specified output connector through the main signal path or through
		/// the direct path.
		/// </summary>
		/// <param name="channelName">The channel to configure.</param>
		/// <param name="analogPath">
		/// Contains the value to write to the driver.
		/// <para>Defined in <see cref="AnalogPath"/> as follows:</para>
		/// <para>AnalogPath.MainPath = 0! (Default)</para>
		/// <para>AnalogPath.DirectPath = 1!</para>
		/// </param>
		public void SetAnalogPath(string channelName, AnalogPath analogPath)
		{
			using (Session.Utility.Lock())
			{
				// The enum's integer value is written as is, so its numbering must match the
				// driver's.
				Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.AnalogPath, (int)analogPath);
			}
		}

		/// <summary>
		/// Gets the load impedance of the device to which the TELRAVIK-FGEN device is connected.
		/// </summary>
		/// <param name="channelName">A channel to get the load impedance of.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public double GetLoadImpedance(string channelName)
		{
			using (Session.Utility.Lock())
			{
				return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.LoadImpedance);
			}
		}

		/// <summary>
		/// Sets the load impedance of the device to which the TELRAVIK-FGEN device is connected without altering the
		/// behavior of the device. The driver simply uses this value to set the level range of the device output.
		/// </summary>
		/// <param name="channelName">A channel to set the load impedance of.</param>
		/// <param name="impedance">Contains the value to write to the driver.</param>
		public void SetLoadImpedance(string channelName, double impedance)
		{
			using (Session.Utility.Lock())
			{
				// Only records the load for the driver's level range; the output itself does not
				// change.
				Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.LoadImpedance, impedance);
			}
		}

		/// <summary>
		/// Gets the shift in volts of the DAC output signal of the specified TELRAVIK-FGEN channel.
		/// The driver adds this voltage level to the signal after waveform and digital gain
		/// scaling has been applied. Common Mode is also known as DC offset, and its output
		/// is buffered via the main signal path.
		/// </summary>
		/// <param name="channelName">A channel to get the common mode offset of.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public double GetCommonModeOffset(string channelName)
		{
			using (Session.Utility.Lock())
			{
				return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.CommonModeOffset);
			}
		}

		/// <summary>
		/// Sets the shift in volts of the DAC output signal of the specified TELRAVIK-FGEN channel.
		/// The driver adds this voltage level to the signal after waveform and digital gain
		/// scaling has been applied. Common Mode is also known as DC offset, and its output
		/// is buffered via the main signal path.
		/// </summary>
		/// <param name="channelName">A channel to set the common mode offset of.</param>
		/// <param name="commonModeOffset">Contains the value to write to the driver.</param>
		public void SetCommonModeOffset(string channelName, double commonModeOffset)
		{
			using (Session.Utility.Lock())
			{
				Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.CommonModeOffset, commonModeOffset);
			}
		}

		/// <summary>
		/// Gets the amount of time in seconds by which to delay the waveform generation after producing an internal trigger.
		/// </summary>
		/// <param name="channelName">A channel to get the channel delay of.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public double GetChannelDelay(string channelName)
		{
			using (Session.Utility.Lock())
			{
				return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.ChannelDelay);
			}
		}

		/// <summary>
		/// Sets the amount of time in seconds by which to delay the waveform generation after producing an internal trigger.
		/// </summary>
		/// <param name="channelName">A channel to set the channel delay of.</param>
		/// <param name="channelDelay">Contains the value to write to the driver.</param>
		public void SetChannelDelay(string channelName, double channelDelay)
		{
			using (Session.Utility.Lock())
			{
				Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.ChannelDelay, channelDelay);
			}
		}

		/// <summary>
		/// Returns the name of the channel specified by index. If the channel name is unknown, use this method to determine the
		/// names of the channels in the session.
		/// </summary>
		/// <param name="index">The index of the channel.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public string GetChannelName(int index)
		{
			using (Session.Utility.Lock())
			{
				// The index goes straight to the driver; no range check happens here.
				return Session.Impl.GetChannelName(index);
			}
		}

		/// <summary>
		/// Gets whether the TELRAVIK-FGEN device produces waveforms on the specified channel.
		/// </summary>
		/// <param name="channelName">The channel to query the signal generation state of.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public bool GetEnabled(string channelName)
		{
			using (Session.Utility.Lock())
			{
				return Session.Impl.GetAttributeBoolean(channelName, FgenPropertyId.OutputEnabled);
			}
		}

		/// <summary>
		/// Sets whether the TELRAVIK-FGEN device produces waveforms on the specified channel.
		/// </summary>
		/// <param name="channelName">The channel to set the signal generation state of.</param>
		/// <param name="enabled">Whether is enabled.</param>
		public void SetEnabled(string channelName, bool enabled)
		{
			using (Session.Utility.Lock())
			{
				Session.Impl.SetAttributeBoolean(channelName, FgenPropertyId.OutputEnabled, enabled);
			}
		}

		/// <summary>
		/// Gets the output terminal configuration of the specified TELRAVIK-FGEN channel.
		/// </summary>
		/// <param name="channelName">A channel to get the terminal configuration of.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public TerminalConfiguration GetTerminalConfiguration(string channelName)
		{
			using (Session.Utility.Lock())
			{
				return (TerminalConfiguration)Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.TerminalConfiguration);
			}
		}

		/// <summary>
		/// Sets the output terminal configuration of the specified TELRAVIK-FGEN channel.
		/// </summary>
		/// <param name="channelName">A channel to set the terminal configuration of.</param>
		/// <param name="configuration">
		/// Contains the value to write to the driver.
		/// <para>Defined in <see cref="TerminalConfiguration"/> as follows:</para>
		/// <para>TerminalConfiguration.SingleEnded = 0!Specifies that the output channel is single ended. (Default)</para>
		/// <para>TerminalConfiguration.Differential = 1!Specifies that the output channel is differential.</para>
		/// </param>
		public void SetTerminalConfiguration(string channelName, TerminalConfiguration configuration)
		{
			using (Session.Utility.Lock())
			{
				Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.TerminalConfiguration, (int)configuration);
			}
		}

		/// <summary>
		/// Gets the output impedance of the specified TELRAVIK-FGEN channel.
        /// <para>0! (Default) - DRATEMEX_VAL_OUTPUT_FIFTY_OHM</para>
        /// <para>1! - DRATEMEX_VAL_OUTPUT_HIGHZ</para>
        /// <para>50.0     - When setting the output impedance to a custom value use the value in Ohms.</para>
		/// </summary>
		/// <param name="channelName">A channel to get the impedance of.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public double GetImpedance(string channelName)
		{
			using (Session.Utility.Lock())
			{
				// Read as a double, because the attribute holds either a custom value in ohms or
				// one of the driver's coded values.
				return Session.Impl.GetAttributeDouble(channelName, FgenPropertyId.OutputImpedance);
			}
		}

		/// <summary>
		/// Sets the output impedance of the specified TELRAVIK-FGEN channel.
        /// <para>0! (Default) - DRATEMEX_VAL_OUTPUT_FIFTY_OHM</para>
        /// <para>1! - DRATEMEX_VAL_OUTPUT_HIGHZ</para>
        /// <para>50.0     - When setting the output impedance to a custom value use the value in Ohms.</para>
		/// </summary>
		/// <param name="channelName">A channel to set the impedance of.</param>
        /// <param name="impedance">Contains the value to write to the driver.</param>
		public void SetImpedance(string channelName, double impedance)
		{
			using (Session.Utility.Lock())
			{
				// The value is passed unchanged, so a coded value and a custom ohm value are
				// written the same way.
				Session.Impl.SetAttributeDouble(channelName, FgenPropertyId.OutputImpedance, impedance);
			}
		}

		/// <summary>
		/// Gets the value the device should output continually when in the Idle state. The default depends on the number
		/// of channels used in the session. For a single-channel session the default is 0. For a dual-channel session
		/// the default is 65535. If the TELRAVIK-FGEN device is using a resolution with fewer DAC points, the more significant
		/// bits are used.
		/// </summary>
		/// <param name="channelName">A channel to get the idle value of.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public int GetIdleValue(string channelName)
		{
			using (Session.Utility.Lock())
			{
				// Read as a raw DAC code, not as a voltage.
				return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.IdleValue);
			}
		}

		/// <summary>
		/// Sets the value the device should output continually when in the Idle state. The default depends on the number
		/// of channels used in the session. For a single-channel session the default is 0. For a dual-channel session
		/// the default is 65535. If the TELRAVIK-FGEN device is using a resolution with fewer DAC points, the more significant
		/// bits are used.
		/// </summary>
		/// <param name="channelName">A channel to set the idle value of.</param>
		/// <param name="idleValue">Contains the value to write to the driver.</param>
		public void SetIdleValue(string channelName, int idleValue)
		{
			using (Session.Utility.Lock())
			{
				// A raw DAC code with no range check here; the driver checks the range.
				Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.IdleValue, idleValue);
			}
		}

		/// <summary>
		/// Gets the value the device should output continually when in the waiting for trigger state. The default depends on the number
		/// of channels used in the session. For a single-channel session the default is 0. For a dual-channel session
		/// the default is 65535. If the TELRAVIK-FGEN device is using a resolution with fewer DAC points, the more significant
		/// bits are used.
		/// </summary>
		/// <param name="channelName">The channel to get the wait value of.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public int GetWaitValue(string channelName)
		{
			using (Session.Utility.Lock())
			{
				return Session.Impl.GetAttributeInt32(channelName, FgenPropertyId.WaitValue);
			}
		}

		/// <summary>
		/// Sets the value the device should output continually when in the waiting for trigger state. The default depends on the number
		/// of channels used in the session. For a single-channel session the default is 0. For a dual-channel session
		/// the default is 65535. If the TELRAVIK-FGEN device is using a resolution with fewer DAC points, the more significant
		/// bits are used.
		/// </summary>
		/// <param name="channelName">The channel to set the wait value of.</param>
		/// <param name="waitValue">Contains the value to write to the driver.</param>
		public void SetWaitValue(string channelName, int waitValue)
		{
			using (Session.Utility.Lock())
			{
				// Same form as the idle value, but used while waiting for a trigger.
				Session.Impl.SetAttributeInt32(channelName, FgenPropertyId.WaitValue, waitValue);
			}
		}

		/// <summary>
		/// Gets whether to generate a waveform on the analog or digital output signal.
		/// </summary>
		/// <param name="channelName">The channel to get the enabled state of.</param>
		/// <returns>Returns the value read from the driver.</returns>
		public bool GetDigitalPatternEnabled(string channelName)
		{
			using (Session.Utility.Lock())
			{
				return Session.Impl.GetAttributeBoolean(channelName, FgenPropertyId.DigitalPatternEnabled);
			}
		}

		/// <summary>
		/// Sets whether to generate a waveform on the analog or digital output signal.
		/// </summary>
		/// <param name="channelName">The channel to set the enabled state of.</param>
		/// <param name="enabled">Whether is default is false resulting in the waveform being generated on the analog signal.</param>
		public void SetDigitalPatternEnabled(string channelName, bool enabled)
		{
			using (Session.Utility.Lock())
			{
				// Passing false keeps generation on the analog output.
				Session.Impl.SetAttributeBoolean(channelName, FgenPropertyId.DigitalPatternEnabled, enabled);
			}
		}

		#region Explicit IviFgen adapters

		Ivi.Fgen.TerminalConfiguration IIviFgenOutput.GetTerminalConfiguration(string channelName)
		{
			// Converts between the driver's enum and the standard one, since the two types differ.
			return GetTerminalConfiguration(channelName).ToIviFgenTerminalConfiguration();
		}

		void IIviFgenOutput.SetTerminalConfiguration(string channelName, Ivi.Fgen.TerminalConfiguration configuration)
		{
			// Converted before the call, so a value with no match fails before the driver is
			// touched.
			var terminalConfiguration = configuration.ToDrateMexTerminalConfiguration();
			this.SetTerminalConfiguration(channelName, terminalConfiguration);
		}

		#endregion
	}
}
