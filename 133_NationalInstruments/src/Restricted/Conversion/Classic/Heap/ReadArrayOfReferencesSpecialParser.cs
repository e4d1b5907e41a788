namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Heap;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using System.ComponentModel.Composition;
    
    /// <summary>
    /// Reads an array of references particular child of PTHead.
    /// </summary>
    [Export("ReadArrayOfReferencesSpecialParser", typeof(ISpecialParser)), PartCreationPolicy(CreationPolicy.Shared)]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/OHExtension.cpp#3", Symbol = "OHExtension::LoadObjectData")]
    internal class ReadArrayOfReferencesSpecialParser : CommonArraySpecialParser<int>
    {
        /// <summary>
        /// Chooses the item parser function.
        /// </summary>
        /// <param name="tagParser">The tagparser</param>
        /// <returns>the parser to be used for one item</returns>
        [ClassicSource("//labview/branches/2013/dev/source/saveload/saveloadbinary.cpp#2", Symbol = "LoadBinary2::LoadReference")]
        protected override HeapParser.ParseFunction<int> GetParseFunction(ITagParser tagParser)
        {
            // Create a lamda
            return () => tagParser.GetAttribute(TagAttributeName.UID);
        }
    }
}
