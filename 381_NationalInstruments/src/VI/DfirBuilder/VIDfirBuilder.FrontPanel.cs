// disable defined but not used on intentionally unused methods
#pragma warning disable 1219, 219

using NationalInstruments.Collections;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Design.Navigation;
using NationalInstruments.Design.Tokens.V2;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfixs.SourceModel;
using NationalInstruments.LabVIEWMocCommon;
using NationalInstruments.Linking;
using NationalInstruments.Moc;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SimulationModel.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.EditorServices;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Structure.DfixsPatterns.SourceModel;
using NationalInstruments.Structure.SourceModel;
using NationalInstruments.Transactive.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.Composite.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Design.Shapes;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Patterns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Markup;
using SourceModel = NationalInstruments.VI.SourceModel;
using StyleUtilities = NationalInstruments.Design.StyleUtilities;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// The VI DFIR builder translates the source model to DFIR
    /// </summary>
    /// <remarks>
    /// Specifies to the MasterDfirBuilder how to build DFIR nodes from the source mode nodes in a VI
    /// </remarks>
    public partial class VIDfirBuilder :
        SourceModel.IVirtualInstrumentVisitor,
        IMocVisitor,
        IDataflowFunctionDefinitionVisitor,
        IElementVisitor,
        IMapPluginNodeTerminalAssociators
    {
        /// <summary>
        /// Visits a static VI reference.
        /// </summary>
        /// <param name="staticVIReference">The static VI reference to visit.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void VisitStaticVIReference(SourceModel.StaticVIReference staticVIReference)
        {
            // An unresolved reference keeps an unset signature and an empty qualified name, so the
            // node is still built and mapped rather than skipped.
            ValriTor targetSignature = ValriTor.Unset;
            ExtendedQualifiedName targetName = ExtendedQualifiedName.Empty;
            if (staticVIReference.ResolvedTarget != null)
            {
                targetSignature = staticVIReference.ResolvedTarget.Signature;
                targetName = ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(staticVIReference.ResolvedTarget.QualifiedTarget);
            }

            // The display name always comes from the last segment of the source target name, even
            // when the target did not resolve.
            var staticVIReferenceNode =
                StaticVIReferenceNode.Create(
                _currentDiagram,
                staticVIReference.TargetName.Last,
                targetName,
                staticVIReference.StrictlyTypedVIReference,
                targetSignature);
            // MapNode adds to both directions of the map with Dictionary.Add, so visiting the same
            // source element twice throws.
            this.MapNode(staticVIReference, staticVIReferenceNode);

            this.StandardMapTerminalsAndTypes(staticVIReference, staticVIReferenceNode);
        }

        /// <summary>
        /// Visit a property node.
        /// </summary>
        /// <param name="propertyNode">The property node to visit.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void VisitPropertyNode(MocCommon.SourceModel.PropertyNode propertyNode)
        {
            // The dependencies are gathered from the instance data type before the property items
            // are added.
            var dfirPropertyNode = NationalInstruments.Dfir.PropertyNode.Create(
                _currentDiagram,
                propertyNode.Instance,
                propertyNode.HasErrorTerminals,
                propertyNode.HasSubItemTerminal,
                GetDependenciesFromType(propertyNode.InstanceDataType, propertyNode));
            dfirPropertyNode.IgnoreErrorsInsideNode = propertyNode.IgnoreErrorsInsideNode;
            dfirPropertyNode.IsPlaceholder = propertyNode.IsPlaceholder;

            // Items are added in semantic order, and the compiled node's terminal list follows
            // that order.
            foreach (var dfirProperty in propertyNode.PropertyItemTerminalsInSemanticOrder)
            {
                dfirPropertyNode.AddPropertyItem(dfirProperty.Action, TranslateDataType(dfirProperty.DataType), dfirProperty.Property);
            }

            MapNode(propertyNode, dfirPropertyNode);
            // Terminals are paired by position. The source side is in vertical visual order and
            // the compiled side is in the order the items were added. Zip stops at the shorter
            // sequence, so any extra terminals on either side stay unmapped.
            foreach (var terminalMap in propertyNode.TerminalsInVerticalVisualOrder().Zip(dfirPropertyNode.Terminals))
            {
                var sourceTerminal = terminalMap.Key;
                var dfirTerminal = terminalMap.Value;
                MapTerminalAndType(sourceTerminal, dfirTerminal);
            }
        }

        /// <summary>
        /// Visits a MergeErrors node
        /// </summary>
        /// <param name="mergeErrors">The merge errors node.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void VisitMergeErrors(SourceModel.MergeErrors mergeErrors)
        {
            // The number of inputs sets the compiled node's input terminal count, so the standard
            // terminal mapping below can pair them one to one.
            var dfirMergeErrorsNode = MergeErrorsNode.Create(_currentDiagram, mergeErrors.NumberOfInputs);
            this.MapNode(mergeErrors, dfirMergeErrorsNode);

            this.StandardMapTerminalsAndTypes(mergeErrors, dfirMergeErrorsNode);
        }

        /// <summary>
        /// Visit a boolean array to number node.
        /// </summary>
        /// <param name="booleanArrayToNumber">The boolean array to number node</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void VisitBooleanArrayToNumber(BooleanArrayToNumber booleanArrayToNumber)
        {
            var newNode = BooleanArrayToNumberPrimitive.Create(_currentDiagram);
            this.MapNode(booleanArrayToNumber, newNode);

            // Convert Signed Extension Mode to SignExtensionDataItem mask for DFIR
            SignExtension signExtension = (SignExtension)booleanArrayToNumber.SignExtensionMode;
            // Only one of the two mask bits is ever set. IfOutputSigned sets 0x800000, Always sets
            // 0x400000, and every other mode leaves the mask at 0.
            if (signExtension == SignExtension.IfOutputSigned)
            {
                newNode.SignExtension = 0x800000;
            }
            else if (signExtension == SignExtension.Always)
            {
                newNode.SignExtension = 0x400000;
            }
            else
            {
                newNode.SignExtension = 0;
            }

            // Terminals are mapped after the node is mapped and configured.
            this.StandardMapTerminalsAndTypes(booleanArrayToNumber, newNode);
        }

        /// <summary>
        /// Signature dependencies together with the errors found while gathering them.
        /// </summary>
        private struct SignatureDependenciesAndErrors
        {
            /// <summary>
            /// The signature dependencies
            /// </summary>
            public IEnumerable<SignatureDependency> SignatureDependencies { get; }

            /// <summary>
            /// The errors
            /// </summary>
            public IEnumerable<DfirMessage> Errors { get; }
        }

        #region Static VI References

        /// <summary>
        /// This service extends a <see cref="StaticVIReferenceNode"/> during dfir generation.
        /// </summary>
        private sealed class FrontPanelProvider : EnvoyService, IProvideRuntimeFrontPanel
        {
            /// <summary>
            /// Cleared after the first panel is created, so the provider no longer holds the VI
            /// once a panel exists.
            /// </summary>
            private VirtualInstrument _vi;
            private ICompiledPanel _panel;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="vi"><see cref="VirtualInstrument"/>: the VI that this envoy is attached to.</param>
            public FrontPanelProvider(VirtualInstrument vi)
            {
                _vi = vi;
            }

            /// <summary>
            /// <see cref="IProvideRuntimeFrontPanel"/>
            /// </summary>
            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public ICompiledPanel TryCreateRuntimeFrontPanel(
                TargetCompiler targetCompiler,
                bool dfirHasErrors,
                CompileCancellationToken compileCancellationToken)
            {
                // The panel is created at most once. Later calls return the cached panel whatever
                // arguments they pass.
                if (_panel != null)
                {
                    return _panel;
                }

                // Checked before the envoy state, so a target with no type serializer gets an
                // empty compiled panel even when the VI is detached.
                if (targetCompiler.TargetTypeSerializer == null)
                {
                    // If there is no TypeSerializer then the FP sent to the build service has already been 
                    // serialized into a form that signatures are generated from.
                    // No need to send up data here.
                    _panel = new CompiledFrontPanel();
                }
                else if (_vi.Envoy != null && !_vi.Envoy.IsDetached())
                {
                    // A panel is built from the VI only while it is still attached through its
                    // envoy.
                    _panel = _vi.FrontPanel.CreateCompiledPanel(targetCompiler, dfirHasErrors, compileCancellationToken);
                }
                else
                {
                    // A missing or detached envoy cancels the compile instead of returning null,
                    // so _panel never stays null after a normal return.
                    CompileCanceledException.ThrowIt();
                }
                
                // Reached only when _panel was set, which is why the cache check above never needs
                // _vi afterwards.
                _vi = null;
                return _panel;
            }

            /// <summary>
            /// Gets the runtime front panel created by <see cref="TryCreateRuntimeFrontPanel"/>
            /// </summary>
            public ICompiledPanel RuntimeFrontPanel
            {
                get
                {
                    // Reading this before TryCreateRuntimeFrontPanel has succeeded throws instead
                    // of returning null.
                    if (_panel == null)
                    {
                        throw new InvalidStateException("We should have created the panel first");
                    }
                    return _panel;
                }
            }
        }
        #endregion

        #region Plugin node terminal associator logic

        /// <summary>
        /// Encapsulates logic used to get various information needed for node building in DFIR.
        /// </summary>
        private class PluginNodeDfirBuilderHelper : IPluginNodeDfirBuilderHelper
        {
            private DfirRoot _root;

            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="root">dfir root</param>
            public PluginNodeDfirBuilderHelper(DfirRoot root)
            {
                _root = root;
            }

            /// <summary>
            /// BuildSpec property
            /// </summary>
            public BuildSpec BuildSpec
            {
                // Read through the root on every access, so it reflects the root's current build
                // spec.
                get { return _root.BuildSpec; }
            }
        }
        #endregion Plugin node terminal associator logic

        private delegate T CreateDfirFrameDelegate<out T>(SourceModel.SequenceStructure sourceModelStructure, NationalInstruments.Dfir.Structure structure);
    }
}
