using System;
using NationalInstruments;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Configures the behavior of the pulse output signal. Pulse-edge output behavior only.
    /// </summary>
    public sealed class DCPowerOutputPulseCompleteEventPulse : DCPowerSubObject
    {
        internal DCPowerOutputPulseCompleteEventPulse(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
        }

        #region Properties

        /// <summary>
        /// <para>Specifies the polarity of the pulse.</para>
        /// </summary>
        /// <value><para>The default value is 'positive'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/PulseCompleteEventPulsePolarity.htm")]
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(Internal.DCPowerPropertyId.PulseCompleteEventPulsePolarity, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.PulseCompleteEventPulsePolarity, ChannelString, (Int32)value);
            }
        }

        /// <summary>
        /// <para>Specifies the amount of time, in seconds, for the output pulse width. Some
        /// devices do not support this property. Refer to the Supported Properties by Device
        /// topic in the NI-DCPower help for the availability of this property.</para>
        /// </summary>
        /// <value><para>Units are seconds.</para><para>Values</para><para>minimum 250 ns</para><para>maximum
        /// 167 s. Refer to the NI-DCPower help for the device-specific pulse width
        /// range.</para><para>The default value is 2.5 μs</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/PulseCompleteEventPulseWidth.htm")]
        public PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(Internal.DCPowerPropertyId.PulseCompleteEventPulseWidth, ChannelString));
            }
            set
            {
                // Some devices do not support pulse width; the driver rejects the write on those
                // devices.
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.PulseCompleteEventPulseWidth, ChannelString, value.TotalSeconds);
            }
        }

        #endregion
    }
}
