using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;
using MocSourceModel = NationalInstruments.MocCommon.SourceModel;
using CallByRefSourceModel = NationalInstruments.VI.SourceModel.CallByReference;
using CallByRefNode = NationalInstruments.Dfir.CallByReferenceNode;
using Wire = NationalInstruments.SourceModel.Wire;
using Structure = NationalInstruments.SourceModel.Structure;
using Tunnel = NationalInstruments.SourceModel.Tunnel;
using Terminal = NationalInstruments.SourceModel.Terminal;
using WhileLoop = NationalInstruments.VI.SourceModel.WhileLoop;
using TimedLoop = NationalInstruments.VI.SourceModel.TimedLoop;
using Loop = NationalInstruments.VI.SourceModel.Loop;
using NationalInstruments.Linking;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Dfir.Plugin;
using Compiler = NationalInstruments.Compiler;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// Builds a DFIR root, diagram, and primitives from a source model.
    /// The functional node visitors create the corresponding DFIR elements.
    /// </summary>
    public partial class VIDfirBuilder : IVirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
    {
        private Dfir.DataItem CreateAndMapDataItem(MocSourceModel.DataItem modelDataItem, Func<IEnumerable<SignatureDependency>, Dfir.DataItem> dataItemFactory)
        {
            List<SignatureDependency> signatureDependencies = new List<SignatureDependency>();
            List<CodeDependency> codeDependencies = new List<CodeDependency>();
            List<RunnableExistenceDependency> runnableExistenceDependencies = null;
             
            // GObject and class cosmetic change changes to not require a clear compile on type typedef change
            bool anyBindingNotUnplaced = !modelDataItem.GetBindings().All(binding => (binding.Bindable.Element).IsUnplaced());
            // Code dependencies are only collected when at least one binding is placed and the
            // type is neither a user defined class nor a GObject. If every binding is unplaced, or
            // there are no bindings, only signature dependencies are recorded.
            bool addCodeDependenciesForType = anyBindingNotUnplaced && TypeNeedsRecompileForCosmeticChanges(modelDataItem.DataType);

            // Look for any type definition dependencies. If we find one we need
            // to generate a typedef call instead of using the signature dependencies
            // generate by GetSignatureDependenciesForType
            foreach (var dependency in modelDataItem.Dependencies.OfType<PanelCommon.SourceModel.TypeDefinitionDependency>(modelDataItem))
            {
                // Control definition dependencies are for inline subvis controls 
                // and SCC typedefs. We don't want to try converting these to ValriTor
                // so filter them out here
                if (dependency.IsControlDefinitionDependency)
                    continue;

                ValriTor typeDefinitionSignature = GetSignatureFromDependency(dependency);

                // Why are we checking the Selected Dependency Target Export? Because
                // the ValriTor always returns a valid ValriTor(see above not IsUnset)
                // even in the case where there is no dependency. IsValidDependency doesn't
                // work in this situation. The source model will always return a value
                // for the selected dependency export even if it has to make up a string
                // so the DFIR must look like that.
                if (dependency.SelectedTargetEnvoy != null && !ValriTorExtensions.IsUnset(typeDefinitionSignature))
                {
                    // The deployment dependency is added before the signature dependency is built,
                    // so a valid typedef always records both. The list is created lazily and stays
                    // null when no typedef resolves.
                    AddUdrDeploymentDependency(modelDataItem, dependency.SelectedTargetEnvoy, ref runnableExistenceDependencies);

                    SignatureDependency signatureDependency = SignatureDependencyHelper.CreateSignatureDependencyForType(typeDefinitionSignature, ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(dependency.SelectedTargetEnvoy), this.GraphRoot);
                    signatureDependencies.Add(signatureDependency);
                    if (addCodeDependenciesForType)
                        CreateAndAddNonInlinedCodeDependency(dependency, signatureDependency, codeDependencies);
                }
                else
                {
                    // There is a non-valid typedef dependency.
                    // In order to attempt to resolve the dependency
                    // we must generate both the signature and code dependencies for the complex data type.
                    signatureDependencies.Clear();
                    // A failed typedef dependency discards every dependency gathered so far,
                    // including those from earlier valid typedefs, and rebuilds them all from the
                    // data type instead.
                    codeDependencies.Clear();

                    IEnumerable<SignatureDependency> complexDependencies = modelDataItem.DataType.GetSignatureDependenciesForType(modelDataItem, this.GraphRoot, false,
                        (dependency2, signatureDependency) =>
                        {
                            // The callback runs once per dependency found while walking the type,
                            // so the code dependency list is filled in step with the signature
                            // dependencies it returns.
                            if(addCodeDependenciesForType)
                                CreateAndAddNonInlinedCodeDependency(dependency2, signatureDependency, codeDependencies);
                        });
                    signatureDependencies.AddRange(complexDependencies);

                    // Some valid data types do not correctly generate dependencies. (e.g. many arrays of native types).
                    // We should not create code dependencies unless we find a signature dependency.
                    // Arrays of other types should still be fine, due to the previously existing code in GetSignatureDependenciesForType.
                    break;
                }
            }

            // The factory receives the final signature list, which may be empty when the item has
            // no typedef dependency and no rebuild took place.
            Dfir.DataItem dataItem = dataItemFactory(signatureDependencies);

            // Dependencies are attached only after the DFIR item exists, because the graph root
            // keys them by that item.
            GraphRoot.AddDependencies(dataItem, codeDependencies, null, runnableExistenceDependencies, null);
            MapDataItem(modelDataItem, dataItem);

            return dataItem;
        }

        /// <summary>
        /// Returns true unless the type is a user defined class or a GObject,
        /// whose cosmetic changes do not require a recompile.
        /// </summary>
        private bool TypeNeedsRecompileForCosmeticChanges(ValriTor type)
        {
            return !Compiler.TargetCommonTypes.IsUserDefinedClassOrGObject(type);
        }
        
        /// <summary>
        /// Add RunnableExistence dependency on the deployment dependency for UDR class type.
        /// Do this for any place the type is referenced - locals, fields in clusters etc.
        /// </summary>
        private void AddUdrDeploymentDependency(Element element, Envoy udrClassEnvoy, ref List<RunnableExistenceDependency> runnableExistenceDependencies)
        {
            var udrClassNamingEnvoy = UdrClass.ResolveDeploymentDependencyName(element, udrClassEnvoy);
            // No resolvable naming envoy means no deployment dependency is recorded for this type.
            if (udrClassNamingEnvoy == null)
                return;

            var udrClassEqn = ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(udrClassNamingEnvoy);
            var graphRootBuildSpec = GraphRoot.BuildSpec;
            Dfir.BuildSpec buildSpec = null;
            // Without a build spec or target compiler the dependency is still added, with a null
            // build spec.
            if ((graphRootBuildSpec != null) && (graphRootBuildSpec.TargetCompiler != null))
                buildSpec = graphRootBuildSpec.TargetCompiler.CreateChildBuildSpec(graphRootBuildSpec, udrClassEqn);

            var runnableExistenceDependency = new RunnableExistenceDependency(udrClassEqn, buildSpec);
            // The list is created on first use so callers that never meet a UDR type pass null on
            // to AddDependencies.
            if (runnableExistenceDependencies == null)
                runnableExistenceDependencies = new List<RunnableExistenceDependency>();
            runnableExistenceDependencies.Add(runnableExistenceDependency);
        }

        private static ValriTor GetSignatureFromDependency(Dependency dependency)
        {
            if (dependency.SelectedDependencyTargetExport is IMethodCallTarget iMethodCallTarget)
                return iMethodCallTarget.Signature;
            return ValriTor.Unset;
        }

        private static string GetParameterName(MocSourceModel.DataItem sourceDataItem)
        {
            var nodeLayoutStrategy = NodeLayoutStrategy.ClassicAutomatic;

            var host = sourceDataItem.Host;
            if(host != null)
            { 
                IApplicationFeatureSet featureSet = host.GetSharedExportedValue<IApplicationFeatureSet>();
                if (featureSet != null)
                {
                    nodeLayoutStrategy = featureSet.NodeLayoutStrategy;
                }
            }

            // Any layout strategy other than the enum default counts as the newer layout. If there
            // is no host or no feature set, the classic strategy is assumed and the item name is
            // used.
            bool labviewNextLayout = nodeLayoutStrategy != default(NodeLayoutStrategy);

            ConnectorPaneTerminal terminal = sourceDataItem.DataItemOwner.ConnectorPane.FindTerminalForParameter(sourceDataItem);
                        
            if (terminal != null)
            {
                SideIndex index = terminal.GetSideIndex();

                // The side index replaces the name only when it is valid and the newer layout is
                // active. Otherwise, or when the item has no connector pane terminal, the data
                // item's own name is used.
                if (index.IsValid() && labviewNextLayout)
                {
                    return index.SideIndexIdentifier;
                }
            }

            return sourceDataItem.Name;
        }
 
        /// <summary>
        /// Sets the numeric profiling attributes of the DFIR root from the definition's numeric profiling settings.
        /// </summary>
        protected static void SetNumericProfilingAttributes(MocSourceModel.FunctionDefinition definition, DfirRoot dfirRoot)
        {
            var dfirRootIncludeInNPAttribute = dfirRoot.GetIncludeInNumericProfilingAttribute();
            dfirRootIncludeInNPAttribute[dfirRoot] = definition.IsIncludedInNumericProfiling();
            var dfirRootNPDataSetIdAttribute = dfirRoot.GetNumericProfileDataSetIdAttribute();
            dfirRootNPDataSetIdAttribute[dfirRoot] = definition.GetNumericProfileDataSet().Id;
        }

        protected void SetupRootFixedPointParameters(MocSourceModel.FunctionDefinition sourceModelDefinition)
        {
            // A definition without its own fixed-point parameters falls back to the shared
            // defaults, so the root never receives null.
            var fxpParameters = sourceModelDefinition.FixedPointParameters ?? FixedPointParameters.Defaults;
            GraphRoot.SetFixedPointParameters(fxpParameters);
        }

        private void MapDataItem(MocSourceModel.DataItem sourceDataItem, Dfir.DataItem dfirDataItem)
        {
            _map.MapDataItem(sourceDataItem, dfirDataItem);

            // Source model ids are stamped only when node mapping is enabled; the map entry itself
            // is always made.
            if (_mapNodes)
            {
                Compiler.DfirSourceModelUtilities.SetSourceModelId(dfirDataItem, sourceDataItem);
            }
        }

        internal static List<Dfir.DataItemBindingInfo> CollectBindingInfo(MocSourceModel.DataItem dataItem)
        {
            var bindingInfos = new List<Dfir.DataItemBindingInfo>();

            foreach (MocSourceModel.DataItemBinding binding in dataItem.GetBindings())
            {
                // Bindings without a bindable element are skipped, so the result can hold fewer
                // entries than GetBindings returns, or none.
                if (binding.Bindable == null)
                    continue;

                var info = new Dfir.DataItemBindingInfo();
                string propertyName = binding.PropertySymbol.Name;
                info.PropertyName = propertyName;
                // An empty or null control name maps to QualifiedName.Empty rather than a
                // qualified name built from an empty string.
                info.ControlName = string.IsNullOrEmpty(binding.Bindable.Name) ? QualifiedName.Empty : new QualifiedName(binding.Bindable.Name);
                info.PropertyType = binding.Bindable.GetPropertyType(binding.PropertySymbol);
                // Every binding of a latched data item is read-only, whatever its property.
                info.IsReadOnly = dataItem.IsLatched;
                if(binding.Bindable.Element is PanelCommon.SourceModel.IProvidePropertyBindingBehavior provider)
                    info.Moderator = provider.CreateModerator();
                else
                    info.Moderator = null;

                bindingInfos.Add(info);
            }

            return bindingInfos;
        }

        #region CreateDiagram 
        /// <summary>
        /// Visits an TimingNodeBase and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="timingNodeBase"></param>
        public virtual void VisitTimingNodeBase(TimingNodeBase timingNodeBase)
        {
            VisitNode(timingNodeBase);
        }

        /// <summary>
        /// Visits an TickCount and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="tickCount"></param>
        public virtual void VisitTickCount(TickCount tickCount)
        {
            VisitTimingNodeBase(tickCount);
        }

        /// <summary>
        /// Visits an Wait and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="wait"></param>
        public virtual void VisitWait(Wait wait)
        {
            VisitTimingNodeBase(wait);
        }

        /// <summary>
        /// Visits an WaitUntilNextMultiple and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="waitUntilNextMultiple"></param>
        public virtual void VisitWaitUntilNextMultiple(WaitUntilNextMultiple waitUntilNextMultiple)
        {
            VisitTimingNodeBase(waitUntilNextMultiple);
        }

        /// <summary>
        /// Visits an LoopTimer and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="loopTimer"></param>
        public virtual void VisitLoopTimer(LoopTimer loopTimer)
        {
            VisitTimingNodeBase(loopTimer);
        }
        #endregion


        #region Visit loops and borders

        /// <summary>
        /// Visits an WhileLoop and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="whileLoop"></param>
        public void VisitWhileLoop(WhileLoop whileLoop)
        {
            LoopConditionType conditionType;

            switch (whileLoop.Condition.LoopConditionMode)
            {
                case LoopConditionMode.ContinueIfTrue:
                    conditionType = LoopConditionType.ContinueIfTrue;
                    break;

                case LoopConditionMode.Infinite:
                    conditionType = LoopConditionType.Infinite;
                    break;

                // Any mode other than ContinueIfTrue or Infinite, including values added later,
                // becomes ContinueIfFalse.
                default:
                    conditionType = LoopConditionType.ContinueIfFalse;
                    break;
            }

            Dfir.WhileLoop loop = Dfir.WhileLoop.Create(_currentDiagram, conditionType);
            MapNode(whileLoop, loop);

            VisitLoopCore(whileLoop);
        }

        /// <summary>
        /// Visits an TimedLoop and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="timedLoop"></param>
        public void VisitTimedLoop(TimedLoop timedLoop)
        {
            LoopConditionType conditionType;

            switch (timedLoop.Condition.LoopConditionMode)
            {
                case LoopConditionMode.ContinueIfTrue:
                    conditionType = LoopConditionType.ContinueIfTrue;
                    break;

                case LoopConditionMode.Infinite:
                    conditionType = LoopConditionType.Infinite;
                    break;

                // Any mode other than ContinueIfTrue or Infinite becomes ContinueIfFalse, the same
                // as for while loops.
                default:
                    conditionType = LoopConditionType.ContinueIfFalse;
                    break;
            }

            Dfir.TimedLoop loop = Dfir.TimedLoop.Create(_currentDiagram, conditionType);
            MapNode(timedLoop, loop);

            VisitLoopCore(timedLoop);
        }

        /// <summary>
        /// Visits an LeftTimingSourceBorderNode and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="leftTimingSourceBorderNode"></param>
        public void VisitLeftTimingSourceBorderNode(LeftTimingSourceBorderNode leftTimingSourceBorderNode)
        {
            // The timed loop must already be mapped before its border nodes are visited.
            // VisitLoopCore maps the loop before it visits the border nodes, and the cast throws
            // if the mapped node is not a DFIR timed loop.
            var dfirTimedLoop = (Dfir.TimedLoop)_map.GetDfirNode(leftTimingSourceBorderNode.TimedLoop);
            // The timed loop creates its border nodes itself, so the visitor copies settings onto
            // the existing node instead of creating a new one.
            var leftBorderNode = dfirTimedLoop.LeftTimingSourceBorderNode;
            leftBorderNode.AlarmName = leftTimingSourceBorderNode.AlarmName;
            leftBorderNode.DefaultTimingSourceName = leftTimingSourceBorderNode.DefaultTimingSourceName;
            leftBorderNode.DefaultTimingSourceType = leftTimingSourceBorderNode.DefaultTimingSourceType;

            MapNode(leftTimingSourceBorderNode, leftBorderNode);
            StandardMapTerminalsAndTypes(leftTimingSourceBorderNode, leftBorderNode);
        }

        /// <summary>
        /// Visits an RightTimingSourceBorderNode and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="rightTimingSourceBorderNode"></param>
        public void VisitRightTimingSourceBorderNode(RightTimingSourceBorderNode rightTimingSourceBorderNode)
        {
            var dfirTimedLoop = (Dfir.TimedLoop)_map.GetDfirNode(rightTimingSourceBorderNode.TimedLoop);
            var rightBorderNode = dfirTimedLoop.RightTimingSourceBorderNode;

            MapNode(rightTimingSourceBorderNode, rightBorderNode);
            StandardMapTerminalsAndTypes(rightTimingSourceBorderNode, rightBorderNode);
        }

        /// <summary>
        /// Visits an LeftTimingStatisticsBorderNode and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="leftTimingStatisticsBorderNode"></param>
        public void VisitLeftTimingStatisticsBorderNode(LeftTimingStatisticsBorderNode leftTimingStatisticsBorderNode)
        {
            var dfirTimedLoop = (Dfir.TimedLoop)_map.GetDfirNode(leftTimingStatisticsBorderNode.Owner);
            var leftBorderNode = dfirTimedLoop.TimingStatisticsBorderNode;

            MapNode(leftTimingStatisticsBorderNode, leftBorderNode);
            StandardMapTerminalsAndTypes(leftTimingStatisticsBorderNode, leftBorderNode);
        }

        /// <summary>
        /// Visits an LeftExecutionSystemBorderNode and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="leftExecutionSystemBorderNode"></param>
        public void VisitLeftExecutionSystemBorderNode(LeftExecutionSystemBorderNode leftExecutionSystemBorderNode)
        {
            var dfirTimedLoop = (Dfir.TimedLoop)_map.GetDfirNode(leftExecutionSystemBorderNode.Owner);
            var leftBorderNode = dfirTimedLoop.LeftExecutionSystemBorderNode;

            MapNode(leftExecutionSystemBorderNode, leftBorderNode);
            StandardMapTerminalsAndTypes(leftExecutionSystemBorderNode, leftBorderNode);
        }

        /// <summary>
        /// Visits an RightExecutionSystemBorderNode and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="rightExecutionSystemBorderNode"></param>
        public void VisitRightExecutionSystemBorderNode(RightExecutionSystemBorderNode rightExecutionSystemBorderNode)
        {
            var dfirTimedLoop = (Dfir.TimedLoop)_map.GetDfirNode(rightExecutionSystemBorderNode.Owner);
            var rightBorderNode = dfirTimedLoop.RightExecutionSystemBorderNode;

            MapNode(rightExecutionSystemBorderNode, rightBorderNode);
            StandardMapTerminalsAndTypes(rightExecutionSystemBorderNode, rightBorderNode);
        }

        /// <summary>
        /// Visits an LeftTimingErrorBorderNode and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="leftTimingErrorBorderNode"></param>
        public void VisitLeftTimingErrorBorderNode(LeftTimingErrorBorderNode leftTimingErrorBorderNode)
        {
            var dfirTimedLoop = (Dfir.TimedLoop)_map.GetDfirNode(leftTimingErrorBorderNode.Owner);
            var leftBorderNode = dfirTimedLoop.LeftTimingErrorBorderNode;

            MapNode(leftTimingErrorBorderNode, leftBorderNode);
            StandardMapTerminalsAndTypes(leftTimingErrorBorderNode, leftBorderNode);
        }

        /// <summary>
        /// Visits an RightTimingErrorBorderNode and creates the corresponding Dfir elements.
        /// </summary>
        /// <param name="rightTimingErrorBorderNode"></param>
        public void VisitRightTimingErrorBorderNode(RightTimingErrorBorderNode rightTimingErrorBorderNode)
        {
            var dfirTimedLoop = (Dfir.TimedLoop)_map.GetDfirNode(rightTimingErrorBorderNode.Owner);
            var rightBorderNode = dfirTimedLoop.RightTimingErrorBorderNode;

            MapNode(rightTimingErrorBorderNode, rightBorderNode);
            StandardMapTerminalsAndTypes(rightTimingErrorBorderNode, rightBorderNode);
        }

        /// <summary>
        /// Visits a the core of a loop and creates the corresponding Dfir elements
        /// N.B. Either VisitWhileLoop sourceModel or Any for-loop sourceModel will call this method.
        /// </summary>
        /// <param name="loop"></param>
        private void VisitLoopCore(Loop loop)
        {
            var dfirLoop = (Dfir.Loop)_map.GetDfirNode(loop);
            var diagram = dfirLoop.Diagram;
            // The nested diagram is mapped before any border node or content is visited, so the
            // wires and nodes inside it find their DFIR diagram.
            MapNode(loop.NestedDiagram, diagram);

            foreach (var sourceBorderNode in loop.BorderNodes)
            {
                var loopTunnel = sourceBorderNode as LoopTunnel;
                if (loopTunnel == null)
                    continue;
                
                TunnelMode tunnelMode = TunnelMode.Regular;

                // Auto-indexing takes precedence over concatenating when both flags are set.
                if (loopTunnel.AutoIndex)
                {
                    tunnelMode = TunnelMode.AutoIndexed;
                }
                else if (loopTunnel.Concatenating)
                {
                    tunnelMode = TunnelMode.Concatenate;
                }

                // The inner type is taken from the first inner terminal only; a tunnel with no
                // inner terminals makes First throw.
                Dfir.Tunnel tunnel = dfirLoop.CreateTunnel(TranslateDirection(loopTunnel.PrimaryOuterTerminal.Direction), tunnelMode, loopTunnel.IsConditional, TranslateDataType(loopTunnel.PrimaryOuterTerminal.DataType), TranslateDataType(loopTunnel.PrimaryInnerTerminals.First().DataType));

                MapNode(loopTunnel, tunnel);
            }

            // The second pass visits every border node, tunnels included, after all tunnels exist,
            // so visitors for other border nodes can rely on the tunnels being mapped.
            foreach (var borderNode in loop.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }
   
            VisitStructureCore(loop, dfirLoop);

            // Diagram content is visited last, after tunnels and border nodes are mapped, so wires
            // inside can be tied to their terminals.
            loop.NestedDiagram.AcceptVisitor(this);
        }

        /// <summary>
        /// Visits all structures and adds common information for all types of structures.
        /// Call from type specific loop visitors.
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="dfirStructure"></param>
        private void VisitStructureCore(Structure structure, Dfir.Structure dfirStructure)
        {
            // Structures and loops may have wires entering them that are not targeted
            // at a border node or tunnel. This typially happens during vi load scenarios where
            // structures may need resolvers entering them to unsure certain functions can resolve.
            // We must resolve these inbound wire resolvers to ensure virtual bindings are properly resolved.
            Compiler.ICompileResolver wireResolver = null;
            if (structure is IElementServices)
            { 
                wireResolver = Compiler.ResolveUtilities.GetCompileResolver((structure as IElementServices).ServiceScope as Envoy);
            }

            // Nothing is added when the structure offers no element services or no resolver is
            // found for its scope.
            if (wireResolver != null)
            {
                Compiler.ResolveUtilities.AddResolver(dfirStructure, wireResolver);
            }

        }
        #endregion

        #region Visiting SourceModel stuff

        /// <summary>
        /// Visits an  Wire
        /// </summary>
        /// <param name="wire"></param>
        public void VisitWire(Wire wire)
        {
            // We need to visit and map the wires later, when we have created their DFIR terminals.
            StoreWire(wire);
        }

        #endregion

        #region throw NotSupported methods
        
        /// <summary>
        /// Visits a DiagramDecoration
        /// </summary>
        /// <param name="decoration"></param>
        public void VisitDiagramDecoration(DiagramDecoration decoration)
        {
            // Ignore decorations; nothing to do in build pass.
        }

        /// <summary>
        /// Terminals and wire parts are reached through their owning nodes and wires, so visiting
        /// them directly throws NotSupportedException.
        /// </summary>
        public void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitConnectable(Connectable connectable)
        {
            throw new NotSupportedException();
        }

        public void VisitContent(Content content)
        {
            throw new NotSupportedException();
        }

        public void VisitDefinition(Definition definition)
        {
            throw new NotSupportedException();
        }

        public void VisitNestedDiagram(NestedDiagram nestedDiagram)
        {
            VisitDiagram(nestedDiagram);
        }

        public void VisitNodeTerminal(NodeTerminal nodeTerminal)
        {
            throw new NotSupportedException();
        }

        

        public void VisitConfigurableTerminal(ConfigurableTerminal configurableTerminal)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Visit root diagram by visiting the base diagram.
        /// </summary>
        /// <param name="rootDiagram"></param>
        public void VisitRootDiagram(RootDiagram rootDiagram)
        {
            VisitDiagram(rootDiagram);
        }
        
        /// <summary>
        /// Visits an ITargetScope
        /// </summary>
        /// <param name="scope">The ITargetScope.</param>
        public void VisitTargetScope(ITargetScope scope)
        {
            throw new NotSupportedException();
        }

        public void VisitSimpleStructure(SimpleStructure simpleStructure)
        {
            throw new NotSupportedException();
        }

        public void VisitSimpleTunnel(SimpleTunnel simpleTunnel)
        {
            throw new NotSupportedException();
        }
        
        public void VisitTerminal(Terminal terminal)
        {
            throw new NotSupportedException();
        }

        public void VisitTunnel(Tunnel tunnel)
        {
            throw new NotSupportedException();
        }

        public void VisitWireJoint(WireJoint wireJoint)
        {
            throw new NotSupportedException();
        }

        public void VisitManhattanWireJoint(ManhattanWireJoint manhattanWireJoint)
        {
            throw new NotSupportedException();
        }

        public void VisitWireSegment(WireSegment wireSegment)
        {
            throw new NotSupportedException();
        }

        public void VisitWireTerminal(WireTerminal wireTerminal)
        {
            throw new NotSupportedException();
        }


        public void VisitWireable(Wireable wireable)
        {
            throw new NotSupportedException();
        }

        public void VisitWireableTerminal(WireableTerminal wireableTerminal)
        {
            throw new NotSupportedException();
        }
        #endregion

        public ElementVisitorBaseCalling BaseCalling => default(ElementVisitorBaseCalling);

        protected IEnumerable<Wire> SourceModelWires => _sourceModelWires;

        protected void OnDfirRootCreation()
        {
            // The callback runs at most once, because it is cleared after the first call.
            if (_onDfirRootCreation != null)
            {
                _onDfirRootCreation(this, GraphRoot);
                _onDfirRootCreation = null;
            }
        }

        #region Numeric macro nodes

        public virtual void VisitJoinNumbers(JoinNumbers joinNumbers)
        {
            JoinNumbersPrimitive primitive = JoinNumbersPrimitive.Create(_currentDiagram);
            MapNode(joinNumbers, primitive);
            StandardMapTerminalsAndTypes(joinNumbers, primitive);
        }

        public virtual void VisitSplitNumber(SplitNumber splitNumber)
        {
            SplitNumberPrimitive primitive = SplitNumberPrimitive.Create(_currentDiagram);
            MapNode(splitNumber, primitive);
            StandardMapTerminalsAndTypes(splitNumber, primitive);
        }

        public virtual void VisitToFixedPoint(ToFixedPoint toFixedPoint)
        {
            ToFixedPointPrimitive primitive = ToFixedPointPrimitive.Create(_currentDiagram);
            MapNode(toFixedPoint, primitive);
            StandardMapTerminalsAndTypes(toFixedPoint, primitive);
        }

        public virtual void VisitToComplexFixedPoint(ToComplexFixedPoint toComplexFixedPoint)
        {
            ToComplexFixedPointPrimitive primitive = ToComplexFixedPointPrimitive.Create(_currentDiagram);
            MapNode(toComplexFixedPoint, primitive);
            StandardMapTerminalsAndTypes(toComplexFixedPoint, primitive);
        }


        #endregion


        #region Call nodes 

        private void SetWhereLibraryPathIsRelativeTo(NativeMethodCall nativeMethodCall, Dfir.MethodCall dfirMethodCall)
        {
            var referenceFileService = Envoy.GetEnvoy(nativeMethodCall).QueryService<IReferencedFileService>().FirstOrDefault();

            // With no referenced file service the root path is empty, and the library path is then
            // checked on its own.
            string referenceFileDirectory = (referenceFileService != null) ? referenceFileService.StoragePath : string.Empty;
            // The root is the parent of the directory where the referencing file is stored.
            string libraryRootPath = string.IsNullOrEmpty(referenceFileDirectory)
                ? string.Empty
                : LongPath.GetFullPath(LongPath.Combine(referenceFileDirectory, @"..\"));

            string libraryPath = NativeMethodType.GetLibraryPath(nativeMethodCall.SelectedMethodCallTarget.Signature);

            // The "LabVIEW" library name and libraries not found under the root get an empty root
            // path; only libraries that exist under the root are resolved relative to it.
            if ((libraryPath != "LabVIEW") && LongPathFile.Exists(LongPath.Combine(libraryRootPath, libraryPath)))
            {
                dfirMethodCall.SetRootPath(libraryRootPath);
            }
            else
            {
                dfirMethodCall.SetRootPath(string.Empty);
            }
        }
        
        public void VisitNativeMethodCall(NativeMethodCall nativeMethodCall)
        {
            if (nativeMethodCall.SelectedMethodCallTarget != null)
            {
                var dfirMethodCall = VisitMethodCallLikeNode(nativeMethodCall, nativeMethodCall.SelectedMethodCallTarget.Signature, ExtendedQualifiedName.Empty, false,
                    ResolveFailedHint.None);

                SetWhereLibraryPathIsRelativeTo(nativeMethodCall, dfirMethodCall);
            }
            else
            {
                // A call with no selected target still gets a node with error terminals, so its
                // wires can be mapped.
                Dfir.MethodCall primitive = Dfir.MethodCall.CreateWithErrorTerminals(_currentDiagram, Enumerable.Empty<ValriTor>(), ExtendedQualifiedName.Empty);
                MapNode(nativeMethodCall, primitive);

                // NativeMethodCall overrides GetAllInputTerminals to return non-empty list, 
                // so we can't use the ErrorTerminals version of StandardMapTerminalsAndTypes here.
                MapMethodCallTerminalsDirectly(nativeMethodCall, primitive);
            }
        }

        /// <summary>
        /// Creates the DFIR node for this source model call by reference node and
        /// creates the necessary mapping information.
        /// </summary>
        public void VisitCallByReference(CallByRefSourceModel callByReference)
        {
            var callByReferenceStyle = callByReference.CallByReferenceStyle;
            var callByReferenceLoadType = callByReference.CallByReferenceLoadType;
            var timeout = callByReference.WaitOnAsynchronousTimeoutInMilliseconds;

            // Terminals beyond the fixed count are the ones the user connects dynamically.
            var dynamicTerminals = callByReference.WireableTerminals.Skip(callByReference.FixedTerminalCount);

            var terminals = callByReference.Terminals.Select(t => t.TerminalIdentifier).ToArray();

            // Terminals passed into CallByReferenceNode.Create must be names of arguments (as defined in the method call node/library). But since
            // the Call By References node supports the dynamic connecting of a large amount of input/output terminals, we do not have a name
            // for any of the terminals. We pass in an empty set for both the input and output signatures so that all terminals will be considered
            // Dynamic (as opposed to FixedInput).
            CallByRefNode primitive = CallByRefNode.Create(_currentDiagram, Enumerable.Empty<ValriTor>(),
                dynamicTerminals.Count(), terminals, ExtendedQualifiedName.Empty, null, 
                callByReferenceStyle, callByReferenceLoadType, timeout);
            MapNode(callByReference, primitive);

            // Terminals are mapped directly because the node has no argument names to match them
            // by.
            MapMethodCallTerminalsDirectly(callByReference, primitive);
        }

        #endregion
    }

}
