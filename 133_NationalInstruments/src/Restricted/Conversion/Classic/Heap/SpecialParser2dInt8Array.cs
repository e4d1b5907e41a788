/*
 * Gives the shared multi-dimensional array parser a reader that takes each element as a signed
 * byte.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Parsers the codepath for special parser 71
    /// </summary>
    [Export("SpecialParser2dInt8Array", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SpecialParser2dInt8Array : CommonMultiDimensionArraySpecialParser<sbyte>
    {
        /// <inheritdoc />
        protected override HeapParser.ParseFunction<sbyte> GetParseFunction(ITagParser tagParser)
        {
            // Each element comes straight from the tag parser's signed-byte read, with no boxing,
            // because the base is typed to sbyte.
            return tagParser.GetSByte;
        }
    }
}
