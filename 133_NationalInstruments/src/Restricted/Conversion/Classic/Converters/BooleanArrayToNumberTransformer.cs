/*
 * Converts the classic boolean-array-to-number primitive. It creates the matching node, applies
 * overridable parameters when the primitive id is supported, converts the output type and picks a
 * sign extension mode from the primitive's flags. The node is added to the diagram even when the
 * type conversion fails. In that case an error is logged, and the output type and mode keep
 * whatever values the new node started with.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer)), PartCreationPolicy(CreationPolicy.Shared)]
    public class BooleanArrayToNumberTransformer : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj) =>
            obj.PrimitiveId == PrimitiveId.BooleanArrayToNumber;

        protected override System.Threading.Tasks.Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var currentGen2 = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

            if (OverridableParameterConverter.SupportedPrimitiveIds.Contains(obj.PrimitiveId))
            {
                OverridableParameterConverter.Convert(obj, currentGen2, context.Host, context.ErrorLog);
            }

            // Only the first output terminal's type is converted; First() throws if the primitive
            // has no output terminals.
            var typeResult = ClassicConversionHelpers.TryConvertType(context, obj.OutputTerminals.First().Controller.Type);

            // Check the output type of the node before making the conversion.
            if (!typeResult.Success)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(typeResult.FirstErrorString,
                                                                                            ClassicNodeResources.BoolArrayToNumberPrimitive));
            }
            else
            {
                currentGen2.OutputTerminals.First().DataType = typeResult.ConvertedType;
                var booleanArrayToNumber = (BooleanArrayToNumber)currentGen2;
                // set the extension mode using the primitive data flag masks
                if (obj.Flags.HasFlag(BasicObjectFlag.ClusterAutoSizeVerticalMask))
                {
                    // ClusterAutoSizeVerticalMask is tested first, so if both masks are set the
                    // mode is FillWithZeros. Only ClearColorChgMask gives FillWithOnes, and
                    // neither mask gives FillWithLastValue.
                    booleanArrayToNumber.SignExtensionMode = (int)BooleanArrayToNumber.OutputTerminalMode.FillWithZeros;
                }
                else if (obj.Flags.HasFlag(BasicObjectFlag.ClearColorChgMask))
                {
                    booleanArrayToNumber.SignExtensionMode = (int)BooleanArrayToNumber.OutputTerminalMode.FillWithOnes;
                }
                else
                {
                    booleanArrayToNumber.SignExtensionMode = (int)BooleanArrayToNumber.OutputTerminalMode.FillWithLastValue;
                }
            }

            // Added after the branch, so a failed type conversion still leaves a node in place of
            // the primitive.
            ClassicConversionHelpers.AddNode(context, obj, currentGen2);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }
}
