/*
 * Gives X and Y names to the two buffers of an XY buffer collection.
 */
using System.Collections.ObjectModel;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataManagement.SourceModel
{
    internal static class XYBuffersExtension
    {
        public static IBuffer GetXBuffer(this BufferCollection xyBuffers)
        {
            // The collection must be a ReadOnlyCollection of IBuffer at runtime, or the cast
            // throws.
            return ((ReadOnlyCollection<IBuffer>)xyBuffers)[0];
        }

        public static IBuffer GetYBuffer(this BufferCollection xyBuffers)
        {
            // Needs at least two buffers, and the Y buffer is at index 1.
            return ((ReadOnlyCollection<IBuffer>)xyBuffers)[1];
        }
    }
}
