/*
 * Formats a region as multi-line text in the current culture: execution time, initiation interval,
 * then one line per actor.
 */
using System;
using System.IO;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal static class HomogeneousClumpingExtensions
    {
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public static String ToString<TActor, TChannel>(this Region<TActor, TChannel> region)
        {
            StringWriter str = new StringWriter(System.Globalization.CultureInfo.CurrentCulture);
            str.WriteLine("Region: Execution Time: {0}", region.ExecutionTime);
            str.WriteLine("Region: Initiation Interval: {0}", region.InitiationInterval);
            str.WriteLine("Region: Actors:");
            // Each actor's line is its own ToString text indented by two spaces.
            region.Actors.ForEach(a => str.WriteLine("  {0}", a.ToString()));
            return str.ToString();
        }
    }
}
