/*
 * Configures a session's digital edge pulse trigger, one setting at a time through Edge and
 * InputTerminal or both together through Configure. Every access is wrapped in the session lock.
 * Edge is stored as an integer via GetInt32 and SetInt32. The terminal is stored as text: reads
 * rebuild it with FromString, and writes send value.ToString().
 */
using System.Text;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerDigitalEdgePulseTrigger : DCPowerSubObject
    {
        internal DCPowerDigitalEdgePulseTrigger(ZalvaRen session) : base (session)
        {
        }

        public DCPowerTriggerEdge Edge
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerTriggerEdge)Session.Properties.GetInt32(DCPowerPropertyId.DigitalEdgePulseTriggerEdge, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.DigitalEdgePulseTriggerEdge, (int)value);
                }
            }
        }

        public DCPowerDigitalEdgePulseTriggerInputTerminal InputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // A new wrapper is returned on every read, so test it with == or Equals, not
                    // by reference; "pxi_trig2" read back equals PxiTriggerLine2.
                    return DCPowerDigitalEdgePulseTriggerInputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.DigitalEdgePulseTriggerInputTerminal, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Null is rejected before value.ToString() would run, so nothing is written
                    // for a null terminal.
                    DCPowerParameterCheck.ValidateNotNull(value, "InputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.DigitalEdgePulseTriggerInputTerminal, value.ToString());
                }
            }
        }

        public void Configure(DCPowerDigitalEdgePulseTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, "inputTerminal");
                // The terminal object and the integer form of edge reach Session.Impl together in
                // one call, rather than as two separate property writes.
                Session.Impl.ConfigureDigitalEdgePulseTrigger(inputTerminal, (int)edge);
            }
        }
    } 
}
