using System;
using System.Text;
using NationalInstruments;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Configures events on the Pulse Complete Event line.
    /// </summary>
    public sealed class DCPowerOutputPulseCompleteEvent : DCPowerSubObject
    {
        #region Private Members
        
        private DCPowerOutputPulseCompleteEventPulse _pulse;

        #endregion // Private Members

        internal DCPowerOutputPulseCompleteEvent(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
            // The pulse settings object is made eagerly and cannot be replaced, since Pulse has no
            // setter.
            _pulse = new DCPowerOutputPulseCompleteEventPulse(session, channelString);
        }

        #region Properties

        /// <summary>
        /// <para>Specifies the output terminal for the event. This property is not available on all
        /// devices. Refer to the Supported Properties by Device topic in the NI-DCPower help
        /// for the availability of this property.</para>
        /// </summary>
        /// <value><para>If the specified event is not exported, the value returned is 'none'.</para><para>The default value is 'none'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/PulseCompleteEventOutputTerminal.htm")]
        public DCPowerPulseCompleteEventOutputTerminal OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                    return DCPowerPulseCompleteEventOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.PulseCompleteEventOutputTerminal, ChannelString));
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerParameterCheck.ValidateNotNull<DCPowerPulseCompleteEventOutputTerminal>(value, "OutputTerminal");
                    // The terminal is converted with an explicit string cast, unlike the ToString
                    // calls in the trigger classes.
                    Session.Properties.SetString(Internal.DCPowerPropertyId.PulseCompleteEventOutputTerminal, ChannelString, (string)value);
                }
            }
        }

        /// <summary>
        /// <para>Returns the config object for pulse signal configuration. This config object can be used to configure pulse signal configuration</para>
        /// </summary>
        public DCPowerOutputPulseCompleteEventPulse Pulse
        {
            get
            {
                return _pulse;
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
            // The lock is held while waiting, so a long timeout blocks every other call on this
            // session.
            using (Session.Utility.Lock())
                Session.Impl.WaitForEvent(ChannelString, (Int32)DCPowerEventId.PulseComplete, timeout.TotalSeconds);
        }

        #endregion
    }
}
