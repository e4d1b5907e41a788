using System;
using System.Text;
using NationalInstruments;
using NationalInstruments.ModularInstruments.Interop;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Configures the behavior of the sequence advance trigger. This trigger causes the session
    /// to advance the sequence step after each trigger is detected.
    /// </summary>
    public sealed class DCPowerOutputSequenceAdvanceTrigger : DCPowerSubObject
    {
        #region Private Members
        
        private DCPowerOutputDigitalEdgeSequenceAdvanceTrigger _digitalEdge;

        #endregion // Private Members

        internal DCPowerOutputSequenceAdvanceTrigger(ZalvaRen session, string channelString) : 
                base(session, channelString)
        {
            // The digital-edge child is created once in the constructor and cannot be replaced
            // from outside.
            _digitalEdge = new DCPowerOutputDigitalEdgeSequenceAdvanceTrigger(session, channelString);
        }

        #region Properties

        /// <summary>
        /// <para>Configures the advance trigger for sequences.</para>
        /// </summary>
        /// <value><para>NONE causes the session to not advance until the time specified by the
        /// DCPowerOutputSequence.StepDeltaTime property elapses.</para><para>IMMEDIATE configures the
        /// session to advance as soon as it has updated the output settings.</para><para>DIGITAL_EDGE
        /// configures the session to advance after a user-defined digital edge is detected. You
        /// specify the source of the digital edge using the SourceTerminal property.</para><para>SOFTWARE_EDGE
        /// configures the session to advance after running the
        /// DCPowerOutputSequenceAdvanceTrigger.SendSoftwareEdgeTrigger method.</para><para>The default
        /// value is 'immediate'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/SequenceAdvanceTriggerType.htm")]
        public DCPowerSequenceAdvanceTriggerType Type
        {
            get
            {
                // When set to NONE, the sequence advances only after StepDeltaTime elapses, not on
                // any trigger.
                using (Session.Utility.Lock())
                    return (DCPowerSequenceAdvanceTriggerType)Session.Properties.GetEnum(Internal.DCPowerPropertyId.SequenceAdvanceTriggerType, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(Internal.DCPowerPropertyId.SequenceAdvanceTriggerType, ChannelString, (Int32)value);
            }
        }

        /// <summary>
        /// <para>Specifies the output terminal for the exported Sequence Advance Trigger. </para>
        /// </summary>
        /// <value><para>Refer to the NI-DCPower digital signal device-specific help for information
        /// about which outputs are valid on which devices.</para><para>The default value is
        /// 'none'</para></value>
        [HelpKeywordAttribute("zalvaren.chm::/ExportedSequenceAdvanceTriggerOutputTerminal.htm")]
        public DCPowerSequenceAdvanceTriggerExportedOutputTerminal ExportedOutputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                    return DCPowerSequenceAdvanceTriggerExportedOutputTerminal.FromString(Session.Properties.GetString(Internal.DCPowerPropertyId.ExportedSequenceAdvanceTriggerOutputTerminal, ChannelString));
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerParameterCheck.ValidateNotNull<DCPowerSequenceAdvanceTriggerExportedOutputTerminal>(value, "ExportedOutputTerminal");
                    Session.Properties.SetString(Internal.DCPowerPropertyId.ExportedSequenceAdvanceTriggerOutputTerminal, ChannelString, value.ToString());
                }
            }
        }

        /// <summary>
        /// <para>Configures the behavior of the Sequence Advance trigger for the digital edges.</para>
        /// </summary>
        public DCPowerOutputDigitalEdgeSequenceAdvanceTrigger DigitalEdge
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
        /// DCPowerOutputSequenceAdvanceTrigger.Type property is set to SOFTWARE_EDGE.</para>
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
                Session.Impl.SendSoftwareEdgeTrigger(ChannelString,  (Int32)DCPowerSoftwareTriggerId.SequenceAdvance);
        }

        /// <summary>
        /// <para>Aborts an operation, forces Sequence Engine idle, and disables the Sequence
        /// trigger. </para>
        /// </summary>
        public void Disable()
        {
            // Aborting also forces the sequence engine idle, so the running sequence stops rather
            // than just ignoring later triggers.
            using (Session.Utility.Lock())
                Session.Impl.DisableSequenceAdvanceTrigger(ChannelString);
        }

        /// <summary>
        /// <para>Configures the Software Edge Trigger on the NI-DCPower session. This method is
        /// valid only when DCPowerOutputSequenceAdvanceTrigger.Type is set to SOFTWARE_EDGE.</para>
        /// </summary>
        public void ConfigureSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
                Session.Impl.ConfigureSoftwareEdgeSequenceAdvanceTrigger(ChannelString);
        }

        #endregion
    }
}
