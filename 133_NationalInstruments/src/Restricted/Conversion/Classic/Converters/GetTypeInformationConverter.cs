/*
 * Converts uses of the classic Get Type Information VI into a call to the next-gen Get Type
 * Information method. Each old terminal is mapped to a terminal on the new call by fixed indices.
 * When the old type-definition-info output is wired, a property node is also scripted. That node
 * writes a G Type Info value built from the call's first output and a zero timestamp. The old
 * names output has no counterpart: it is always marked removed, and a behavior-change message is
 * logged if it was wired. The package mapping manager supplies the next-gen files this conversion
 * depends on.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.SourceModel;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof (IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class GetTypeInformationConverter : StandardVITransform
    {
        /// <summary>
        /// The next-gen method and type the conversion targets; both are reported as dependencies
        /// and resolved during the transform.
        /// </summary>
        private readonly QualifiedName _getTypeInfoMethodName = new QualifiedName("NI", "G Core", "Data Type", "Get Type Information.gvi");
        private readonly QualifiedName _gTypeInfoTypeName = new QualifiedName("NI", "G Core", "Data Type", "G Type Info.gtype");
        /// <summary>
        /// The classic vilib pseudopath this converter claims; SupportsPath matches it exactly, and
        /// the dependency lookup uses it too.
        /// </summary>
        private readonly string _cgVIPath = "<vilib>:\\Utility\\Data Type\\Get Type Information.vi";

        [Import]
        public PackageMappingManager PackageMappingManager { get; set; }

        /// <summary>
        /// Matches only when the path is a pseudopath whose string form equals the vilib path
        /// exactly, so absolute paths to the same VI are not claimed.
        /// </summary>
        public override bool SupportsPath(LVPath pathToVI)
        {
            return pathToVI.IsPseudopath() && pathToVI.LVPathToString() == _cgVIPath;
        }

        /// <summary>
        /// Yields two dependencies per package mapped to the classic path, the method and the type
        /// info type; with no mapped packages nothing is yielded.
        /// </summary>
        public override IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            var packagesForPath = PackageMappingManager.FindFilePathMappings(_cgVIPath.CreateLVPath());
            foreach (var package in packagesForPath)
            {
                yield return new NextGenFileDependency(package, _getTypeInfoMethodName);
                yield return new NextGenFileDependency(package, _gTypeInfoTypeName);
            }
        }

        /// <summary>
        /// Adds the method call first so both the property node scripting and the terminal mappings
        /// can refer to its terminals.
        /// </summary>
        protected override async Task TransformOfTAsync(InstrumentUse obj, BasicObjectConversionContext context)
        {
            var getTypeInfoNode = await context.AddVIMethodCallToDiagramAsync(obj, _getTypeInfoMethodName);

            // The property node is scripted only when the old type-definition-info output was
            // wired, so unwired uses get just the method call.
            if (CurrentGenTypeDefinitionInfoTerminal(obj).OwnerSignal != null)
            {
                await ScriptPropertyNodeForTypeDefinitionInfoAndAddMappingAsync(obj, context, getTypeInfoNode);
            }

            // Index mapping from old to new. Inputs: old 6 (variant) goes to new 0, and old 3
            // (error in) goes to new 1. Outputs: old 0 (error out) goes to new 3, old 1 (type
            // definition) to new 2, and old 3 (type) to new 1. New output 0 is wired to the
            // property node instead.
            context.TerminalMapping.CreateTerminalMapping(CurrentGenVariantTerminal(obj), getTypeInfoNode.InputTerminals.ElementAt(0));
            context.TerminalMapping.CreateTerminalMapping(CurrentGenErrorInTerminal(obj), getTypeInfoNode.InputTerminals.ElementAt(1));
            context.TerminalMapping.CreateTerminalMapping(CurrentGenErrorOutTerminal(obj), getTypeInfoNode.OutputTerminals.ElementAt(3));
            context.TerminalMapping.CreateTerminalMapping(CurrentGenTypeDefinitionTerminal(obj), getTypeInfoNode.OutputTerminals.ElementAt(2));
            context.TerminalMapping.CreateTerminalMapping(CurrentGenTypeTerminal(obj), getTypeInfoNode.OutputTerminals.ElementAt(1));

            // The names output has no counterpart on the new method, so a wired use is reported as
            // a behavior change.
            if ((CurrentGenNamesTerminal(obj).OwnerSignal != null))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeInformationBehaviorChanged);
            }

            // Marked removed whether or not it was wired, so the old terminal needs no mapping.
            context.TerminalMapping.MarkTerminalRemoved(CurrentGenNamesTerminal(obj));
        }

        /// <summary>
        /// The order matters: the typedef must be resolved before the property node is created from
        /// it. The item terminals must be switched to writes before being wired. The old
        /// type-definition-info output is then mapped to the property node's first output.
        /// </summary>
        private async Task ScriptPropertyNodeForTypeDefinitionInfoAndAddMappingAsync(InstrumentUse obj, BasicObjectConversionContext context,
            MethodCall getTypeInfoNode)
        {
            var typedef = await GetTypeInfoTypedefAsync(context);

            var propertyNode = CreateAndPlacePropertyNode(context, getTypeInfoNode, typedef);
            var propertyItemNameTerminal = propertyNode.PropertyItemTerminalsInSemanticOrder.ElementAt(0);
            var propertyItemTimestampTerminal = propertyNode.PropertyItemTerminalsInSemanticOrder.ElementAt(1);

            // Both property items are written, not read, so their terminals must be inputs before
            // anything is wired to them.
            SetPropertyNodeTerminalsToWrite(propertyItemNameTerminal, propertyItemTimestampTerminal);

            await WireTypeInfoConstantToInstanceInAsync(context, typedef, propertyNode);

            // The method call's first output feeds the name property item.
            WireNameOutputToNameProperty(context, getTypeInfoNode, propertyItemNameTerminal);

            // The timestamp item always receives a constant 0.
            await WireZeroConstantToTimestampPropertyAsync(context, propertyNode, propertyItemTimestampTerminal);

            context.TerminalMapping.CreateTerminalMapping(CurrentGenTypeDefinitionInfoTerminal(obj), propertyNode.OutputTerminals.ElementAt(0));
        }

        private static async Task WireZeroConstantToTimestampPropertyAsync(BasicObjectConversionContext context, NationalInstruments.MocCommon.SourceModel.PropertyNode propertyNode,
            NationalInstruments.MocCommon.SourceModel.PropertyItemTerminal propertyItemTimestampTerminal)
        {
            var numericLiteral = await CreateAndPlaceNumericLiteralAsync(context, propertyNode);
            context.VirtualInstrument.WireTerminals(numericLiteral.OutputTerminal, ReadOnlyList.ToReadOnlyList(propertyItemTimestampTerminal));
        }

        private static void WireNameOutputToNameProperty(BasicObjectConversionContext context, MethodCall getTypeInfoNode,
            NationalInstruments.MocCommon.SourceModel.PropertyItemTerminal propertyItemNameTerminal)
        {
            context.VirtualInstrument.WireTerminals(getTypeInfoNode.OutputTerminals.ElementAt(0), ReadOnlyList.ToReadOnlyList(propertyItemNameTerminal));
        }

        private static async Task WireTypeInfoConstantToInstanceInAsync(BasicObjectConversionContext context, ValriTor typedef, NationalInstruments.MocCommon.SourceModel.PropertyNode propertyNode)
        {
            await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(context, typedef, default(Rectangle), propertyNode.InstanceInTerminal, true, null);
        }

        private async Task<ValriTor> GetTypeInfoTypedefAsync(BasicObjectConversionContext context)
        {
            // Resolves the G Type Info file by its qualified name and awaits its initialized type
            // signature; the two awaits are sequential.
            return await (await context.ClassicConverter.ResolveFileAsync(_gTypeInfoTypeName)).GetInitializedTypeSignatureAsync();
        }

        private static NationalInstruments.MocCommon.SourceModel.PropertyNode CreateAndPlacePropertyNode(BasicObjectConversionContext context, MethodCall getTypeInfoNode, ValriTor typedef)
        {
            var propertyNode = ClassicConversionHelpers.CreatePropertyNode(context, typedef);
            context.VirtualInstrument.CurrentDiagram.AddNode(propertyNode);
            // Places the node 5 units below and 5 units right of the method call's bounds; if the
            // call's bottom is 100 and right is 200, Top is 105 and Left is 205.
            propertyNode.Top = (float)(getTypeInfoNode.Bounds.Bottom + 5);
            propertyNode.Left = (float)(getTypeInfoNode.Bounds.Right + 5);

            // Two chunks give the two property items, name and timestamp, that callers read with
            // ElementAt(0) and ElementAt(1).
            propertyNode.SetVerticalChunkCount(2);
            return propertyNode;
        }

        private static async Task<NationalInstruments.MocCommon.SourceModel.Literal> CreateAndPlaceNumericLiteralAsync(BasicObjectConversionContext context, NationalInstruments.MocCommon.SourceModel.PropertyNode propertyNode)
        {
            // Zero literal of type SolvaNia.Int32, wired to the timestamp item.
            var numericLiteral = await context.VirtualInstrument.CreateLiteralAsync(SolvaNia.Int32, 0);
            context.VirtualInstrument.CurrentDiagram.AddNode(numericLiteral);
            // Sits 5 units left of and 10 units below the property node's top-left corner.
            numericLiteral.Left = (float) propertyNode.Left - 5;
            numericLiteral.Top = (float) propertyNode.Top + 10;
            return numericLiteral;
        }

        private static void SetPropertyNodeTerminalsToWrite(NationalInstruments.MocCommon.SourceModel.PropertyItemTerminal propertyItemNameTerminal, NationalInstruments.MocCommon.SourceModel.PropertyItemTerminal propertyItemTimestampTerminal)
        {
            propertyItemNameTerminal.Direction = Direction.Input;
            propertyItemTimestampTerminal.Direction = Direction.Input;
        }

        /// <summary>
        /// These accessors give fixed positions in the old node's terminal lists; TransformOfTAsync
        /// depends on these positions matching the classic VI's connector layout.
        /// </summary>
        private static Terminal CurrentGenTypeTerminal(InstrumentUse obj)
        {
            return obj.OutputTerminals.ElementAt(3);
        }
        private static Terminal CurrentGenTypeDefinitionTerminal(InstrumentUse obj)
        {
            return obj.OutputTerminals.ElementAt(1);
        }
        private static Terminal CurrentGenErrorOutTerminal(InstrumentUse obj)
        {
            return obj.OutputTerminals.ElementAt(0);
        }
        private static Terminal CurrentGenErrorInTerminal(InstrumentUse obj)
        {
            return obj.InputTerminals.ElementAt(3);
        }
        private static Terminal CurrentGenVariantTerminal(InstrumentUse obj)
        {
            return obj.InputTerminals.ElementAt(6);
        }
        private static Terminal CurrentGenNamesTerminal(InstrumentUse obj)
        {
            return obj.OutputTerminals.ElementAt(2);
        }
        private static Terminal CurrentGenTypeDefinitionInfoTerminal(InstrumentUse obj)
        {
            return obj.OutputTerminals.ElementAt(4);
        }
    }
}
