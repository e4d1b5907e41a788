/*
 * Creates HeapParser instances inside composition. It constructs the parser through
 * HeapParser.CreateInstance and then satisfies the parser's imports, so Classes, SystemTags,
 * LogManager and the other imported properties are set before Parse is called. A single shared
 * factory serves all callers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;

using Binary2Parser = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Binary2Parser;
using HeapObject = NationalInstruments.Conversion.Classic.Heap.BasicObject;
using LabVIEWVersion = NationalInstruments.Conversion.Classic.LabVIEWVersion;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// A wrapper for HeapParser that defines a mockable factory that takes a tagged binary reader as an input argument.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class HeapParserFactory : ComposingFactory
    {
        /// <summary>
        /// The arguments pass through unchanged. The objects map is the one the parser fills and
        /// that Patch later reads.
        /// </summary>
        internal virtual HeapParser CreateInstance(
            Binary2Parser parser,
            Dictionary<Int32, HeapObject> objects,
            VirtualInstrumentBase vi,
            LabVIEWVersion version,
            IHeapObjectMutationController mutationController)
        {
            HeapParser parserInstance = HeapParser.CreateInstance(parser, objects, vi, version, mutationController);
            // Without this step the parser's imported properties stay unset.
            SatisfyImportsOnce(parserInstance);
            return parserInstance;
        }
    }
}
