using System;
using System.Text;
using NationalInstruments;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Configures events on the Ready For Pulse Trigger Event line.
    /// </summary>
    public sealed class DCPowerOutputReadyForPulseTriggerEvent : DCPowerSubObject
    {
        #region Private Members
        
        private DCPowerOutputReadyForPulseTriggerEventPulse _pulse;

        #endregion // Private Members

        internal DCPowerOutputReadyForPulseTriggerEvent(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
            // Passes the inherited Session property rather than the constructor argument; after
            // the base constructor has run both refer to the session given here.
            _pulse = new DCPowerOutputReadyForPulseTriggerEventPulse(Session, channelString);
        }

        #region Properties

        /// <summary>
        /// <para>Specifies the output terminal for the event. This property is not available on all
        /// devices. Refer to the Supported Properties by Device topic in the NI-DCPower help
        /// for the availability of this property.</para>
        /// </summary>
        /// <value><para>If the specified event is not exported, NI-DCPower returns 'none'.</para><para>The NI-DCPower API-defined default value is 'none'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ReadyForPulseTriggerEventOutputTerminal.htm")]
        public DCPowerReadyForPulseTriggerEventOutputTerminal OutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                    return DCPowerReadyForPulseTriggerEventOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.ReadyForPulseTriggerEventOutputTerminal, ChannelString));
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerParameterCheck.ValidateNotNull<DCPowerReadyForPulseTriggerEventOutputTerminal>(value, "OutputTerminal");
                    // Uses a string cast like PulseCompleteEvent, not ToString as in the trigger
                    // classes.
                    Session.Properties.SetString(Internal.DCPowerPropertyId.ReadyForPulseTriggerEventOutputTerminal, ChannelString, (string)value);
                }
            }
        }

        /// <summary>
        /// <para>Returns the config object for pulse signal configuration.</para>
        /// </summary>
        public DCPowerOutputReadyForPulseTriggerEventPulse Pulse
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
            // The session stays locked until ReadyForPulseTrigger asserts or the timeout passes.
            using (Session.Utility.Lock())
                Session.Impl.WaitForEvent(ChannelString, (Int32)DCPowerEventId.ReadyForPulseTrigger, timeout.TotalSeconds);
        }

        #endregion
    }
}
