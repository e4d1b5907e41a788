using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Data shared by dynamic instrument uses; it converts nothing itself.
    /// </summary>
    [ClassID(ClassID.DynLink)]
    public class DynamicLink : BasicObject
    {
        /// <summary>
        /// Kept as a no-op because more than one use can point to the same link, and converting per
        /// use would convert it twice.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // This core type is linked to by both the DynamicInstrumentUse and
            // the DynamicPolyInstrumentUse. It is illegal to convert it once
            // for each use.
            return AsyncHelpers.CompletedTask;
        }
    }
}
