using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// This converter handles implicit coercion from Complex Single or Complex Double to a Single, Double or Extended wire.
    /// The dialog for this conversion isn't launched until we get to the wire conversion step, since the coercion logic of
    /// whether or not the conversion is valid is a bit complicated. So we always insert the coercion dot just to remind the
    /// user of what we're supposed to coerce. At wire conversion time, we will insert a transform if the underlying graph will
    /// support it.
    /// </summary>
    [Export(typeof(IWireCoercionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ComplexToFloatingPointWireTransformer : IWireCoercionTransformer
    {
        /// <summary>
        /// This is true if either side holds the type at any depth, for example an array of complex
        /// doubles feeding a cluster that has a double. The stricter check happens at wiring time.
        /// </summary>
        public bool ShouldInsertCoercion(BaseType sourceType, BaseType sinkType, NationalInstruments.DataTypes.ValriTor convertedSourceType, NationalInstruments.DataTypes.ValriTor convertedSinkType)
        {
            return (sourceType.IsOrContainsSpecifiedBaseType<ComplexSingleType>() || sourceType.IsOrContainsSpecifiedBaseType<ComplexDoubleType>() || sourceType.IsOrContainsSpecifiedBaseType<ComplexExtendedType>()) &&
                (sinkType.IsOrContainsSpecifiedBaseType<SingleType>() || sinkType.IsOrContainsSpecifiedBaseType<DoubleType>() || sinkType.IsOrContainsSpecifiedBaseType<ExtendedType>());
        }

        public Task HandleConversionPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<Terminal> sinksToCoerce, SMPoint position)
        {
            return AsyncHelpers.CompletedTask;
        }

        public IEnumerable<IWiringEnd> HandleWiringPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<Terminal> sinksToCoerce, Diagram diagram, SMPoint position)
        {
            List<IWiringEnd> supportedFloatingPointSinks = new List<IWiringEnd>();
            List<IWiringEnd> remainingSinks = new List<IWiringEnd>();

            // The map is looked up once, for all sinks, before they are split into the two lists.
            var sinkMapping = context.TerminalMapping.GetMapSubset(sinksToCoerce);

            // Get only the sinks that are short floats (might include an array or a scalar, might not..) in them
            foreach (Terminal sink in sinksToCoerce)
            {
                // Only the sink's own type is checked, at most one array level deep; a cluster
                // that holds a float goes to the remaining list and logs an error.
                if (IsFloatingPointArrayOrScalarOrWaveform(sink.Controller.Type))
                {
                    supportedFloatingPointSinks.Add((IWiringEnd)sinkMapping[sink]);
                }
                else
                {
                    remainingSinks.Add((IWiringEnd)sinkMapping[sink]);
                    // The message always names complex double to double, whatever the precise
                    // types are.
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ImplicitTypeCoercionNotSupported(ClassicNodeResources.ComplexDouble, ClassicNodeResources.Double));
                }
            }

            // If no sink qualifies, no node is added and the source is wired straight to the
            // sinks, each of which has already logged an error.
            if (supportedFloatingPointSinks.Any())
            {
                // We've got some floats concealed in there, so we'll need to add a ComplexToRealAndImaginary node to the diagram
                WireableTerminal source = CreateComplexToRealAndImaginaryNode(diagram, position, supportedFloatingPointSinks);
                remainingSinks.Add(source);
            }

            // The caller wires the original source to each end in this list, including the new
            // node's input.
            return remainingSinks;
        }

        private WireableTerminal CreateComplexToRealAndImaginaryNode(Diagram diagram, SMPoint sourcePosition, IEnumerable<IWiringEnd> sinks)
        {
            ComplexToRealAndImaginary complexToReal = ComplexToRealAndImaginary.Create(ElementCreateInfo.ForNew);

            WireCoercionTransformerHelpers.AddAndWireCoercingNode(complexToReal, diagram, sourcePosition, (WireableTerminal)complexToReal.OutputTerminals.First(), sinks);
            // The first input is the complex input that the original source is wired to.
            return (WireableTerminal)complexToReal.InputTerminals.First();
        }

        private bool IsFloatingPointArrayOrScalarOrWaveform(BaseType terminalType)
        {
            if (!(terminalType is SingleType) &&
                !(terminalType is DoubleType) &&
                !(terminalType is ExtendedType) &&
                !(terminalType is AnalogWaveformType<SingleType>) &&
                !(terminalType is AnalogWaveformType<DoubleType>) &&
                !(terminalType is AnalogWaveformType<ExtendedType>))
            {
                // An array qualifies when its element is a float scalar or a float waveform;
                // nested arrays do not.
                if (!(terminalType is ArrayType)
                    || !(((ArrayType)terminalType).ElementType is SingleType) &&
                       !(((ArrayType)terminalType).ElementType is DoubleType) &&
                       !(((ArrayType)terminalType).ElementType is ExtendedType)
                    && !(((ArrayType)terminalType).ElementType is AnalogWaveformType<SingleType>) &&
                       !(((ArrayType)terminalType).ElementType is AnalogWaveformType<DoubleType>) &&
                       !(((ArrayType)terminalType).ElementType is AnalogWaveformType<ExtendedType>))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
