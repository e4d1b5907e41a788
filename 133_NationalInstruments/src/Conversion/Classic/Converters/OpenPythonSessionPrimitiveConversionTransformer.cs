/*
 * Turns a classic primitive whose id is OpenPythonSession into a new OpenPythonSession node on the
 * converted virtual instrument, keeping its bounds and label. ShouldTransformOfT picks out that
 * primitive, and TransformOfTAsync builds the node and maps the old terminals onto the new ones.
 * The export metadata ties the transformer to a feature toggle.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.NativeTarget.VI.SourceModel;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts OpenPythonSession primitive.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RequiredFeatureToggle", "NI.NativeTarget.VI.FeatureToggles.PythonInteropNodes")]
    internal class OpenPythonSessionPrimitiveConversionTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <inheritdoc cref="SingleTypeConversionTransformer"/>
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // Any other primitive id gives false, so this transformer leaves that primitive alone.
            return obj.PrimitiveId == PrimitiveId.OpenPythonSession;
        }

        /// <inheritdoc cref="SingleTypeConversionTransformer"/>
        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            OpenPythonSession openPythonSessionNode = context.VirtualInstrument.CreateNode<OpenPythonSession>();
            context.VirtualInstrument.AddNode(openPythonSessionNode, obj.Bounds, obj.Label);
            // Terminals are matched by position: 0 is the Python version input, 2 is error in, 3
            // is session out and 4 is error out. Index 1 is not mapped.
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals[0], openPythonSessionNode.PythonVersionInTerminal);
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals[2], openPythonSessionNode.ErrorInTerminal);
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals[3], openPythonSessionNode.SessionOutTerminal);
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals[4], openPythonSessionNode.ErrorOutTerminal);
            // All work is done synchronously, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
