/*
 * Recognizes calls to the vi.lib Merge Errors VI and replaces each one with a native MergeErrors
 * node. The node is given four input slots, and the old terminals are mapped to them by terminal
 * name. The node is then added at the call's bounds, keeping its label.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using MergeErrors = NationalInstruments.VI.SourceModel.MergeErrors;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Transform for mapping Merge Errors.vi to the Merge Errors NG node.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MergeErrorsTransformer : StandardVITransform
    {
        /// <inheritdoc/>
        public override bool SupportsPath(LVPath pathToVI)
        {
            // A path matches only if it is a pseudopath and its string form equals this exact
            // vi.lib location.
            return pathToVI.IsPseudopath() &&
                   pathToVI.LVPathToString() == "<vilib>:\\Utility\\error.llb\\Merge Errors.vi";
        }

        /// <inheritdoc/>
        protected override Task TransformOfTAsync(InstrumentUse obj, BasicObjectConversionContext context)
        {
            var newMergeErrors = context.VirtualInstrument.CreateNode<MergeErrors>();
            // Four chunks give the node four inputs, one for each terminal mapped below.
            newMergeErrors.SetVerticalChunkCount(4);

            // The order of these mappings sets the slots: the three single error inputs take slots
            // 0 to 2 and the error array takes slot 3.
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.FirstOrDefault(t => t.TerminalName == "error in 1 (no error)"), newMergeErrors.InputTerminals.ElementAt(0));
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.FirstOrDefault(t => t.TerminalName == "error in 2 (no error)"), newMergeErrors.InputTerminals.ElementAt(1));
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.FirstOrDefault(t => t.TerminalName == "error in 3 (no error)"), newMergeErrors.InputTerminals.ElementAt(2));
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.FirstOrDefault(t => t.TerminalName == "error array in"), newMergeErrors.InputTerminals.ElementAt(3));
            // The call's first output is mapped to the node's first output; First throws if there
            // is no output terminal.
            context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.First(), newMergeErrors.OutputTerminals.First());

            // The node is added after the terminal mappings, taking the call's bounds and label.
            context.VirtualInstrument.AddNode(newMergeErrors, obj.Bounds, obj.Label);

            return AsyncHelpers.CompletedTask;
        }
    }
}
