/*
 * Replaces calls to one specific library VI, matched by its exact pseudopath, with a space literal
 * constant. SupportsPath chooses the calls to handle. TransformOfTAsync builds the literal through
 * a merge script, maps the call's first output to the literal's output, and adds the literal at
 * the call's bounds.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// IBasicObjectConversionTransformer that replaces calls to 'Space Constant.vi' with a space constant
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SpaceConstantTransformer : StandardVITransform
    {
        /// <inheritdoc />
        public override bool SupportsPath(NationalInstruments.Conversion.Classic.LVPath pathToVI)
        {
            // Both conditions must hold: the path must be a pseudopath, and its string form must
            // equal this exact text. Any other spelling does not match.
            return (pathToVI.IsPseudopath()
                && pathToVI.LVPathToString() == @"<vilib>:\dlg_ctls.llb\Space Constant.vi");
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(InstrumentUse obj, BasicObjectConversionContext context)
        {
            // The literal is produced by running a literal merge script and merging the result
            // into the current diagram.
            var constant = (await context.VirtualInstrument.CreateLiteralMergeScriptAsync(new CreateLiteralContext(LiteralConstantType.Space)))
                .MergeInto<Literal>(context.VirtualInstrument.CurrentDiagram);
            // The merged literal is deleted from the diagram here. It is added again below through
            // AddNode at the original call's bounds.
            constant.Delete();

            // Only the first output is mapped; the literal is a string holding one space.
            context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.First(), constant.OutputTerminal);
            // The node is added after its terminal mapping has been created.
            context.VirtualInstrument.AddNode(constant, obj.Bounds);
        }
    }
}
