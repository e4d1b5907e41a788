/*
 * Converts classic arithmetic primitives whose output is overridden to always use an integer type.
 * Such a primitive is rebuilt as a current-generation node whose output is set to a fixed-point
 * type derived from the integer override. That output is wired into a second node, whose primitive
 * is chosen by the same derivation. Old inputs map to the first node and the old output to the
 * second. ShouldTransformOfT limits this to the listed primitive ids, rejects primitives with
 * fixed-point overflow status on any terminal and requires IsOverriddenAsInteger. The conversion
 * returns early, adding nothing, when no fixed-point type can be derived or the new output is not
 * configurable.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    //Internal class - See 'InternalExports.cs'
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IBasicObjectConversionTransformer))]
    internal class FixedPointOutputOverriddenToIntegerTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Only these arithmetic primitives qualify; any other id makes ShouldTransformOfT return
        /// false.
        /// </summary>
        private static readonly IEnumerable<PrimitiveId> SupportedPrimitiveIds = new[]
        {
            PrimitiveId.Add,
            PrimitiveId.Subtract,
            PrimitiveId.Multiply,
            PrimitiveId.Decrement,
            PrimitiveId.Increment,
            PrimitiveId.Negate,
            PrimitiveId.Square
        };

        internal static OverridableParm GetTerminalOverriddenParameter(Primitive oldPrimitive)
        {
            var terminal = oldPrimitive.OutputTerminals.FirstOrDefault();
            // Returns null when the primitive has no output or the first output's controller is
            // not an OverridableParm.
            return (terminal == null) ? null : (terminal.Controller as OverridableParm);
        }

        internal static bool IsOverriddenAsInteger(OverridableParm parameter)
        {
            // A null parameter gives false; otherwise the override type and the parameter type
            // must both be integers and the policy must be AlwaysUseSpecified.
            return parameter != null &&
                    parameter.OverrideType.IsIntegerType() &&
                    parameter.Type.IsIntegerType() &&
                    parameter.OverridePolicy == OverridePolicy.AlwaysUseSpecified;
        }

        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Checked before the override: a primitive with fixed-point overflow status on any
            // terminal is not handled here.
            if (obj.Terminals.Any(FixedPointOverflowBitUtilities.ContainsFixedPointOverflowStatus) ||
                !SupportedPrimitiveIds.Contains(obj.PrimitiveId))
            {
                return false;
            }

            var overridableParm = GetTerminalOverriddenParameter(obj);

            return IsOverriddenAsInteger(overridableParm);
        }

        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var overridableParm = GetTerminalOverriddenParameter(obj);
            ConvertAndInsertCoercionToInteger(obj, overridableParm, context);
            return AsyncHelpers.CompletedTask;
        }

        private static void ConvertAndInsertCoercionToInteger(Primitive obj, OverridableParm parameter, BasicObjectConversionContext context)
        {
            // Both guards skip all work for a primitive without an output or an integer override,
            // even when this is called directly.
            if (obj.OutputTerminals.FirstOrDefault() != null && parameter != null)
            {
                PrimitiveId coerceToFixedPointPrimitive;
                // Yields the fixed-point type for the integer override and, through the out
                // parameter, the primitive id of the node placed after the new node.
                var fixedPointType = parameter.OverrideType.CreateFixedPointTypeFromInteger(out coerceToFixedPointPrimitive);

                // Unset means no fixed-point type could be derived; the method returns before any
                // node is created.
                if (fixedPointType == ValriTor.Unset)
                {
                    return;
                }
                var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

                // The node is created but not yet added; if its first output is not a
                // ConfigurableTerminal, nothing is added and no mappings are made.
                var configurableTerminal = node.OutputTerminals.FirstOrDefault() as ConfigurableTerminal;
                if (configurableTerminal == null)
                {
                    return;
                }
                context.VirtualInstrument.AddNode(node, obj.Bounds, null);

                // The old primitive's overridable settings are carried across first. Then the
                // output is given the derived fixed-point type, and the old overflow and
                // quantization policies are translated for that type.
                OverridableParameterConverter.Convert(obj, node, context.Host, context.ErrorLog);

                configurableTerminal.DesiredType = fixedPointType;

                OverridableParameterConverter.ConvertWordLengthReductionMode(
                    parameter.OverflowPolicy,
                    parameter.QuantizationPolicy,
                    fixedPointType,
                    configurableTerminal,
                    context.ErrorLog);

                // Both added nodes use the old primitive's bounds.
                var coerceToFixedPointNode = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, coerceToFixedPointPrimitive);
                context.VirtualInstrument.AddNode(coerceToFixedPointNode, obj.Bounds, null);

                // The new node's first output feeds the second node's first input.
                context.VirtualInstrument.WireTerminals(
                    node.OutputTerminals.FirstOrDefault(),
                    new List<WireableTerminal> {(WireableTerminal)coerceToFixedPointNode.InputTerminals.FirstOrDefault()});

                // Inputs map by index, old input i to new input i, so the new node must expose at
                // least as many inputs as the old primitive.
                for (uint i = 0; i < obj.InputTerminals.Count(); ++i)
                {
                    context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ToArray()[i], node.InputTerminals.ToArray()[i]);
                }

                // The old output maps to the second node's output, so downstream wires attach
                // after the added node and not to the arithmetic node itself.
                context.TerminalMapping.CreateTerminalMapping(
                obj.OutputTerminals.FirstOrDefault(),
                coerceToFixedPointNode.OutputTerminals.FirstOrDefault());
            }
        }
    }
}
