using System;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// "Special" parser that specifically parses 'Tags's into 'String'(Path) C#' object.
    /// </summary>
    [Export("ArrayStringParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class ArrayStringParser : CommonArraySpecialParser<string>
    {

        /// <summary>
        /// Gets HeapParser.ParseFunction.
        /// </summary>
        /// <param name="tagParser">Object containing tag information to parse.</param>
        /// <returns></returns>
        protected override HeapParser.ParseFunction<string> GetParseFunction(ITagParser tagParser)
        {
            // Each array element is read as a string straight from the tag, with no
            // element-specific parser.
            return new HeapParser.ParseFunction<string>(tagParser.GetString);
        }
    }
}
