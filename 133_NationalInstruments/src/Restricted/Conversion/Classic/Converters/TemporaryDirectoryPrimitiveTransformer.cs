/*
 * Replaces the classic Temporary Directory primitive with a call to Get System Directory.gvi,
 * whose first input is fed by a docked literal holding 5. ObjectDependencies reports the
 * replacement VI and its enum type for each package that maps the classic sysdir.llb VI.
 * TransformOfTAsync adds the call, creates the literal and wires it to the call, then maps the
 * primitive's output to the call's output.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Class for transforming a temporary directory primitive by replacing the primitive
    /// with a Get System Directory call wired from a literal which has the constant 5.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TemporaryDirectoryPrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// MEF composition fills this through [Import]. ObjectDependencies reads it, so it must be
        /// set before that method runs.
        /// </summary>
        [Import]
        public PackageMappingManager PackageMappingManager { get; set; }

        /// <summary>
        /// Qualified names of the replacement VI and of its enum type. Both are reported as
        /// dependencies, and the VI name is also the target of the method call.
        /// </summary>
        private readonly QualifiedName _replacementVIName = new QualifiedName(new[] { "NI", "G Core", "File IO (General)", "Get System Directory.gvi" });
        private readonly QualifiedName _systemDirectoryEnumName = new QualifiedName(new[] { "NI", "G Core", "File IO (General)", "System Directory Type.gtype" });

        /// <inheritdoc />
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.TemporaryDirectory;
        }

        /// <inheritdoc />
        public override IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            // If no package maps the classic VI, the loop runs zero times and no dependencies are
            // reported. Each package found yields exactly two.
            var packages = PackageMappingManager.FindFilePathMappings(LVPathHelper.CreateLVPath("<vilib>:\\Utility\\sysdir.llb\\Get System Directory.vi"));
            foreach (var package in packages)
            {
                yield return new NextGenFileDependency(package, _replacementVIName);
                yield return new NextGenFileDependency(package, _systemDirectoryEnumName);
            }
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var newMethodCall = await context.AddVIMethodCallToDiagramAsync(obj, _replacementVIName);

            // The literal is created in the data type of the call's first input, so the value 5
            // takes that type.
            var literal = await context.VirtualInstrument.CreateLiteralAsync(newMethodCall.InputTerminals.First().DataType, 5);

            context.VirtualInstrument.CurrentDiagram.AddNode(literal);
            // WireBetween expects a sequence of ends, so the single input terminal is wrapped with
            // ToEnumerable.
            WiringHelpers.WireBetween(literal.OutputTerminal, ((IWiringEnd)newMethodCall.InputTerminals.ElementAt(0)).ToEnumerable());
            LiteralHelpers.DockConstantTransacted(literal);
            // Only the primitive's first output is mapped. The call's input is fed by the literal,
            // so no classic terminal maps to it.
            context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.First(), newMethodCall.OutputTerminals.First());
        }
    }
}
