using System;
using System.Text;
using NationalInstruments;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Configures events on the Measure Complete Event line.
    /// </summary>
    public sealed class DCPowerOutputMeasureCompleteEvent : DCPowerSubObject
    {
        #region Private Members
        
        /// <summary>
        /// The pulse and toggle child objects are built once in the constructor and share this
        /// object's session and channel string.
        /// </summary>
        private DCPowerOutputMeasureCompleteEventPulse _pulse;
        private DCPowerOutputMeasureCompleteEventToggle _toggle;

        #endregion // Private Members

        internal DCPowerOutputMeasureCompleteEvent(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
            // Both children are created eagerly, so Pulse and Toggle never return null unless
            // Toggle is later set to null.
            _pulse = new DCPowerOutputMeasureCompleteEventPulse(session, channelString);
            _toggle = new DCPowerOutputMeasureCompleteEventToggle(session, channelString);
        }

        #region Properties
        
        /// <summary>
        /// <para>Specifies the output terminal for the event. This property is not available on
        /// all devices. Refer to the Supported Properties by Device topic in the NI-DCPower Help
        /// for the availability of this property.</para>
        /// </summary>
        /// <value><para>If the specified event is not exported, the value returned is 'none'.</para><para>The
        /// default value is 'none'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/MeasureCompleteEventOutputTerminal.htm")]
        public DCPowerMeasureCompleteEventOutputTerminal OutputTerminal
        {
            get
            {
                // The terminal is stored as a string by the driver and turned into the typed
                // terminal object with FromString.
                using (Session.Utility.Lock())
                    return DCPowerMeasureCompleteEventOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.MeasureCompleteEventOutputTerminal, ChannelString));
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Validation happens inside the lock, unlike the LCR methods, but still before
                    // any driver call, so a null value writes nothing.
                    NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerParameterCheck.ValidateNotNull<DCPowerMeasureCompleteEventOutputTerminal>(value, "OutputTerminal");
                    // This writes the OutputTerminal member, while the trigger classes write
                    // value.ToString(); both are meant to yield the terminal name.
                    Session.Properties.SetString(Internal.DCPowerPropertyId.MeasureCompleteEventOutputTerminal, ChannelString, value.OutputTerminal);
                }
            }
        }

        /// <summary>
        /// <para>Specifies the delay between when the measurement is completed and when the
        /// Measure Complete event is generated.</para>
        /// </summary>
        /// <value><para>Units are seconds.</para><para>Values</para><para>range 0 to 167 s. Refer to
        /// the NI-DCPower device help for the device-specific delay range.</para><para>The default
        /// value is 0 s for VirtualBench devices and 1.6 μs for other devices. Refer to the NI
        /// PXI DC Power Supplies and SMUs Help for NI-DCPower devices, NI PXI Precision
        /// Source/Measure Units Help for NI-PXISMU devices, and NI 4136/4137 Help for NI-4130
        /// devices for the default delay value.</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/MeasureCompleteEventDelay.htm")]
        public PrecisionTimeSpan Delay
        {
            get
            {
                // The driver holds seconds as a double; wrapping them in PrecisionTimeSpan keeps
                // sub-microsecond values such as 1.6 μs.
                using (Session.Utility.Lock())
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(Internal.DCPowerPropertyId.MeasureCompleteEventDelay, ChannelString));
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.MeasureCompleteEventDelay, ChannelString, value.TotalSeconds);
            }
        }

        /// <summary>
        /// <para>Configures the behavior of the pulse signal. For information about the available
        /// signal behaviors, which are based on whether the signal is pulse-based or
        /// toggle-based, refer to the Device Event Signal Comparison topic in the NI-DCPower
        /// Help.</para>
        /// </summary>
        [HelpKeywordAttribute("zalvaren.chm::/MeasureCompleteEventOutputBehavior.htm")]
        public DCPowerEventOutputBehavior OutputBehavior
        {
            get
            {
                // Read with an empty channel string, so this is a session-wide setting shared by
                // every channel, not one per output.
                using (Session.Utility.Lock())
                    return (DCPowerEventOutputBehavior)Session.Properties.GetEnum(Internal.DCPowerPropertyId.MeasureCompleteEventOutputBehavior, String.Empty);
            }
            set
            {
                // The write uses the overload without a channel string, matching the session-wide
                // read above.
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.MeasureCompleteEventOutputBehavior, (Int32)value);
            }
        }

        /// <summary>
        /// <para>Returns the config object for pulse signal configuration. This config object can be used to configure pulse signal configuration</para>
        /// </summary>
        public DCPowerOutputMeasureCompleteEventPulse Pulse
        {
            get
            {
                return _pulse;
            }
        }


        /// <summary>
        /// <para>Returns the config object for toggle signal configuration. This config object can be used to configure toggle signal configuration.</para>
        /// </summary>
        public DCPowerOutputMeasureCompleteEventToggle Toggle
        {
            get
            {
                return _toggle;
            }
            // Unlike Pulse, Toggle has a setter, so a caller can replace the child object,
            // including with null.
            set
            {
                _toggle = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// <para>Returns when the event asserts.</para>
        /// </summary>
        /// <param name="timeout">
        /// <para>Specifies the maximum time allowed for this method to complete, in seconds.</para>
        /// </param>
        public void WaitForEvent(PrecisionTimeSpan timeout)
        {
            // The lock is held for the whole wait, so other calls on this session block until the
            // event asserts or the timeout elapses.
            using (Session.Utility.Lock())
                Session.Impl.WaitForEvent(ChannelString, (Int32)DCPowerEventId.MeasureComplete, timeout.TotalSeconds);
        }

        #endregion
    }
}
