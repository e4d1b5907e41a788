/*
 * Extension helpers for digital output datasheets. One returns the physical line names as a
 * materialized list. A private helper creates a digital output datasheet from a product identifier
 * and a line via the shared datasheet factory.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Extensions for digital output datasheets.
    /// </summary>
    public static class DigitalOutputDatasheetExtensions
    {
        internal static IEnumerable<string> GetSupportedPhysicalLines(this IDigitalOutputDatasheet datasheet)
        {
            // The list is built once here, so callers get a fixed copy rather than a lazy sequence
            // over the datasheet.
            return datasheet.PhysicalLines.ToList();
        }

        private static IDigitalOutputDatasheet CreateDigitalOutputDatasheet(uint productIdentifier, string line)
        {
            var identifier = new HardwareIdentifier(productIdentifier, line);
            return DatasheetFactoryManager
                .Instance
                .DatasheetFactory
                .CreateDigitalOutputDatasheet(identifier);
        }
    }
}
