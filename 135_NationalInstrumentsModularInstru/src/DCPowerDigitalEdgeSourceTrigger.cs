/*
 * Configures a session's digital edge source trigger through the Edge and InputTerminal
 * properties, or through Configure, which sets both in one call. Every access first takes the
 * session lock, and the using block releases it even if the call throws. Edge is stored as an
 * integer with GetInt32 and SetInt32. The terminal is stored as a string: it is read back through
 * FromString and written as value.ToString().
 */
using System.Text;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerDigitalEdgeSourceTrigger : DCPowerSubObject
    {
        internal DCPowerDigitalEdgeSourceTrigger(ZalvaRen session) : base (session)
        {
        }

        public DCPowerTriggerEdge Edge
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerTriggerEdge)Session.Properties.GetInt32(DCPowerPropertyId.DigitalEdgeSourceTriggerEdge, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.DigitalEdgeSourceTriggerEdge, (int)value);
                }
            }
        }

        public DCPowerDigitalEdgeSourceTriggerInputTerminal InputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Each read wraps the stored string in a new instance, so use == or Equals to
                    // compare it with PxiTriggerLine0 and the other predefined values.
                    return DCPowerDigitalEdgeSourceTriggerInputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.DigitalEdgeSourceTriggerInputTerminal, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Validation runs before ToString, so a null value fails here instead of
                    // reaching the property write.
                    DCPowerParameterCheck.ValidateNotNull(value, "InputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.DigitalEdgeSourceTriggerInputTerminal, value.ToString());
                }
            }
        }

        public void Configure(DCPowerDigitalEdgeSourceTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, "inputTerminal");
                // The terminal object and the integer form of edge go to Session.Impl together,
                // replacing two separate property writes with one locked call.
                Session.Impl.ConfigureDigitalEdgeSourceTrigger(inputTerminal, (int)edge);
            }
        }
    } 
}
