using System;
using NationalInstruments;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Configures the behavior of the pulse output signal. Toggle-edge output behavior only.
    /// </summary>
    public sealed class DCPowerOutputMeasureCompleteEventToggle : DCPowerSubObject
    {
        /// <summary>
        /// Created only by the parent event object and reachable through its Toggle property.
        /// </summary>
        internal DCPowerOutputMeasureCompleteEventToggle(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
        }

        #region Properties

        /// <summary>
        /// <para>Specifies the initial state of the digital signal.</para>
        /// </summary>
        /// <value><para>The default value is 'low'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/MeasureCompleteEventToggleInitialState.htm")]
        public DCPowerEventToggleInitialState InitialState
        {
            get
            {
                // Session-wide like OutputBehavior: read with an empty channel string, so every
                // channel shares one initial state.
                using (Session.Utility.Lock())
                    return (DCPowerEventToggleInitialState)Session.Properties.GetEnum(Internal.DCPowerPropertyId.MeasureCompleteEventToggleInitialState, String.Empty);
            }
            set
            {
                // Written without a channel string, so the setting applies to the whole session.
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.MeasureCompleteEventToggleInitialState, (Int32)value);
            }
        }

        #endregion
    }
}
