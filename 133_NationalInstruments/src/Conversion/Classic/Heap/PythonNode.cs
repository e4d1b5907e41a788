/*
 * Converts a classic Python node heap object into a CallPythonFunction node in the converted VI.
 * DoPostTraversalAsync first checks feature toggles, either reporting the node as not implemented
 * or replacing it with a placeholder when NumPy marshalling is used but not enabled. Otherwise it
 * sizes the new node to one growable chunk per controller after the first and maps the eight fixed
 * terminals by position. It then maps each chunk's input and output pair and copies NumPy flags,
 * and only then adds the node with the classic bounds and label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using engModel = NationalInstruments;
using NationalInstruments.Conversion.Classic.Converters;
using ngtModel = NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.PythonNode)]
    public class PythonNode : HGrowNode
    {
        // NodeTerminals which are not chunked into growable terminals:
        // Session In (index 0), Session Out (index 1), Module Path In (2), 
        // Function Name In (4), Error In (6), Error Out (7), 
        // Return Type In (8), Return Value Out (9)
        private const int FixedTerminalCount = 8;
        // Growable terminals always appear in pairs
        private const int NumberOfTerminalsPerChunk = 2;

        // First chunk is not grown

        private IEnumerable<DataController> ChunksConvertedToGrowableTerminals
        {
            // Every controller except the first; with four controllers this yields three chunks.
            get { return Controllers.Skip(1); }
        }

        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // With Python interop disabled nothing is converted; the node is only reported.
            if (!NativeTargetVIFeatureToggles.IsPythonInteropNodesEnabled)
            {
                NotImplemented(context);
                return AsyncHelpers.CompletedTask;
            }

            // Every terminal, fixed or growable, is checked, so one NumPy-marked argument is
            // enough to turn the whole node into a placeholder.
            if (IsAnyNodeTerminalUsingNumPyMarshalling && !NativeTargetVIFeatureToggles.IsMarshalAsNumPyArrayEnabled)
            {
                ReplaceWithPlaceholder(
                    context, 
                    GetType().Name, 
                    ConversionMessageFactory.PythonNodeNumPyMarshallingNotSupported());
                return AsyncHelpers.CompletedTask;
            }

            int cgNumberOfInputsTerminals = ChunksConvertedToGrowableTerminals.Count();

            var pythonNode = context.VirtualInstrument.CreateNode<ngtModel.CallPythonFunction>();
            // The chunk count is set before mapping because MapGrowableTerminals looks up
            // NodeTerminals by position past the fixed ones.
            pythonNode.SetVerticalChunkCount(
                            virtualChunkCount: cgNumberOfInputsTerminals,
                            direction: GrowNodeResizeDirection.Toward0);

            MapFixedTerminals(context, pythonNode);
            MapGrowableTerminals(context, pythonNode);

            // The node is added only after all its terminals are mapped.
            context.VirtualInstrument.AddNode(pythonNode, Bounds, Label);

            return AsyncHelpers.CompletedTask;
        }

        private bool IsAnyNodeTerminalUsingNumPyMarshalling
        {
            get
            {
                return Terminals.Any(IsTerminalSetToMarshalAsNumPy);
            }
        }
        private void MapFixedTerminals(BasicObjectConversionContext context, CallPythonFunction nextGenNode)
        {
            // Each classic terminal index is paired by hand with a named terminal, and classic
            // indices 3 and 5 get no mapping here, so reordering either side breaks the wiring.
            context.TerminalMapping.CreateTerminalMapping(this.Terminals[0], nextGenNode.SessionInTerminal);
            context.TerminalMapping.CreateTerminalMapping(this.Terminals[1], nextGenNode.SessionOutTerminal);
            context.TerminalMapping.CreateTerminalMapping(this.Terminals[2], nextGenNode.ModulePathInTerminal);
            context.TerminalMapping.CreateTerminalMapping(this.Terminals[4], nextGenNode.FunctionNameInTerminal);
            context.TerminalMapping.CreateTerminalMapping(this.Terminals[6], nextGenNode.ErrorInTerminal);
            context.TerminalMapping.CreateTerminalMapping(this.Terminals[7], nextGenNode.ErrorOutTerminal);
            context.TerminalMapping.CreateTerminalMapping(this.Terminals[8], nextGenNode.ReturnTypeInTerminal);
            context.TerminalMapping.CreateTerminalMapping(this.Terminals[9], nextGenNode.ReturnValueOutTerminal);
        }

        private void MapGrowableTerminals(BasicObjectConversionContext context, CallPythonFunction nextGenNode)
        {
            // New-node terminal positions start at 8 and advance by 2 per chunk, so chunk 0 maps
            // to 8 and 9 and chunk 1 to 10 and 11.
            int cgInputTerminalIndex = FixedTerminalCount;

            foreach (var cgGrowableTerminalPair in ChunksConvertedToGrowableTerminals)
            {
                // a chunk of an HGrow is a pair of cross-connected terminals: one input and one output.

                var cgInputTerminal = cgGrowableTerminalPair.Terminals.First(t => t.Direction == NationalInstruments.SourceModel.Direction.Input);
                var nextGenInputTerminal = nextGenNode.NodeTerminals.ElementAt(cgInputTerminalIndex);

                context.TerminalMapping.CreateTerminalMapping(cgInputTerminal, nextGenInputTerminal);

                // Each chunk must hold at least one input and one output terminal, since First
                // throws otherwise, and only the first of each direction is mapped.
                var cgOutputTerminal = cgGrowableTerminalPair.Terminals.First(t => t.Direction == NationalInstruments.SourceModel.Direction.Output);
                var nextGenOutputTerminal = nextGenNode.NodeTerminals.ElementAt(cgInputTerminalIndex + 1);

                context.TerminalMapping.CreateTerminalMapping(cgOutputTerminal, nextGenOutputTerminal);
                cgInputTerminalIndex += NumberOfTerminalsPerChunk;

                // The classic input terminal alone decides the marshalling setting for both new
                // terminals of the chunk.
                UpdateNumPyMarshalSettingForTerminals(nextGenInputTerminal, nextGenOutputTerminal, cgInputTerminal);
            }
        }

        /// <summary>
        /// Only terminals whose controller is a PythonNodeArgument can be marked; any other
        /// controller, or none, counts as not NumPy.
        /// </summary>
        private bool IsTerminalSetToMarshalAsNumPy(Terminal cgInputTerminal)
        {
            if (cgInputTerminal.Controller is PythonNodeArgument arg)
            {
                return arg.ShouldMarshalToNumPyArray;
            }
            return false;
        }

        private void UpdateNumPyMarshalSettingForTerminals(engModel.SourceModel.NodeTerminal nextGenInputTerminal, engModel.SourceModel.NodeTerminal nextGenOutputTerminal, Terminal cgInputTerminal)
        {
            if (IsTerminalSetToMarshalAsNumPy(cgInputTerminal) && NativeTargetVIFeatureToggles.IsMarshalAsNumPyArrayEnabled)
            {
                var pythonNodeArg = (PythonNodeArgument)(cgInputTerminal.Controller);

                // Both new terminals must be PythonParameterTerminal or these casts throw; when
                // the setting is off nothing is written, so they keep their existing values.
                var nextGenInputChunkTerminal = (PythonParameterTerminal)(nextGenInputTerminal);
                nextGenInputChunkTerminal.ShouldMarshalToNumPyArray = true;

                var nextGenOutputChunkTerminal = (PythonParameterTerminal)(nextGenOutputTerminal);
                nextGenOutputChunkTerminal.ShouldMarshalToNumPyArray = true;
            }
        }
    }
}
