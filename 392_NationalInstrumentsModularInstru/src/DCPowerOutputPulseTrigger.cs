using System;
using System.Text;
using NationalInstruments;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Configures the behavior of the Pulse trigger. Use this trigger to control the length of
    /// the source delay of generated pulses.
    /// </summary>
    public sealed class DCPowerOutputPulseTrigger : DCPowerSubObject
    {
        #region Private Members

        private DCPowerOutputDigitalEdgePulseTrigger _digitalEdge;

        #endregion // Private Members

        internal DCPowerOutputPulseTrigger(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
            // Created once in the constructor; DigitalEdge always returns this same instance.
            _digitalEdge = new DCPowerOutputDigitalEdgePulseTrigger(session, channelString);
        }

        #region Properties

        /// <summary>
        /// <para>Configures the NI-DCPower session to generate a pulse.</para>
        /// </summary>
        /// <value><para>NONE does not configure the session to generate a pulse.</para><para>IMMEDIATE
        /// configures the session to generate a pulse immediately after the output function is
        /// configured.</para><para>DIGITAL_EDGE configures the session to generate a pulse after a
        /// user-defined digital edge is detected. You specify the source of the digital edge
        /// using the SourceTerminal property.</para><para>SOFTWARE_EDGE configures the session to
        /// start generation of a pulse after running the
        /// DCPowerOutputPulseTrigger.SendSoftwareEdgeTrigger method.</para><para>The default value is
        /// 'immediate'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/PulseTriggerType.htm")]
        public DCPowerPulseTriggerType Type
        {
            get
            {
                using (Session.Utility.Lock())
                    return (DCPowerPulseTriggerType)Session.Properties.GetEnum(Internal.DCPowerPropertyId.PulseTriggerType, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.PulseTriggerType, ChannelString, (Int32)value);
            }
        }

        /// <summary>
        /// <para>Specifies the output terminal for the exported Pulse Trigger.</para>
        /// </summary>
        /// <value><para>Refer to the NI-DCPower digital signal device-specific help for information
        /// about which outputs are valid on which devices.</para><para>The default value is 'none'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ExportedPulseTriggerOutputTerminal.htm")]
        public DCPowerPulseTriggerExportedOutputTerminal ExportedOutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                    return DCPowerPulseTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.ExportedPulseTriggerOutputTerminal, ChannelString));
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerParameterCheck.ValidateNotNull<DCPowerPulseTriggerExportedOutputTerminal>(value, "ExportedOutputTerminal");
                    Session.Properties.SetString(Internal.DCPowerPropertyId.ExportedPulseTriggerOutputTerminal, ChannelString, value.ToString());
                }
            }
        }

        /// <summary>
        /// <para>Configures the behavior of the Pulse trigger for digital edges.</para>
        /// </summary>
        public DCPowerOutputDigitalEdgePulseTrigger DigitalEdge
        {
            get
            {
                return _digitalEdge;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// <para>Aborts an operation, forces Pulse Generator idle, and disables the Pulse Trigger.</para>
        /// </summary>
        public void Disable()
        {
            // Aborting also forces the pulse generator idle, so any pulse in progress stops, not
            // just future triggers.
            using (Session.Utility.Lock())
                Session.Impl.DisablePulseTrigger(ChannelString);
        }

        /// <summary>
        /// <para>Asserts software Edge Trigger on the channels(s) specified in the channelString parameter. This method is valid only when the
        /// DCPowerOutputPulseTrigger.Type property is set to SOFTWARE_EDGE.</para>
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            // Uses the shared software-trigger call with the Pulse ID; only the ID differs from
            // the measure and sequence versions.
            using (Session.Utility.Lock())
                Session.Impl.SendSoftwareEdgeTrigger(ChannelString, (Int32)DCPowerSoftwareTriggerId.Pulse);
        }

        /// <summary>
        /// <para>Configures the Software Edge Trigger on the NI-DCPower session. This method is
        /// valid only when DCPowerOutputPulseTrigger.Type is set to SOFTWARE_EDGE.</para>
        /// </summary>
        public void ConfigureSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
                Session.Impl.ConfigureSoftwareEdgePulseTrigger(ChannelString);
        }

        #endregion
    }
}
