using System;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Wrapped NI-DCPower configuration functions.
    /// Should not be used except through the ZalvaRen.Config object.
    /// </summary>    
    public sealed class DCPowerOutputDigitalEdgeSourceTrigger : DCPowerSubObject
    {
        /// <summary>
        /// Holds no state of its own; every member reads or writes the driver property for
        /// ChannelString through the session, so values are never cached here.
        /// </summary>
        internal DCPowerOutputDigitalEdgeSourceTrigger(ZalvaRen session, String channelString)
            : base(session, channelString)
        {
        }

        /// <summary>
        /// Gets or sets the edge of the Source trigger.
        /// </summary>
        public DCPowerTriggerEdge Edge
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The raw Int32 is cast without a range check, so a value the enum does not
                    // define comes back as an undeclared DCPowerTriggerEdge member.
                    return (DCPowerTriggerEdge)Session.Properties.GetInt32(DCPowerPropertyId.DigitalEdgeSourceTriggerEdge, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // Every access takes the session lock, so a get and a set from two threads
                    // reach the driver one at a time.
                    Session.Properties.SetInt32(DCPowerPropertyId.DigitalEdgeSourceTriggerEdge, ChannelString, (Int32)value);                    
                }
            }
        }

        /// <summary>
        /// Specifies the input terminal for the digital edge source trigger.
        /// </summary>
        public DCPowerDigitalEdgeSourceTriggerInputTerminal InputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The terminal is held as a string by the driver and is rebuilt into the typed
                    // terminal object on each read.
                    return DCPowerDigitalEdgeSourceTriggerInputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.DigitalEdgeSourceTriggerInputTerminal, ChannelString));
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // The null check runs before value.ToString(), so null raises the parameter
                    // check's error instead of a NullReferenceException.
                    DCPowerParameterCheck.ValidateNotNull(value, "InputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.DigitalEdgeSourceTriggerInputTerminal, ChannelString, value.ToString());
                }
            }
        }

        /// <summary>
        /// Configures the Source trigger to assert when a digital edge is detected on the specified input terminal.
        /// </summary>
        /// <param name="inputTerminal">The input terminal for the digital edge.</param>
        /// <param name="edge">The edge to occur on the specified input terminal in order to assert the trigger.</param>
        public void Configure(DCPowerDigitalEdgeSourceTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, "inputTerminal");
                // Terminal and edge go to the driver in one call instead of two property writes,
                // and the null check runs first so the explicit string conversion never sees null.
                Session.Impl.ConfigureDigitalEdgeSourceTrigger(ChannelString, (string)inputTerminal, (Int32)edge);
            }
        }
    }
}
