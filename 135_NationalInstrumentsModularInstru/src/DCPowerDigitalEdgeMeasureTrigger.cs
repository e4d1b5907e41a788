/*
 * Configures a session's digital edge measure trigger, either one setting at a time through Edge
 * and InputTerminal or both at once through Configure. Every access takes the session lock first.
 * Edge travels as an integer through GetInt32 and SetInt32. The terminal travels as a string: the
 * getter wraps the stored text with FromString, and the setter stores value.ToString().
 */
using System.Text;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerDigitalEdgeMeasureTrigger : DCPowerSubObject
    {
        internal DCPowerDigitalEdgeMeasureTrigger(ZalvaRen session) : base (session)
        {
        }

        public DCPowerTriggerEdge Edge
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerTriggerEdge)Session.Properties.GetInt32(DCPowerPropertyId.DigitalEdgeMeasureTriggerEdge, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(DCPowerPropertyId.DigitalEdgeMeasureTriggerEdge, (int)value);
                }
            }
        }

        public DCPowerDigitalEdgeMeasureTriggerInputTerminal InputTerminal
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Each read builds a new instance, so compare results with == or Equals rather
                    // than by reference. A stored "pxi_trig0" still equals PxiTriggerLine0.
                    return DCPowerDigitalEdgeMeasureTriggerInputTerminal.FromString(Session.Properties.GetString(DCPowerPropertyId.DigitalEdgeMeasureTriggerInputTerminal, string.Empty));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The null check runs before ToString, so a null value never reaches the
                    // write.
                    DCPowerParameterCheck.ValidateNotNull(value, "InputTerminal");
                    Session.Properties.SetString(DCPowerPropertyId.DigitalEdgeMeasureTriggerInputTerminal, value.ToString());
                }
            }
        }

        public void Configure(DCPowerDigitalEdgeMeasureTriggerInputTerminal inputTerminal, DCPowerTriggerEdge edge)
        {
            using (Session.Utility.Lock())
            {
                DCPowerParameterCheck.ValidateNotNull(inputTerminal, "inputTerminal");
                // Edge goes as its integer value and the terminal object goes as is, so both
                // settings reach Session.Impl in one call instead of two property writes.
                Session.Impl.ConfigureDigitalEdgeMeasureTrigger(inputTerminal, (int)edge);
            }
        }
    } 
}
