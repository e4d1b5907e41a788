using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using ClassicPrimitiveId = NationalInstruments.Conversion.Classic.Heap.PrimitiveId;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Primitive send to Integer transformer
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ToIntegerPrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Determines if the node is convertible.
        /// </summary>
        /// <param name="obj">The object being transformed</param>
        /// <returns>When <see langword="true"/>, <see cref="TransformOfTAsync"/> will be called.</returns>
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Only the unsigned 64-bit, signed 64-bit and unsigned 32-bit conversions are taken,
            // and a primitive with any terminal carrying fixed-point overflow status is left to
            // another transformer.
            return (obj.PrimitiveId == ClassicPrimitiveId.ToUnsigned64BitInteger || obj.PrimitiveId == ClassicPrimitiveId.ToSigned64BitInteger || obj.PrimitiveId == ClassicPrimitiveId.ToUnsigned32BitInteger) &&
                !obj.Terminals.Any(t => t.ContainsFixedPointOverflowStatus());
        }

        /// <summary>
        /// Transforms the provided object.
        /// </summary>
        /// <param name="obj">The object being transformed.</param>
        /// <param name="context">Contains information used during conversion including the current VI being changed.</param>
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            Node node = context.CreateNodeFromCurrentGenPrimitive(obj.PrimitiveId);
            context.VirtualInstrument.AddNode(node, obj.Bounds);
            WireableTerminal terminalToWire = (WireableTerminal)node.InputTerminals.First();

            // A timestamp input cannot feed the new conversion node directly, so a To Double node
            // is placed in front and the classic input is mapped to that node's input instead.
            if (obj.InputTerminals.ElementAt(0).Controller.Type is TimestampType)
            {
                // Classic NISIGCON_TO_DBL gives a Timestamp input, but we need to covert the timestamp first to a double before calling NISIGCON_TO_U64.
                var toDoubleNode = ToDoublePrecisionFloat.Create(ElementCreateInfo.ForNew);
                // The helper node sits one unit right of the original bounds, so it does not land
                // exactly on top of the new node.
                toDoubleNode.Left = obj.Bounds.X + 1;
                toDoubleNode.Top = obj.Bounds.Y;
                context.VirtualInstrument.CurrentDiagram.AddNode(toDoubleNode);
                WiringHelpers.WireBetween((IWiringStart)toDoubleNode.OutputTerminals.First(), ((IWiringEnd)node.InputTerminals.First()).ToEnumerable());
                terminalToWire = (WireableTerminal)toDoubleNode.InputTerminals.First();
            }

            // Both mappings must target the terminals that end up wired: the classic input goes to
            // the To Double input when one was inserted, otherwise to the conversion node's first
            // input.
            context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.First(), terminalToWire);
            context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.First(), node.OutputTerminals.First());

            return AsyncHelpers.CompletedTask;
        }
    }
}
