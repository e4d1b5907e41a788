/*
 * Reads a tag sequence into an int array, taking one GetInt32 value each time the shared tag loop
 * reports a tag before the closing end tag.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    [Export("MultipleInt32SpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MultipleInt32SpecialParser : CommonSpecialParser
    {
        [ClassicSource("//labview/branches/Orion/dev/source/panel/loaddata.cpp#72", Symbol = "ReadItemOfTypeCore")]
        public override object Parse(object data, NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ITagParser tagParser)
        {
            // The list is local to each call, so the single shared instance keeps no state between
            // parses. If the first tag read is the closing end tag, the result is an empty array.
            List<int> result = new List<int>();
            ParseAllTagsUntilEndRecursive(tagParser,
                                     () =>
                                     {
                                         result.Add(tagParser.GetInt32());
                                     });

            return result.ToArray();
        }
    }
}
