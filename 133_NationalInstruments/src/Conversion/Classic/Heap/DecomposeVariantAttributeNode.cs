/*
 * Heap object for the classic decompose variant attribute node, holding two scoped-object tags and
 * splitting Controllers by position into inputs and outputs. Its post-traversal step finishes at
 * once without adding anything to the converted VI.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using engModel = NationalInstruments;
using ngtModel = NationalInstruments.NativeTarget.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.DecomposeVariantAttributeNode)]
    public class DecomposeVariantAttributeNode : GrowNode
    {
        [HeapTagName(HeapTagName.Poser)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject Poser { get; set; }

        [HeapTagName(HeapTagName.VariantDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject VariantDCO { get; set; }

        /// <summary>
        /// Takes position 0 of each group of three controllers; with seven controllers it yields
        /// positions 0, 3 and 6.
        /// </summary>
        public IEnumerable<DataController> InputControllers
        {
            get { return Controllers.Where((controller, index) => (index % 3) == 0); }
        }

        public IEnumerable<DataController> OutputControllers
        {
            // Keeps every position that is not a multiple of 3, so 1, 2, 4, 5, ...
            // are returned; these are the positions not in InputControllers.
            get { return Controllers.Where((controller, index) => (index % 3) != 0); }
        }

        /// <summary>
        /// Overrides the base step with an already-completed task, so no node or terminal mapping
        /// is created for this object here.
        /// </summary>
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            return AsyncHelpers.CompletedTask;
        }
    }
}
