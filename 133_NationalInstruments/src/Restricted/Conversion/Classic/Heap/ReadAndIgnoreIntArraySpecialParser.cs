/*
 * Reads an array of Int32 values through the inherited CommonArraySpecialParser handling,
 * supplying only the per-element reader.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// ReadAndIgnoreIntArraySpecialParser
    /// </summary>
    [Export("ReadAndIgnoreIntArraySpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class ReadAndIgnoreIntArraySpecialParser : CommonArraySpecialParser<int>
    {
        /// <summary>
        /// Get Parse Function.
        /// </summary>
        /// <param name="tagParser">ITagParser.</param>
        /// <returns>Parse Function.</returns>
        protected override HeapParser.ParseFunction<int> GetParseFunction(ITagParser tagParser)
        {
            // Returning the method group binds GetInt32 to this tagParser instance, so every
            // element is read from the same parser.
            return tagParser.GetInt32;
        }
    }
}
