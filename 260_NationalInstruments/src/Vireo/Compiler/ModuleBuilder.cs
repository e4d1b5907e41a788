/*
 * Pairs a VIBuilder with an initially empty list of global DataBuilders and takes that VI's
 * AllocatorDictionary as the top-level one.
 */
using System.Collections.Generic;

namespace NationalInstruments.Vireo.Compiler
{
    internal class ModuleBuilder
    {
        public VIBuilder VIBuilder { get; }
        public List<DataBuilder> Globals { get; }

        internal AllocatorDictionary TopLevelAllocatorDictionary { get; }

        internal ModuleBuilder(VIBuilder viBuilder)
        {
            Globals = new List<DataBuilder>();
            VIBuilder = viBuilder;
            TopLevelAllocatorDictionary = viBuilder.AllocatorDictionary;
        }
    }
}
