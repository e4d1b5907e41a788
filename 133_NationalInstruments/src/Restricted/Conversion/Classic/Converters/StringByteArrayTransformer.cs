/*
 * Converts byte-array-to-string and string-to-byte-array primitives into their current-generation
 * nodes. It also supplies an encoding constant and logs a message that the behavior changed.
 * ShouldTransformOfT accepts only these two primitive ids. TransformOfTAsync creates and adds the
 * new node, maps the old first input and first output to the new terminals by identifier, and then
 * wires or docks a StringEncodingType constant to the "encoding" terminal. The two branches differ
 * only in which identifiers are mapped and which message is logged.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// IBasicObjectConversionTransformer that converts ByteArray2String to String2ByteArray and vice versa
    /// adding a specified encoding.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class StringByteArrayTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Determines whether a node should be converted by this converter type
        /// </summary>
        /// <param name="obj">Object to transform.</param>
        /// <returns>True if the object should be transformed, otherwise returns false.</returns>
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Only these two ids are accepted, and each is handled by one branch below.
            return obj.PrimitiveId == PrimitiveId.ByteArrayToString ||
                   obj.PrimitiveId == PrimitiveId.StringToByteArray;
        }

        /// <summary>
        /// Converts old ByteArray2String to String2ByteArray.
        /// </summary>
        /// <param name="obj">Object being converted.</param>
        /// <param name="context">Context associated with the conversion.</param>
        /// <returns>A task that completes when the node has been converted.</returns>
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The new node is created from the same primitive id. It keeps the old bounds and
            // label when it is added.
            var newNode = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

            context.VirtualInstrument.AddNode(newNode, obj.Bounds, obj.Label);

            // For byte array to string, the old input is mapped to the "unsigned byte array"
            // terminal and the old output to the "string" terminal.
            if (obj.PrimitiveId == PrimitiveId.ByteArrayToString)
            {
                context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(0),
                    newNode.InputTerminals.FirstOrDefault(t => t.TerminalIdentifier == "unsigned byte array"));

                context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(0),
                    newNode.OutputTerminals.FirstOrDefault(t => t.TerminalIdentifier == "string"));

                // The "encoding" terminal is searched among all terminals, not only the inputs. A
                // constant of the encoding type with a fixed value is created at the old bounds
                // and wired or docked to it.
                var terminalToModify = newNode.Terminals.FirstOrDefault(t => t.TerminalIdentifier == "encoding");
                await ClassicConversionHelpers
                    .CreateAndWireOrDockConstantToTerminalAsync(context, StandardLibraryExports.StringEncodingType, obj.Bounds, terminalToModify, true, (ushort)2);

                // A message is logged on every conversion of this primitive, whatever its wiring.
                context.ErrorLog.LogMessage(ConversionMessageFactory.ByteArrayToStringChanged());
            }
            // This branch mirrors the one above with the identifiers swapped. The input maps to
            // "string" and the output to "unsigned byte array".
            if (obj.PrimitiveId == PrimitiveId.StringToByteArray)
            {
                context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(0),
                    newNode.InputTerminals.FirstOrDefault(t => t.TerminalIdentifier == "string"));

                context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(0),
                    newNode.OutputTerminals.FirstOrDefault(t => t.TerminalIdentifier == "unsigned byte array"));

                var terminalToModify = newNode.Terminals.FirstOrDefault(t => t.TerminalIdentifier == "encoding");
                await ClassicConversionHelpers
                    .CreateAndWireOrDockConstantToTerminalAsync(context, StandardLibraryExports.StringEncodingType, obj.Bounds, terminalToModify, true, (ushort)2);

                context.ErrorLog.LogMessage(ConversionMessageFactory.StringToByteArrayChanged());
            }
        }
    }
}
