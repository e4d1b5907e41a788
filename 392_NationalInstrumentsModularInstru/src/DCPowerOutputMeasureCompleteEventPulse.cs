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
    public sealed class DCPowerOutputMeasureCompleteEventPulse : DCPowerSubObject
    {
        /// <summary>
        /// Created only by the parent event object, which supplies the parent's session and channel
        /// string.
        /// </summary>
        internal DCPowerOutputMeasureCompleteEventPulse(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
        }

        #region Properties

        /// <summary>
        /// <para>Specifies the polarity of the pulse.</para>
        /// </summary>
        /// <value><para>The default value is 'positive'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/MeasureCompleteEventPulsePolarity.htm")]
        public DCPowerPulsePolarity Polarity
        {
            get
            {
                using (Session.Utility.Lock())
                    return (DCPowerPulsePolarity)Session.Properties.GetEnum(Internal.DCPowerPropertyId.MeasureCompleteEventPulsePolarity, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.MeasureCompleteEventPulsePolarity, ChannelString, (Int32)value);
            }
        }

        /// <summary>
        /// <para>Specifies the amount of time, in seconds, for the output pulse width.</para>
        /// </summary>
        /// <value><para>Units are seconds.</para><para>Values</para><para>minimum 250 ns</para><para>maximum
        /// 167 s. Refer to the NI-DCPower device help for the device-specific pulse width
        /// range.</para><para>The default value is 2.5 μs</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/MeasureCompleteEventPulseWidth.htm")]
        public PrecisionTimeSpan Width
        {
            get
            {
                using (Session.Utility.Lock())
                    return new PrecisionTimeSpan(Session.Properties.GetDouble(Internal.DCPowerPropertyId.MeasureCompleteEventPulseWidth, ChannelString));
            }
            set
            {
                // Width is sent as double seconds; the documented 250 ns minimum is not checked
                // here.
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(Internal.DCPowerPropertyId.MeasureCompleteEventPulseWidth, ChannelString, value.TotalSeconds);
            }
        }

        #endregion
    }
}
