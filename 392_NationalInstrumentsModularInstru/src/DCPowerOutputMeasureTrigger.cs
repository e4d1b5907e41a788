using System;
using System.Text;
using NationalInstruments;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Configures the behavior of the Measure trigger. This trigger causes the NI-DCPower session
    /// to complete a measurement.
    /// </summary>
    public sealed class DCPowerOutputMeasureTrigger : DCPowerSubObject
    {
        #region Private Members
        
        /// <summary>
        /// The digital-edge child is created once in the constructor and shares this trigger's
        /// channel string.
        /// </summary>
        private DCPowerOutputDigitalEdgeMeasureTrigger _digitalEdge;

        #endregion // Private Members

        internal DCPowerOutputMeasureTrigger(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
            _digitalEdge = new DCPowerOutputDigitalEdgeMeasureTrigger(session, channelString);
        }

        #region Properties

        /// <summary>
        /// <para>Configures NI-DCPower to take a measurement.</para>
        /// </summary>
        /// <value><para>NONE does not configure the session to take a measurement.</para><para>IMMEDIATE
        /// configures the session to take a measurement immediately after the output function is
        /// configured.</para><para>DIGITAL_EDGE configures the session to take a measurement after a
        /// user-defined digital edge is detected. You specify the source of the digital edge
        /// using the SourceTerminal property.</para><para>SOFTWARE_EDGE configures the session to take
        /// a measurement after running the DCPowerOutputMeasureTrigger.SendSoftwareEdgeTrigger
        /// method.</para><para>The default value is 'immediate'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/MeasureTriggerType.htm")]
        public DCPowerMeasureTriggerType Type
        {
            get
            {
                // The trigger type is stored per channel as an integer enum.
                using (Session.Utility.Lock())
                    return (DCPowerMeasureTriggerType)Session.Properties.GetEnum(Internal.DCPowerPropertyId.MeasureTriggerType, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.MeasureTriggerType, ChannelString, (Int32)value);
            }
        }

        /// <summary>
        /// <para>Specifies the output terminal for the exported Measure Trigger.</para>
        /// </summary>
        /// <value><para>Refer to the NI-DCPower digital signal device-specific help for information
        /// about which outputs are valid on which devices.</para><para>The default value is
        /// 'none'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ExportedMeasureTriggerOutputTerminal.htm")]
        public DCPowerMeasureTriggerExportedOutputTerminal ExportedOutputTerminal
        {
            get
            {
                // The exported terminal is stored as a string and parsed back into the typed
                // terminal with FromString.
                using (Session.Utility.Lock())
                    return DCPowerMeasureTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.ExportedMeasureTriggerOutputTerminal, ChannelString));
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // A null terminal is rejected before the driver is called, so nothing is
                    // changed.
                    NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerParameterCheck.ValidateNotNull<DCPowerMeasureTriggerExportedOutputTerminal>(value, "ExportedOutputTerminal");
                    // The terminal's string form is what the driver stores, so ToString must give
                    // the terminal name that FromString can parse back.
                    Session.Properties.SetString(Internal.DCPowerPropertyId.ExportedMeasureTriggerOutputTerminal, ChannelString, value.ToString());
                }
            }
        }

        /// <summary>
        /// <para>Configures the behavior of the Measure trigger for the digital edges.</para>
        /// </summary>
        public DCPowerOutputDigitalEdgeMeasureTrigger DigitalEdge
        {
            get
            {
                return _digitalEdge;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// <para>Asserts software Edge Trigger on the channels(s) specified in the channelString parameter. This method is valid only when the
        /// DCPowerOutputMeasureTrigger.Type property is set to SOFTWARE_EDGE.</para>
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            // All three software-edge triggers go through one driver call; the trigger ID chooses
            // which trigger fires, here Measure.
            using (Session.Utility.Lock())
                Session.Impl.SendSoftwareEdgeTrigger(ChannelString, (Int32)DCPowerSoftwareTriggerId.Measure);
        }

        /// <summary>
        /// <para>Configures the Software Edge Trigger on the NI-DCPower session. This method is
        /// valid only when DCPowerOutputMeasureTrigger.Type is set to SOFTWARE_EDGE.</para>
        /// </summary>
        public void ConfigureSoftwareEdgeTrigger()
        {
            // Valid only while Type is SOFTWARE_EDGE; the driver, not this method, checks that.
            using (Session.Utility.Lock())
                Session.Impl.ConfigureSoftwareEdgeMeasureTrigger(ChannelString);
        }

        #endregion
    }
}
