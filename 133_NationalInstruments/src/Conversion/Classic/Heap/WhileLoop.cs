/*
 * Holds a classic while loop's heap tags. In pre-traversal it builds the matching source-model
 * while loop, links it as this object's converted structure and converts the loop's contents. It
 * then records where the new loop's terminals were in the classic diagram, for auto layout.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// While Loop class
    /// </summary>
    [ClassID(ClassID.WhileLoop)]
    public class WhileLoop : Loop
    {
        /// <summary>
        /// Gets or sets the data space offset.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        /// <summary>
        /// Gets or sets the offset to the type info in the data space.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceTypeIndex { get; set; }

        /// <inheritdoc />
        internal override async Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // The new loop is created, linked and placed with the classic bounds and label before
            // any of its contents are converted.
            var newWhileLoop = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.WhileLoop>();
            SetConvertedStructure(context, newWhileLoop);
            context.VirtualInstrument.AddStructure(newWhileLoop, Bounds, this.Label);

            // Awaited, so the contents are fully converted before the bounds mappings below are
            // recorded.
            await ClassicConversionHelpers.ConvertLoopAsync(context, this, newWhileLoop);
            // Maps the iteration terminal's identifier to the classic Index bounds, and on the
            // next line the condition terminal to the Test bounds. AddOrUpdate replaces any
            // earlier mapping for the same identifier.
            context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(newWhileLoop.LoopIteration.Identifier, this.Index.Bounds);
            context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(newWhileLoop.LoopCondition.Identifier, this.Test.Bounds);
        }

        /// <summary>
        /// Gets the controllers.
        /// </summary>
        [HeapTagName(HeapTagName.Controllers)]
        [TagDataType(TagDataType.List)]
        public List<DataController> Controllers { get; } = new List<DataController>();
    }
}
