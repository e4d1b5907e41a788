/*
 * Holds the CoreEventLog for conversion in a shared MEF part; Log stays null until Initialize
 * supplies it.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    [Export(typeof(ConversionLogManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ConversionLogManager
    {
        public CoreEventLog Log { get; private set; }

        /// <summary>
        /// Replaces any earlier log, since nothing here prevents calling it more than once.
        /// </summary>
        internal void Initialize(CoreEventLog log)
        {
            Log = log;
        }
    }

    public static class ConversionLogHelpers
    {
        internal static void WriteConversionParsingError(this CoreEventLog log, string error)
        {

        }
        internal static void WriteConversionParsingError(this CoreEventLog log, string error, LVPath path)
        {
        }
    }
}
