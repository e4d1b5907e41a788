/*
 * Translates the waveform and terminal-configuration enums in both directions between this
 * driver's types and the Ivi.Fgen ones through four extension methods, each a switch that matches
 * members by name. Every switch ends in a default branch that raises a Debug.Assert, which only
 * fires in builds with DEBUG defined, and then casts the raw integer across unchanged. The methods
 * come in inverse pairs, so a member added to one direction needs a matching case in the other for
 * a round trip to return the starting value.
 */
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Linq;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /* The auto-generated driver enums differ from IVI-FGen in case and value.  These methods translate enum types and values
     * between the driver-defined and the IVI-defined enums. Please see the converter methods for adding new enum mappings. */
    internal static class TypeConverter
    {
        /// <summary>
        /// Covers the six shared waveform shapes; the driver's Noise (101) and User (102) have no
        /// case, so they reach the default branch.
        /// </summary>
        internal static Ivi.Fgen.StandardWaveform ToIviFgenStandardWaveform(this NationalInstruments.ModularInstruments.DrateMex.StandardWaveform value)
        {
            switch (value)
            {
                case NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.Sine:
                    return Ivi.Fgen.StandardWaveform.Sine;
                case NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.Square:
                    return Ivi.Fgen.StandardWaveform.Square;
                case NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.Triangle:
                    return Ivi.Fgen.StandardWaveform.Triangle;
                case NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.RampUp:
                    return Ivi.Fgen.StandardWaveform.RampUp;
                case NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.RampDown:
                    return Ivi.Fgen.StandardWaveform.RampDown;
                case NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.DC:
                    return Ivi.Fgen.StandardWaveform.DC;
                // In a release build no assert runs and, for example, Noise leaves as
                // (Ivi.Fgen.StandardWaveform)101, keeping the integer whether or not the IVI enum
                // names it, and the caller gets no exception.
                default:
                    Debug.Assert(false, "Missing named constant conversion from driver to IVI defined enum.");
                    return (Ivi.Fgen.StandardWaveform)value;
            }
        }

        /// <summary>
        /// Both named driver members are covered, so only an unnamed integer cast into the type,
        /// such as (TerminalConfiguration)5, reaches the default branch.
        /// </summary>
        internal static Ivi.Fgen.TerminalConfiguration ToIviFgenTerminalConfiguration(this NationalInstruments.ModularInstruments.DrateMex.TerminalConfiguration value)
        {
            switch (value)
            {
                case NationalInstruments.ModularInstruments.DrateMex.TerminalConfiguration.SingleEnded:
                    return Ivi.Fgen.TerminalConfiguration.SingleEnded;
                case NationalInstruments.ModularInstruments.DrateMex.TerminalConfiguration.Differential:
                    return Ivi.Fgen.TerminalConfiguration.Differential;
                default:
                    Debug.Assert(false, "Missing named constant conversion from driver to IVI defined enum.");
                    return (Ivi.Fgen.TerminalConfiguration)value;
            }
        }

        /// <summary>
        /// Inverse of ToIviFgenStandardWaveform for the six shared shapes, so Sine converted to IVI
        /// and back returns Sine.
        /// </summary>
        internal static NationalInstruments.ModularInstruments.DrateMex.StandardWaveform ToDrateMexStandardWaveform(this Ivi.Fgen.StandardWaveform value)
        {
            switch (value)
            {
                case Ivi.Fgen.StandardWaveform.Sine:
                    return NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.Sine;
                case Ivi.Fgen.StandardWaveform.Square:
                    return NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.Square;
                case Ivi.Fgen.StandardWaveform.Triangle:
                    return NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.Triangle;
                case Ivi.Fgen.StandardWaveform.RampUp:
                    return NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.RampUp;
                case Ivi.Fgen.StandardWaveform.RampDown:
                    return NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.RampDown;
                case Ivi.Fgen.StandardWaveform.DC:
                    return NationalInstruments.ModularInstruments.DrateMex.StandardWaveform.DC;
                // Any IVI member without a case here, or an unnamed value, is cast by its integer
                // and lands on whichever driver member has that number, or on none.
                default:
                    Debug.Assert(false, "Missing named constant conversion from IVI to driver defined enum.");
                    return (NationalInstruments.ModularInstruments.DrateMex.StandardWaveform)value;
            }
        }

        /// <summary>
        /// Inverse of ToIviFgenTerminalConfiguration; anything outside its two cases again keeps
        /// its raw integer through the fallback cast.
        /// </summary>
        internal static NationalInstruments.ModularInstruments.DrateMex.TerminalConfiguration ToDrateMexTerminalConfiguration(this Ivi.Fgen.TerminalConfiguration value)
        {
            switch(value)
            {
                case Ivi.Fgen.TerminalConfiguration.SingleEnded:
                    return NationalInstruments.ModularInstruments.DrateMex.TerminalConfiguration.SingleEnded;
                case Ivi.Fgen.TerminalConfiguration.Differential:
                    return NationalInstruments.ModularInstruments.DrateMex.TerminalConfiguration.Differential;
                default:
                    Debug.Assert(false, "Missing named constant conversion from IVI to driver defined enum.");
                    return (NationalInstruments.ModularInstruments.DrateMex.TerminalConfiguration)value;
            }
        }

    }
}
