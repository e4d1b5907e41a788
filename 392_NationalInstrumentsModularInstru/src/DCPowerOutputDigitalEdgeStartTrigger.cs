using System;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Wrapped NI-DCPower configuration functions.
    /// Should not be used except through the ZalvaRen.Config object.
    /// </summary>    
    public sealed class DCPowerOutputDigitalEdgeStartTrigger : DCPowerSubObject
    {
        /// <summary>
        /// Same pattern as the Source trigger, but every access targets the Start trigger
        /// properties of ChannelString.
        /// </summary>
        internal DCPowerOutputDigitalEdgeStartTrigger(ZalvaRen session, String channelString)
            : base(session, channelString)
        {
        }

        /// <summary>
        /// Gets or sets the edge of the Start trigger.
        /// </summary>
        public DCPowerTriggerEdge Edge
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The cast does no validation; an undefined driver value passes through as an
                    // undeclared enum member.
                    return (DCPowerTriggerEdge)Session.Properties.GetInt32(DCPowerPropertyId.DigitalEdgeStartTriggerEdge, ChannelString);                    
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.DigitalEdgeStartTriggerEdge, ChannelString, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Specifies the input terminal for the digital edge Start trigger.
        /// </summary>
        public DCPowerDigitalEdgeStartTriggerInputTerminal InputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Read as a string and parsed into the typed terminal; a terminal name the
                    // type does not know is handled by FromString.
                    return DCPowerDigitalEdgeStartTriggerInputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.DigitalEdgeStartTriggerInputTerminal, ChannelString));
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Checked inside the lock and before ToString(), so a null value never reaches
                    // the driver and raises the parameter check's error.
                    DCPowerParameterCheck.ValidateNotNull(value, "InputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.DigitalEdgeStartTriggerInputTerminal, ChannelString, value.ToString());
                }
            }
        }

        /// <summary>
        /// Configures the Start trigger to assert when the NI-DCPower session receives a trigger pulse on the specified edge of the specified input terminal.
        /// </summary>
        /// <param name="inputTerminal">The input terminal for the digital edge.</param>
        /// <param name="edge">The edge to occur on the specified input terminal in order to assert the trigger.</param>
        public void Configure(DCPowerDigitalEdgeStartTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, "inputTerminal");
                // Sets terminal and edge together through one driver call; the null check keeps
                // the explicit string conversion from receiving null.
                Session.Impl.ConfigureDigitalEdgeStartTrigger(ChannelString, (string)inputTerminal, (Int32)edge);
            }
        }
    }
}
