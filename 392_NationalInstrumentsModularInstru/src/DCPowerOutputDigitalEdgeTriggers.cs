using System;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    // The digital edge settings of the per-output Measure, Pulse, Sequence Advance and Shutdown triggers, built like
    // DCPowerOutputDigitalEdgeSourceTrigger: no state of their own, every member acts on the driver for ChannelString.

    /// <summary>
    /// Configures the Measure trigger of the output to assert on a digital edge.
    /// </summary>
    public sealed class DCPowerOutputDigitalEdgeMeasureTrigger : DCPowerSubObject
    {
        internal DCPowerOutputDigitalEdgeMeasureTrigger(ZalvaRen session, String channelString)
            : base(session, channelString)
        {
        }

        /// <summary>
        /// Configures the Measure trigger to assert when a digital edge is detected on the specified input terminal.
        /// </summary>
        public void Configure(DCPowerDigitalEdgeMeasureTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, "inputTerminal");
                Session.Impl.ConfigureDigitalEdgeMeasureTrigger(ChannelString, (string)inputTerminal, (Int32)edge);
            }
        }
    }

    /// <summary>
    /// Configures the Pulse trigger of the output to assert on a digital edge.
    /// </summary>
    public sealed class DCPowerOutputDigitalEdgePulseTrigger : DCPowerSubObject
    {
        internal DCPowerOutputDigitalEdgePulseTrigger(ZalvaRen session, String channelString)
            : base(session, channelString)
        {
        }

        /// <summary>
        /// Specifies the input terminal for the digital edge Pulse trigger.
        /// </summary>
        public DCPowerDigitalEdgePulseTriggerInputTerminal InputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return DCPowerDigitalEdgePulseTriggerInputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.DigitalEdgePulseTriggerInputTerminal, ChannelString));
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    DCPowerParameterCheck.ValidateNotNull(value, "InputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.DigitalEdgePulseTriggerInputTerminal, ChannelString, value.ToString());
                }
            }
        }

        /// <summary>
        /// Configures the Pulse trigger to assert when a digital edge is detected on the specified input terminal.
        /// </summary>
        public void Configure(DCPowerDigitalEdgePulseTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, "inputTerminal");
                Session.Impl.ConfigureDigitalEdgePulseTrigger(ChannelString, (string)inputTerminal, (Int32)edge);
            }
        }
    }

    /// <summary>
    /// Configures the Sequence Advance trigger of the output to assert on a digital edge.
    /// </summary>
    public sealed class DCPowerOutputDigitalEdgeSequenceAdvanceTrigger : DCPowerSubObject
    {
        internal DCPowerOutputDigitalEdgeSequenceAdvanceTrigger(ZalvaRen session, String channelString)
            : base(session, channelString)
        {
        }

        /// <summary>
        /// Configures the Sequence Advance trigger to assert when a digital edge is detected on the specified input
        /// terminal.
        /// </summary>
        public void Configure(DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, "inputTerminal");
                Session.Impl.ConfigureDigitalEdgeSequenceAdvanceTrigger(ChannelString, (string)inputTerminal, (Int32)edge);
            }
        }
    }

    /// <summary>
    /// The digital edge settings of the output's Shutdown trigger.
    /// </summary>
    public sealed class DCPowerOutputDigitalEdgeShutdownTrigger : DCPowerSubObject
    {
        internal DCPowerOutputDigitalEdgeShutdownTrigger(ZalvaRen session, String channelString)
            : base(session, channelString)
        {
        }
    }
}
