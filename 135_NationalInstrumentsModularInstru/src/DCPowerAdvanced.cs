/*
 * Exposes session-wide power and interlock status as properties. Each getter and setter takes the
 * lock from Session.Utility.Lock() before touching Session.Properties, and the using block
 * releases it even if the call throws. Enum values travel as integers: the getters cast the result
 * of GetEnum to the public enum type, and the setter casts back with (int)value. Only PowerSource
 * can be written; the other three properties are read-only.
 */
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public sealed class DCPowerAdvanced : DCPowerSubObject
    {
        internal DCPowerAdvanced(ZalvaRen session) : base (session)
        {
        }

        public bool IsInterlockInputOpen
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(DCPowerPropertyId.InterlockInputOpen, string.Empty);
                }
            }
        }
        public DCPowerPowerSource PowerSource
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This reads and writes the property id named Base. No range check happens
                    // here, so an integer with no matching enum member is still cast and returned.
                    return (DCPowerPowerSource)Session.Properties.GetEnum(DCPowerPropertyId.Base, string.Empty);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(DCPowerPropertyId.Base, (int)value);
                }
            }
        }
        public DCPowerPowerSourceInUse PowerSourceInUse
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (DCPowerPowerSourceInUse)Session.Properties.GetEnum(DCPowerPropertyId.PowerSourceInUse, string.Empty);
                }
            }
        }
        public bool AuxiliaryPowerSourceAvailable
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(DCPowerPropertyId.AuxiliaryPowerSourceAvailable, string.Empty);
                }
            }
        }
    } 
}
