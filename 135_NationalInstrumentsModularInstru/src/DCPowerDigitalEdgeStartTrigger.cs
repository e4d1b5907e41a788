/*
 * Exposes a session's digital edge start trigger settings: Edge and InputTerminal read and write
 * session properties, and Configure sets the terminal and the edge in one call through the session
 * implementation. Every member holds the session lock for its whole body, so a read, write or
 * configure is not interleaved with other locked work on the session.
 */
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <include file="DCPowerDocComments.xml" path="doc/class[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTrigger']/*" />
    public sealed class DCPowerDigitalEdgeStartTrigger : DCPowerSubObject
    {
        internal DCPowerDigitalEdgeStartTrigger(ZalvaRen session)
            : base(session)
        {
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTrigger.Edge']/*" />
        public DCPowerTriggerEdge Edge
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The stored integer is cast straight to DCPowerTriggerEdge; the cast does not
                    // check whether the value is a defined member of the enum.
                    return (DCPowerTriggerEdge)Session.Properties.GetInt32(DCPowerPropertyId.DigitalEdgeStartTriggerEdge, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.DigitalEdgeStartTriggerEdge, (int)value);
                }
            }
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTrigger.InputTerminal']/*" />
        public DCPowerDigitalEdgeStartTriggerInputTerminal InputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Each read builds a new terminal object from the stored string, so compare
                    // the result with == rather than by reference.
                    return DCPowerDigitalEdgeStartTriggerInputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.DigitalEdgeStartTriggerInputTerminal, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Null is rejected before anything is written; the property's name is passed
                    // to the check.
                    DCPowerParameterCheck.ValidateNotNull(value, nameof(InputTerminal));
                    Session.Properties.SetString(DCPowerPropertyId.DigitalEdgeStartTriggerInputTerminal, value.ToString());
                }
            }
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDigitalEdgeStartTrigger.Configure']/*" />
        public void Configure(DCPowerDigitalEdgeStartTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, nameof(inputTerminal));
                // The edge is passed as its underlying integer, the same form the Edge property
                // stores and reads back.
                Session.Impl.ConfigureDigitalEdgeStartTrigger(inputTerminal, (int)edge);
            }
        }
    }
}
