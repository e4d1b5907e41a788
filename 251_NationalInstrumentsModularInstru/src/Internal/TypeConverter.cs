/*
 * Translates the driver's StandardWaveform and TerminalConfiguration enums to and from their
 * Ivi.Fgen counterparts, using extension methods. Each method maps the members it names one by one
 * and casts any other value across by its number. As a result, the two directions undo each other
 * for those named members.
 */
using System.Linq;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /// <summary>
    /// This class represents the driver's internal type converter.
    /// It contains all the converters from/to driver defined and IVI defined enum values. 
    /// </summary>
    internal static class TypeConverter
    {
        /// <summary>
        /// Maps the six standard shapes by name rather than by number, since the driver's DC is
        /// spelled Dc on the Ivi side.
        /// </summary>
        internal static Ivi.Fgen.StandardWaveform ToIviFgenStandardWaveform(this StandardWaveform value)
        {
            switch (value)
            {
                case StandardWaveform.Sine:
                    return Ivi.Fgen.StandardWaveform.Sine;
                case StandardWaveform.Square:
                    return Ivi.Fgen.StandardWaveform.Square;
                case StandardWaveform.Triangle:
                    return Ivi.Fgen.StandardWaveform.Triangle;
                case StandardWaveform.RampUp:
                    return Ivi.Fgen.StandardWaveform.RampUp;
                case StandardWaveform.RampDown:
                    return Ivi.Fgen.StandardWaveform.RampDown;
                case StandardWaveform.DC:
                    return Ivi.Fgen.StandardWaveform.Dc;

                // Noise (101), User (102) and any other value are cast as plain numbers. For
                // example, Noise becomes an Ivi.Fgen.StandardWaveform holding 101, and C# does not
                // check that this is a named member.
                default:
                    return (Ivi.Fgen.StandardWaveform)value;
            }
        }

        internal static Ivi.Fgen.TerminalConfiguration ToIviFgenTerminalConfiguration(this TerminalConfiguration value)
        {
            switch (value)
            {
                case TerminalConfiguration.SingleEnded:
                    return Ivi.Fgen.TerminalConfiguration.SingleEnded;
                case TerminalConfiguration.Differential:
                    return Ivi.Fgen.TerminalConfiguration.Differential;

                // Any value other than SingleEnded (300) or Differential (301), such as a cast
                // 302, passes through as the same number without any check.
                default:
                    return (Ivi.Fgen.TerminalConfiguration)value;
            }
        }

        /// <summary>
        /// Reverses ToIviFgenStandardWaveform: the six shared shapes map by name, so Dc returns DC.
        /// </summary>
        internal static StandardWaveform ToDrateMexStandardWaveform(this Ivi.Fgen.StandardWaveform value)
        {
            switch (value)
            {
                case Ivi.Fgen.StandardWaveform.Sine:
                    return StandardWaveform.Sine;
                case Ivi.Fgen.StandardWaveform.Square:
                    return StandardWaveform.Square;
                case Ivi.Fgen.StandardWaveform.Triangle:
                    return StandardWaveform.Triangle;
                case Ivi.Fgen.StandardWaveform.RampUp:
                    return StandardWaveform.RampUp;
                case Ivi.Fgen.StandardWaveform.RampDown:
                    return StandardWaveform.RampDown;
                case Ivi.Fgen.StandardWaveform.Dc:
                    return StandardWaveform.DC;

                // Any other Ivi value keeps its number, so Noise sent through the cast above comes
                // back as Noise, unless 101 equals one of the six Ivi members matched above.
                default:
                    return (StandardWaveform)value;
            }
        }

        internal static TerminalConfiguration ToDrateMexTerminalConfiguration(this Ivi.Fgen.TerminalConfiguration value)
        {
            switch (value)
            {
                case Ivi.Fgen.TerminalConfiguration.SingleEnded:
                    return TerminalConfiguration.SingleEnded;
                case Ivi.Fgen.TerminalConfiguration.Differential:
                    return TerminalConfiguration.Differential;

                // An unmatched value comes back as the same number, cast to TerminalConfiguration.
                default:
                    return (TerminalConfiguration)value;
            }
        }
    }
}
