/*
 * Holds the classic heap data of a node that owns nested diagrams, and keeps per-object conversion
 * state in the conversion context so the converted structure can be found later. A subclass or the
 * placeholder path must record the converted structure before the children are traversed. Before
 * each child diagram is walked, the nested diagram at the same position in the converted structure
 * is pushed onto the virtual instrument's diagram stack. After the child is walked, that diagram
 * is popped, so each nested diagram's contents land in the matching converted diagram.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using Element = NationalInstruments.SourceModel.Element;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.Structure)]
    public abstract class Structure : Node, IStructure
    {
        protected Structure()
        {
        }

        #region Basic Object Properties
        /// <summary>
        /// Stored in the IndicatorOnly bit of the object's flags, so reading or writing it is the
        /// same as reading or writing that flag.
        /// </summary>
        public bool ConstantFoldStructure
        {
            get
            {
                return GetFlag(BasicObjectFlag.IndicatorOnly);
            }
            set
            {
                SetFlag(BasicObjectFlag.IndicatorOnly, value);
            }
        }
        #endregion // Basic Object Properties

        #region Heap Tag Properties

        [HeapTagName(HeapTagName.ContainerBounds)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Rectangle)]
        public Rectangle ContainerBounds { get; set; }

        [HeapTagName(HeapTagName.Tunnels)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<ITunnel> Tunnels { get; } = new List<ITunnel>();

        [HeapTagName(HeapTagName.Diagrams)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<Diagram> Diagrams { get; } = new List<Diagram>();

        [HeapTagName(HeapTagName.DiagramIndex)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int DiagramIndex { get; set; }

        [HeapTagName(HeapTagName.SharedCloneAllocationFlags)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int8)]
        public sbyte SharedCloneAllocationFlags { get; set; }

        #endregion // Heap Tag Properties

        #region Helper Properties

        public int DiagramCount => Diagrams.Count;

        [HeapTagName(HeapTagName.StructureColor)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.DColor)]
        public Color StructureColor { get; set; }

        #endregion // Helper Properties

        #region Helpers

        /// <summary>
        /// Looks up the state stored for this object in the context and creates and stores one the
        /// first time it is missing. Later calls with the same context then share one state object.
        /// A state of a different type also counts as missing and is replaced.
        /// </summary>
        internal StructureConversionState GetOrCreateConversionState(BasicObjectConversionContext context)
        {
            var structureConversionState = context.GetBasicObjectConversionState(this) as StructureConversionState;
            if (structureConversionState == null)
            {
                structureConversionState = CreateConversionState();
                context.SetBasicObjectConversionState(this, structureConversionState);
            }
            return structureConversionState;
        }

        /// <summary>
        /// Subclasses override this to store a richer state type; GetOrCreateConversionState only
        /// calls it when the context has no StructureConversionState for this object yet.
        /// </summary>
        internal virtual StructureConversionState CreateConversionState()
        {
            return new StructureConversionState();
        }

        /// <summary>
        /// Creates an empty state as a side effect when none exists, so it returns null until
        /// SetConvertedStructure has run for this context.
        /// </summary>
        public SourceModel.Structure GetConvertedStructure(BasicObjectConversionContext context) => GetOrCreateConversionState(context)?.ConvertedStructure;

        public void SetConvertedStructure(BasicObjectConversionContext context, SourceModel.Structure convertedStructure) => GetOrCreateConversionState(context).ConvertedStructure = convertedStructure;

        #endregion // Helpers

        #region Conversion Method Overrides

        /// <summary>
        /// The child's position in Diagrams selects the nested diagram of the converted structure.
        /// For example, the second diagram (index 1) makes the second nested diagram current. The
        /// verifier call requires the converted structure to be set before any child is traversed.
        /// </summary>
        internal override void PreChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
            var convertedStructure = GetConvertedStructure(context);
            Verifier.VerifyValueIsNotNull(convertedStructure, nameof(convertedStructure));

            context.VirtualInstrument.PushDiagram(convertedStructure.NestedDiagrams.ElementAt(ListHelper.IndexOf(Diagrams, child)));
        }

        /// <summary>
        /// Undoes the push from PreChildTraversed, so the diagram stack returns to the enclosing
        /// diagram after each child.
        /// </summary>
        internal override void PostChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
            context.VirtualInstrument.PopDiagram();
        }

        internal override IEnumerable<BasicObject> Children => Diagrams;

        /// <summary>
        /// Nothing is left to do here once the child diagrams are walked; subclasses override this
        /// for their own work.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Waits synchronously for the asynchronous placeholder creation. It then stores the
        /// placeholder as the converted structure, so child traversal pushes the placeholder's
        /// nested diagrams.
        /// </summary>
        public override SourceModel.Node ReplaceWithPlaceholderNode(BasicObjectConversionContext context, string originalName, Reporting.ConversionMessage replacementMessage)
        {
            var placeholderStructure = ClassicConversionHelpers.AddDummyPlaceholderStructureAsync(context, this, originalName, replacementMessage).GetAwaiter().GetResult();
            SetConvertedStructure(context, placeholderStructure);
            return placeholderStructure;
        }
        #endregion
    }
}
