/*
 * Configures a session's digital edge sequence advance trigger. Callers can set Edge and
 * InputTerminal one at a time as properties, or both at once through Configure. Each access holds
 * the session lock for its duration. Edge moves as an integer through GetInt32 and SetInt32. The
 * terminal moves as a string: the getter wraps what is stored with FromString, and the setter
 * stores value.ToString().
 */
using System.Text;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerDigitalEdgeSequenceAdvanceTrigger : DCPowerSubObject
    {
        internal DCPowerDigitalEdgeSequenceAdvanceTrigger(ZalvaRen session) : base (session)
        {
        }

        public DCPowerTriggerEdge Edge
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerTriggerEdge)Session.Properties.GetInt32(DCPowerPropertyId.DigitalEdgeSequenceAdvanceTriggerEdge, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.DigitalEdgeSequenceAdvanceTriggerEdge, (int)value);
                }
            }
        }

        public DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal InputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The getter returns a new instance each time, so compare with == or Equals. A
                    // stored "PXI_TRIG4" compares equal to PxiTriggerLine4 because comparison
                    // ignores case.
                    return DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.DigitalEdgeSequenceAdvanceTriggerInputTerminal, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is validated before ToString is called on it, so a null terminal
                    // is stopped before any write happens.
                    DCPowerParameterCheck.ValidateNotNull(value, "InputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.DigitalEdgeSequenceAdvanceTriggerInputTerminal, value.ToString());
                }
            }
        }

        public void Configure(DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, "inputTerminal");
                // Configure passes the terminal object and the edge's integer value to
                // Session.Impl in one locked call, so both change together instead of through two
                // property writes.
                Session.Impl.ConfigureDigitalEdgeSequenceAdvanceTrigger(inputTerminal, (int)edge);
            }
        }
    }
}
