/*
 * Translates source-model diagram nodes into Dfir nodes, with one visitor method per source node
 * kind. Each visit creates the Dfir counterpart on _currentDiagram and records the pair with
 * MapNode. It then pairs source terminals with Dfir terminals through MapTerminalAndType, either
 * by named accessors, by position through StandardMapTerminalsAndTypes, or by a local loop. Method
 * calls share VisitMethodCallLikeNode, which gathers overloads, terminal names and signature
 * dependencies before creating the Dfir MethodCall. Nodes that supply their own builder go to
 * VisitPluginNode, which hands loops and structures to further visits of their border nodes and
 * nested diagrams.
 */
namespace NationalInstruments.VI.DfirBuilder
{
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Linking;
    using NationalInstruments.MocCommon;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.VI.Dfir;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TypePropagation = NationalInstruments.Compiler.SemanticAnalysis;

    public partial class VIDfirBuilder : MocCommon.SourceModel.IDataflowFunctionDefinitionVisitor, SourceModel.IVirtualInstrumentVisitor, NationalInstruments.Dfir.Plugin.IMapPluginNodeTerminalAssociators
    {
        /// <summary>
        /// Visits the loop tunnel.
        /// </summary>
        /// <param name="loopTunnel">The loop tunnel.</param>
        public void VisitLoopTunnel(SourceModel.LoopTunnel loopTunnel)
        {
            // The Dfir tunnel is looked up in _map rather than created, so a Tunnel must already
            // be mapped for this source tunnel; the cast throws InvalidCastException if the mapped
            // node is some other kind.
            NationalInstruments.Dfir.Tunnel tunnel = (NationalInstruments.Dfir.Tunnel)_map.GetDfirNode(loopTunnel);
            MapTerminalAndType(loopTunnel.PrimaryOuterTerminal, tunnel.GetOuterTerminal(0));
            // Only the first primary inner terminal is paired, with inner terminal 0 on diagram 0.
            MapTerminalAndType(loopTunnel.PrimaryInnerTerminals.First(), tunnel.GetInnerTerminal(0, 0));
            if (loopTunnel.IsConditional)
            {
                // A conditional tunnel carries one more inner terminal; the last source inner
                // terminal is paired with the second inner terminal of diagram 0.
                MapTerminalAndType(loopTunnel.InnerTerminals.Last(), tunnel.GetInnerTerminal(0, 1));
            }
        }

        /// <summary>
        /// Visits the max and min.
        /// </summary>
        /// <param name="maxAndMin">The max and min.</param>
        public virtual void VisitMaxAndMin(SourceModel.MaxAndMin maxAndMin)
        {
            MaxAndMinPrimitive node = MaxAndMinPrimitive.Create(_currentDiagram);
            MapNode(maxAndMin, node);
            // CompareAggregates is true only for the CompareAggregates mode; every other
            // comparison mode leaves it false.
            node.CompareAggregates = maxAndMin.ComparisonMode == SourceModel.ComparisonMode.CompareAggregates;
            StandardMapTerminalsAndTypes(maxAndMin, node);
        }

        /// <summary>
        /// Represents the visit operation
        /// </summary>
        /// <param name="script">The source model script instance.</param>
        /// <exception cref="NotSupportedException">Always thrown if reached.</exception>
        public void VisitMergeScript(MergeScript script)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Pairs source terminals with Dfir method-call terminals strictly by position and copies
        /// each terminal's translated direction. With n source terminals, Dfir indices 0 to n-1 are
        /// used, or 2 to n+1 for a static .NET call, so the Dfir node needs that many terminals or
        /// the indexer fails.
        /// </summary>
        private void MapMethodCallTerminalsDirectly(NationalInstruments.SourceModel.Node callStatic, NationalInstruments.Dfir.MethodCall dfirMethodCall)
        {
            // Only the four method-call node kinds named in the message are expected here; the
            // assert does not stop execution by itself in this code.
            Log.Assert(1740223051u, (callStatic is NationalInstruments.SourceModel.MethodCall) || (callStatic is SourceModel.NativeMethodCall) || (callStatic is NationalInstruments.LabVIEW.VI.SourceModel.DotNetMethodCall) || (callStatic is VI.SourceModel.ActiveXMethodCall), "callStatic is not a MethodCall or a NativeMethodCall or a DotNetMethodCall or a ActiveXMethodCall");
            int connectableTerminalIndex = 0;

            if (callStatic is NationalInstruments.LabVIEW.VI.SourceModel.DotNetMethodCall)
            {
                // A static .NET method starts mapping at Dfir terminal 2, leaving terminals 0 and
                // 1 unpaired; with 3 source terminals, Dfir terminals 2, 3 and 4 are mapped.
                // Instance calls start at 0.
                connectableTerminalIndex = ((NationalInstruments.LabVIEW.VI.SourceModel.DotNetMethodCall)callStatic).DotNetMethodType.GetIsStatic()
                    ? 2
                    : 0;
            }

            foreach (NationalInstruments.SourceModel.Terminal terminal in callStatic.Terminals)
            {
                NationalInstruments.Dfir.Terminal dfirTerminal = dfirMethodCall.Terminals[connectableTerminalIndex];
                MapTerminalAndType(terminal, dfirTerminal);
                dfirTerminal.Direction = TranslateDirection(terminal.Direction);
                connectableTerminalIndex++;
            }
        }

        /// <summary>
        /// Visits a Method Call node in the source model.
        /// </summary>
        /// <param name="callStatic">The source model method call instance.</param>
        public void VisitMethodCall(MocCommon.SourceModel.MocCommonMethodCall callStatic)
        {
            // Nodes that supply their own Dfir builder skip the method-call path entirely and get
            // no overload or signature handling.
            if (callStatic is IDfirBuilderNodeProvider)
            {
                this.VisitPluginNode(callStatic);
                return;
            }

            ExtendedQualifiedName name;
            // The signature stays Unset unless a target is selected and initialized;
            // VisitMethodCallLikeNode then builds an empty overload list and sets no resolved
            // overload.
            ValriTor selectedMethodSignature = ValriTor.Unset;

            if (callStatic.SelectedMethodCallTarget != null)
            {
                // With a selected target, the call name comes from its qualified target even when
                // the target is not initialized.
                name = callStatic.SelectedMethodCallTarget.QualifiedTarget.CreateExtendedQualifiedName();

                if (callStatic.SelectedMethodCallTarget.Initialized)
                {
                    selectedMethodSignature = callStatic.SelectedMethodCallTarget.Signature;
                }
            }
            else
            {
                // Without a selected target, the name is built only from TargetName, with no
                // component, empty strings and the empty content id.
                name = ExtendedQualifiedName.CreateName(callStatic.TargetName, ExtendedQualifiedName.NoComponent, string.Empty, ContentId.EmptyId, string.Empty);
            }

            // Plain method calls are never parent-method calls, so no base-class signature
            // dependency is added.
            VisitMethodCallLikeNode(callStatic, selectedMethodSignature, name, false, callStatic.ResolveFailedHint);
        }

        /// <summary>
        /// Shared builder for method-call-like nodes. It gathers overloads and terminal
        /// identifiers, splits fixed from variable terminals and adds any parent-class dependency.
        /// It then creates and maps the Dfir MethodCall, tags it with the unsupported-target
        /// attribute, picks the resolved overload and maps terminals last. Returns the new Dfir
        /// node so callers can adjust it further.
        /// </summary>
        private NationalInstruments.Dfir.MethodCall VisitMethodCallLikeNode(NationalInstruments.SourceModel.Node callStatic, ValriTor selectedMethod, ExtendedQualifiedName target, bool isCallParentMethod, NationalInstruments.CommonModel.ResolveFailedHint resolveFailedHint)
        {
            IEnumerable<ValriTor> overloads;
            List<SignatureDependency> signatureDependencies = new List<SignatureDependency>();
            // The overload list holds the selected method only when IsFunction is true; otherwise
            // it is empty and no overload is resolved below.
            if (selectedMethod.IsFunction())
            {
                overloads = selectedMethod.ToEnumerable();
            }
            else
            {
                overloads = Enumerable.Empty<ValriTor>();
            }
            // Terminal identifiers are collected in the same enumeration order that
            // MapMethodCallTerminalsDirectly later uses to pair terminals by position.
            int terminalCount = callStatic.Terminals.Count();
            string[] names = new string[terminalCount];
            int i = 0;
            foreach (NationalInstruments.SourceModel.Terminal terminal in callStatic.Terminals)
            {
                names[i++] = terminal.TerminalIdentifier;
            }

            int fixedTerminals = 0;

            // Only native method calls report fixed terminals; for every other node kind all
            // terminals count as variable. For example, 5 terminals with 2 fixed pass 3 as the
            // variable count and 2 as the fixed count.
            if (callStatic is SourceModel.NativeMethodCall nativeMethodCall)
            {
                fixedTerminals = nativeMethodCall.FixedTerminals;
            }

            string overloadGroup = callStatic.NodeOverloadGroup;
            // The parent-class dependencies must be in the list before Create, which receives the
            // list itself.
            AddDependencyOnDirectParentClassIfCallParentMethod(isCallParentMethod, signatureDependencies);
            NationalInstruments.Dfir.MethodCall dfirMethodCall = NationalInstruments.Dfir.MethodCall.Create_IKnowWhatIAmDoingWithDependencies(_currentDiagram, overloads, terminalCount - fixedTerminals, fixedTerminals, target, names, overloadGroup, signatureDependencies, isCallParentMethod);
            dfirMethodCall.ResolveFailedHint = resolveFailedHint;
            MapNode(callStatic, dfirMethodCall);

            // The attribute is set on every call; it is false when the node does not implement
            // IMethodCallTargetValidity or reports itself valid on this target.
            bool isUnsupportedTarget = callStatic is SourceModel.IMethodCallTargetValidity methodCall && !methodCall.IsValidOnThisTarget;
            AttributeToken<bool> unsupportedTargetToken = dfirMethodCall.DfirRoot.GetOrCreateNamedAttributeToken<bool>(NationalInstruments.Dfir.MethodCall.UnsupportedTargetAttribute);
            dfirMethodCall.SetAttribute(unsupportedTargetToken, isUnsupportedTarget);

            if (selectedMethod.IsFunction())
            {
                // A single overload is always index 0. With several, an index is searched only for
                // non-absolute targets and is left unset when the selected method is not in the
                // list.
                if (overloads.HasExactly(1))
                {
                    dfirMethodCall.ResolvedOverload = 0;
                }
                else
                {
                    if (!target.IsAbsolute)
                    {
                        int index = overloads.IndexOf(selectedMethod);
                        if (index != -1)
                        {
                            dfirMethodCall.ResolvedOverload = index;
                        }
                    }
                }
            }

            // Terminals are mapped only after the node is created and mapped, since the mapping
            // works on dfirMethodCall's terminal list.
            MapMethodCallTerminalsDirectly(callStatic, dfirMethodCall);
            return dfirMethodCall;
        }

        /// <summary>
        /// Only parent-method calls add dependencies, and only when the graph root's declaring type
        /// is a user-defined class whose base type is set; the base type's signature dependencies
        /// against the root's block diagram are appended, and otherwise the list is left unchanged.
        /// </summary>
        private void AddDependencyOnDirectParentClassIfCallParentMethod(bool isCallParentMethod, List<SignatureDependency> signatureDependencies)
        {
            if (isCallParentMethod)
            {
                ValriTor baseType = GraphRoot.GetDeclaringType().IsUserDefinedClass() ? GraphRoot.GetDeclaringType().GetBaseType() : ValriTor.Unset;
                if (!baseType.IsUnset())
                {
                    signatureDependencies.AddRange(SignatureDependencyHelper.CreateSignatureDependenciesFromType(baseType, GraphRoot.BlockDiagram));
                }
            }
        }

        /// <summary>
        /// Visits the node.
        /// </summary>
        /// <param name="node">The node.</param>
        public virtual void VisitNode(NationalInstruments.SourceModel.Node node)
        {
            // The order of checks matters: a node implementing both plugin interfaces takes the
            // obsolete path.
            if (node is IDfirPluginProviderObsolete)
            {
                VisitPluginNodeObsolete(node);
            }
            else if (node is IDfirBuilderNodeProvider)
            {
                VisitPluginNode(node);
            }
            else if (node is IUnknownParsableInfo)
            {
                // Only UnknownNode instances are translated; other IUnknownParsableInfo nodes
                // return without creating or mapping anything.
                if (node is NationalInstruments.SourceModel.UnknownNode)
                {
                    // The terminal info built from the source terminals serves both to create the
                    // Dfir unknown node and to find its terminals by name.
                    PluginNodeTerminalInfo info = CreateExtensionNodeTerminalInfo(node);
                    var unknon = new NationalInstruments.Dfir.UnknownNode(_currentDiagram, info);
                    MapNode(node, unknon);
                    int index = 0;
                    foreach (NationalInstruments.SourceModel.Terminal terminal in node.Terminals)
                    {
                        // Each terminal is matched by identifier first and falls back to the
                        // position counter, which advances for every source terminal so the
                        // fallback stays aligned with enumeration order.
                        NationalInstruments.Dfir.Terminal t = info.GetAssociatedTerminalByName(terminal.TerminalIdentifier);
                        if (t == null)
                            t = unknon.Terminals[index];

                        NationalInstruments.Dfir.Terminal dfirTerminal = t;
                        dfirTerminal.Direction = TranslateDirection(terminal.Direction);

                        MapTerminalAndType(terminal, dfirTerminal);
                        index++;
                    }
                }
                return;
            }
            else
            {
                // Any node kind not handled above throws NotImplementedException.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Visits the configurable node.
        /// </summary>
        /// <param name="configurableNode"> The configurable node.</param>
        public void VisitConfigurableNode(ConfigurableNode configurableNode)
        {
            // Configurable nodes reuse VisitNode's dispatch, so they need a plugin interface or an
            // unknown-node form to translate.
            this.VisitNode(configurableNode);
        }

        /// <summary>
        /// Builds one terminal entry per source terminal, carrying data type, translated direction
        /// and identifier, in terminal order.
        /// </summary>
        private static PluginNodeTerminalInfo CreateExtensionNodeTerminalInfo(Connectable node)
            => new PluginNodeTerminalInfo(node.Terminals
                                          .Select(terminal =>
                                                  new CommonPluginNodeTerminalInfo { DataType = terminal.DataType, Direction = TranslateDirection(terminal.Direction), Name = terminal.TerminalIdentifier })
                                          .ToArray());

        /// <summary>
        /// Adds the specified builder node to the diagram.
        /// </summary>
        /// <param name="node">The builder node to add.</param>
        protected virtual void VisitPluginNode(NationalInstruments.SourceModel.Node node)
        {
            // The cast throws InvalidCastException for nodes lacking the interface; the callers
            // shown check for it first.
            IDfirBuilderNodeProvider builderNodeProvider = (IDfirBuilderNodeProvider)node;
            var info = CreateExtensionNodeTerminalInfo(node);

            PluginNodeDfirBuilderHelper helper = new PluginNodeDfirBuilderHelper(this._currentDiagram.DfirRoot);
            // The provider builds the node against a helper bound to the current DfirRoot, and the
            // result is then reparented into the current diagram.
            NationalInstruments.Dfir.Node dfirNode = builderNodeProvider.BuildDfirNode(info, helper);
            dfirNode.ReparentNodeInto(this._currentDiagram);

            // The group check applies only when the Dfir node has an overload group and the source
            // group is non-empty; a differing group throws InvalidOperationException before
            // anything is mapped.
            if (dfirNode is NationalInstruments.Dfir.IOverloadGroup overloadGroup
                && !string.IsNullOrEmpty(node.NodeOverloadGroup)
                && overloadGroup.OverloadGroup != node.NodeOverloadGroup)
            {
                throw new InvalidOperationException("You cannot have an overloaded source model plugin node that builds a Dfir overload plugin node of a different overload group.");
            }
            // Mapping must precede the structure visit, because VisitPluginStructure reads the
            // Dfir structure back from _map.
            MapNode(node, dfirNode);
            if(node is SourceModel.Loop loop)
            {
                // Loops and structures map their terminals in their own visits, so the terminal
                // loop below runs only for plain nodes.
                VisitLoopCore(loop);
                return;
            }
            else if(node is NationalInstruments.SourceModel.Structure sStructure)
            {
                VisitPluginStructure(sStructure);
                return;
            }
            else
            {
                //visit loop,structure would mapTerminal in there VisitLoop VisitStructure
                int index = 0;
                foreach (NationalInstruments.SourceModel.Terminal sourceModelTerminal in node.Terminals)
                {
                    // Same name-first, position-fallback pairing as for unknown nodes, with the
                    // index counting every source terminal.
                    NationalInstruments.Dfir.Terminal t = info.GetAssociatedTerminalByName(sourceModelTerminal.TerminalIdentifier);
                    if (t == null)
                        t = dfirNode.Terminals[index];
                    NationalInstruments.Dfir.Terminal dfirTerminal = t;
                    dfirTerminal.Direction = TranslateDirection(sourceModelTerminal.Direction);
                    MapTerminalAndType(sourceModelTerminal, dfirTerminal);
                    index++;
                }
            }
        }

        /// <summary>
        /// Requires a Dfir Structure already mapped for this structure; the cast throws otherwise.
        /// Nested diagrams are paired by position before VisitStructureCore runs, then border nodes
        /// and nested diagrams are visited so their contents are translated.
        /// </summary>
        private void VisitPluginStructure(NationalInstruments.SourceModel.Structure structure)
        {
            NationalInstruments.Dfir.Structure dfirStructure = (NationalInstruments.Dfir.Structure)_map.GetDfirNode(structure);

            // A count mismatch throws InvalidOperationException, which guarantees the paired
            // enumeration below covers every diagram on both sides.
            if (dfirStructure.Diagrams.Count() != structure.NestedDiagrams.Count())
            {
                throw new InvalidOperationException("Dfir structure does not have same number of nested diagrams as source model structure.");
            }
            using (IEnumerator<NestedDiagram> nestedDiagramMocEnumerator = structure.NestedDiagrams.GetEnumerator())
            {
                EnumerableViewEnumerator<NationalInstruments.Dfir.Diagram> nestedDiagramDfirEnumerator = dfirStructure.Diagrams.GetEnumerator();

                // With equal counts, both enumerators run out together; short-circuit evaluation
                // stops advancing the Dfir enumerator once the source side is exhausted.
                while (nestedDiagramMocEnumerator.MoveNext() && nestedDiagramDfirEnumerator.MoveNext())
                {
                    MapNode(nestedDiagramMocEnumerator.Current, nestedDiagramDfirEnumerator.Current);
                }
            }
            VisitStructureCore(structure, dfirStructure);

            foreach (var birderNode in structure.BorderNodes)
            {
                // Border nodes are visited after the nested diagrams are mapped, so their visits
                // can find the Dfir diagrams in _map.
                birderNode.AcceptVisitor(this);
            }
            foreach (NationalInstruments.SourceModel.NestedDiagram nestedDiagram in structure.NestedDiagrams)
            {
                nestedDiagram.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// The obsolete plugin path takes decomposition and type-propagation implementations from
        /// the node and creates a PluginNodeObsolete named by the terminal identifiers, then pairs
        /// terminals by position.
        /// </summary>
        private void VisitPluginNodeObsolete(NationalInstruments.SourceModel.Node node)
        {
            IDfirPluginProviderObsolete pluginProvider = (IDfirPluginProviderObsolete)node;
            IDecomposeImplementation decompose = pluginProvider.GetDecomposeImplementation();
            TypePropagation.ITypePropagationImplementation typePropagation = pluginProvider.GetTypePropagationImplementation();
            string[] names = node.Terminals.Select(t => t.TerminalIdentifier).ToArray();
            PluginNodeObsolete dfirPluginNode = PluginNodeObsolete.Create(_currentDiagram, decompose, typePropagation, names);

            MapNode(node, dfirPluginNode);
            CopyDirectionsAndMapTerminalsAndType(node, dfirPluginNode);
        }

        /// <summary>
        /// Purely positional pairing: source terminal k maps to Dfir terminal k, so the Dfir node
        /// needs at least as many terminals as the source node or the indexer fails.
        /// </summary>
        private void CopyDirectionsAndMapTerminalsAndType(NationalInstruments.SourceModel.Connectable node, NationalInstruments.Dfir.Node dfirNode)
        {
            int index = 0;
            foreach (NationalInstruments.SourceModel.Terminal sourceModelTerminal in node.Terminals)
            {
                NationalInstruments.Dfir.Terminal dfirTerminal = (dfirNode.Terminals[index]);
                dfirTerminal.Direction = TranslateDirection(sourceModelTerminal.Direction);
                MapTerminalAndType(sourceModelTerminal, dfirTerminal);
                index++;
            }
        }

        /// <summary>
        /// Visits the primitive.
        /// </summary>
        /// <param name="primitive">The primitive.</param>
        public virtual void VisitPrimitive(VI.SourceModel.Primitive primitive)
        {
            // Primitives that supply their own builder are routed to the plugin path instead of
            // the numeric primitive factory.
            if (primitive is IDfirBuilderNodeProvider)
            {
                VisitPluginNode(primitive);
                return;
            }
            // The Dfir primitive is chosen by the integer value of primitive.Kind.
            NationalInstruments.Dfir.Primitive dfirPrim = NationalInstruments.Dfir.Primitive.CreatePrimitiveOnDiagram((int)primitive.Kind, _currentDiagram);
            MapNode(primitive, dfirPrim);
            StandardMapTerminalsAndTypes(primitive, dfirPrim);
        }

        /// <summary>
        /// Visits the replace array subset.
        /// </summary>
        /// <param name="replaceArraySubset">The replace array subset instance.</param>
        public virtual void VisitReplaceArraySubset(VI.SourceModel.ReplaceArraySubset replaceArraySubset)
        {
            // The node is created with rank and chunk count, and NumberOfDimensions is set from
            // the same Rank.
            ReplaceArraySubsetNode replaceArraySubsetNode = ReplaceArraySubsetNode.Create(_currentDiagram, replaceArraySubset.Rank, replaceArraySubset.VerticalChunkCount);
            replaceArraySubsetNode.NumberOfDimensions = replaceArraySubset.Rank;
            MapNode(replaceArraySubset, replaceArraySubsetNode);

            MapTerminalAndType(replaceArraySubset.GetInputArrayTerminal(), replaceArraySubsetNode.ArrayInTerminal);
            MapTerminalAndType(replaceArraySubset.GetOutputArrayTerminal(), replaceArraySubsetNode.ArrayOutTerminal);

            // Each chunk pairs Rank index terminals and then one element terminal. For example,
            // Rank 2 with 3 chunks maps 6 index terminals and 3 element terminals, 11 in total
            // with the array in and out terminals.
            for (int i = 0; i < replaceArraySubset.VerticalChunkCount; i++)
            {
                for (int j = 0; j < replaceArraySubset.Rank; j++)
                {
                    MapTerminalAndType(replaceArraySubset.GetIndexTerminal(i, j), replaceArraySubsetNode.GetIndexTerminal(i, j));
                }
                MapTerminalAndType(replaceArraySubset.GetElementTerminal(i), replaceArraySubsetNode.GetElementTerminal(i));
            }
        }

        /// <summary>
        /// Visits the reshape array node.
        /// </summary>
        /// <param name="reshapeArray">The reshape array.</param>
        public void VisitReshapeArray(VI.SourceModel.ReshapeArray reshapeArray)
        {
            ReshapeArrayNode reshapeArrayNode = ReshapeArrayNode.Create(_currentDiagram, reshapeArray.VerticalChunkCount);

            MapNode(reshapeArray, reshapeArrayNode);

            MapTerminalAndType(reshapeArray.GetInputArrayTerminal(), reshapeArrayNode.ArrayInTerminal);
            MapTerminalAndType(reshapeArray.GetOutputArrayTerminal(), reshapeArrayNode.ArrayOutTerminal);

            // One dimension-size terminal is paired per chunk; 3 chunks map 3 dimension terminals
            // besides the array in and out terminals.
            for (int i = 0; i < reshapeArray.VerticalChunkCount; i++)
            {
                MapTerminalAndType(reshapeArray.GetDimensionSizeTerminal(i), reshapeArrayNode.GetDimensionTerminal(i));
            }
        }

        /// <summary>
        /// Visits the right shift register.
        /// </summary>
        /// <param name="rightRegister">The source model right shift register instance.</param>
        public void VisitRightShiftRegister(VI.SourceModel.RightShiftRegister rightRegister)
        {
            // Visiting the right register creates the whole shift-register pair on the Dfir loop
            // already mapped for the register's structure. The type comes from the right
            // register's first terminal and the history depth from its left register.
            NationalInstruments.Dfir.LeftShiftRegister leftShiftRegister = ((NationalInstruments.Dfir.Loop)_map.GetDfirNode(rightRegister.Structure)).CreateShiftRegister(
                TranslateDataType(rightRegister.Terminals.First().DataType),
                rightRegister.LeftShiftRegister.HistoryDepth);
            MapNode(rightRegister.LeftShiftRegister, leftShiftRegister);

            int i = 0;
            // History pair i maps to outer terminal i and to inner terminal i on diagram 0.
            foreach (var terminalPair in rightRegister.LeftShiftRegister.HistoryTerminals)
            {
                MapTerminalAndType(terminalPair.Outer, leftShiftRegister.GetOuterTerminal(i));
                MapTerminalAndType(terminalPair.Inner, leftShiftRegister.GetInnerTerminal(0, i));
                i++;
            }

            // The Dfir right register that comes with the created left register is mapped to the
            // source right register and its terminals are then paired by position.
            MapNode(rightRegister, leftShiftRegister.AssociatedRightShiftRegister);
            StandardMapTerminalsAndTypes(rightRegister, leftShiftRegister.AssociatedRightShiftRegister);
        }

        /// <summary>
        /// Visits the scan from string node in the source model.
        /// </summary>
        /// <param name="scanFromString">The source model scan from string instance.</param>
        public void VisitScanFromString(VI.SourceModel.ScanFromString scanFromString)
        {
            var dfirScanFromStringNode = ScanFromStringNode.Create(_currentDiagram, scanFromString.VerticalChunkCount);
            MapNode(scanFromString, dfirScanFromStringNode);
            MapTerminalAndType(scanFromString.InputStringTerminal, dfirScanFromStringNode.InputTerminal);
            MapTerminalAndType(scanFromString.FormatStringTerminal, dfirScanFromStringNode.FormatStringTerminal);
            MapTerminalAndType(scanFromString.InitialScanLocationTerminal, dfirScanFromStringNode.ScanPositionTerminal);
            MapTerminalAndType(scanFromString.ErrorInTerminal, dfirScanFromStringNode.ErrorInTerminal);
            MapTerminalAndType(scanFromString.RemainingStringTerminal, dfirScanFromStringNode.OutputTerminal);
            MapTerminalAndType(scanFromString.OffsetPastScanTerminal, dfirScanFromStringNode.ScanOffsetTerminal);
            MapTerminalAndType(scanFromString.ErrorOutTerminal, dfirScanFromStringNode.ErrorOutTerminal);

            // Zip stops at the shorter sequence, so surplus default terminals on either side stay
            // unmapped without an error.
            foreach (var t in scanFromString.ElementDefaultTerminals.Zip(dfirScanFromStringNode.ElementDefaultTerminals, Tuple.Create))
            {
                MapTerminalAndType(t.Item1, t.Item2);
            }

            // Output terminals are paired the same way, by position up to the shorter count.
            foreach (var t in scanFromString.ElementOutputTerminals.Zip(dfirScanFromStringNode.ElementOutputTerminals, Tuple.Create))
            {
                MapTerminalAndType(t.Item1, t.Item2);
            }
        }

        /// <summary>
        /// Visits the scan from file VI source model node.
        /// </summary>
        /// <param name="scanFromFile">The scan from file instance.</param>
        public void VisitScanFromFile(VI.SourceModel.ScanFromFile scanFromFile)
        {
            ScanFromFileNode dfirScanFromFileNode = ScanFromFileNode.Create(_currentDiagram, scanFromFile.VerticalChunkCount);
            MapNode(scanFromFile, dfirScanFromFileNode);
            MapTerminalAndType(scanFromFile.InputFileTerminal, dfirScanFromFileNode.InputFileTerminal);
            MapTerminalAndType(scanFromFile.FormatStringTerminal, dfirScanFromFileNode.FormatStringTerminal);
            MapTerminalAndType(scanFromFile.ErrorInTerminal, dfirScanFromFileNode.ErrorInTerminal);
            MapTerminalAndType(scanFromFile.FileOutTerminal, dfirScanFromFileNode.FileOutTerminal);
            MapTerminalAndType(scanFromFile.ErrorOutTerminal, dfirScanFromFileNode.ErrorOutTerminal);

            // As with scanning from a string, Zip pairs element terminals by position and ignores
            // any surplus on either side.
            foreach (var t in scanFromFile.ElementDefaultTerminals.Zip(dfirScanFromFileNode.ElementDefaultTerminals, Tuple.Create))
            {
                MapTerminalAndType(t.Item1, t.Item2);
            }

            foreach (var t in scanFromFile.ElementOutputTerminals.Zip(dfirScanFromFileNode.ElementOutputTerminals, Tuple.Create))
            {
                MapTerminalAndType(t.Item1, t.Item2);
            }
        }

        /// <summary>
        /// Visits the scan string for tokens.
        /// </summary>
        /// <param name="scanStringForTokens">The scan string for tokens instance.</param>
        public void VisitScanStringForTokens(VI.SourceModel.ScanStringForTokens scanStringForTokens)
        {
            ScanStringForTokensPrimitive dfirScanStringForTokensPrimitive = ScanStringForTokensPrimitive.Create(_currentDiagram);
            MapNode(scanStringForTokens, dfirScanStringForTokensPrimitive);
            StandardMapTerminalsAndTypes(scanStringForTokens, dfirScanStringForTokensPrimitive);
        }

        /// <summary>
        /// Visits the search and replace string.
        /// </summary>
        /// <param name="searchAndReplaceString">The search and replace string instance.</param>
        public void VisitSearchAndReplaceString(VI.SourceModel.SearchAndReplaceString searchAndReplaceString)
        {
            SearchAndReplaceStringPrimitive dfirScanStringForTokensPrimitive = SearchAndReplaceStringPrimitive.Create(_currentDiagram);
            MapNode(searchAndReplaceString, dfirScanStringForTokensPrimitive);
            // The regular-expression flag is copied from the source node before the terminals are
            // paired.
            dfirScanStringForTokensPrimitive.IsRegularExpression = searchAndReplaceString.IsRegularExpression;
            StandardMapTerminalsAndTypes(searchAndReplaceString, dfirScanStringForTokensPrimitive);
        }

        /// <summary>
        /// Visits the scan value.
        /// </summary>
        /// <param name="scanValue">The scan value.</param>
        public void VisitScanValue(VI.SourceModel.ScanValue scanValue)
        {
            ScanValuePrimitive scanValueNode = ScanValuePrimitive.Create(_currentDiagram);
            MapNode(scanValue, scanValueNode);
            // Each of the five terminals is paired by its named accessor, so their order on either
            // node does not matter.
            MapTerminalAndType(scanValue.GetOutputValueTerminal(), scanValueNode.ValueTerminal);
            MapTerminalAndType(scanValue.GetOutputStringTerminal(), scanValueNode.OutputStringTerminal);
            MapTerminalAndType(scanValue.GetDefaultInputTerminal(), scanValueNode.DefaultTerminal);
            MapTerminalAndType(scanValue.GetFormatStringTerminal(), scanValueNode.FormatStringTerminal);
            MapTerminalAndType(scanValue.GetInputStringTerminal(), scanValueNode.StringTerminal);
        }

        /// <summary>
        /// Represents the visit operation
        /// </summary>
        /// <param name="sourceFile">The source model source file instance.</param>
        /// <exception cref="NotSupportedException">Always thrown if reached.</exception>
        public void VisitSourceFile(NationalInstruments.SourceModel.SourceFileBase sourceFile)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Visits the manhattan wire.
        /// </summary>
        /// <param name="manhattanWire">The manhattan wire.</param>
        public void VisitManhattanWire(NationalInstruments.SourceModel.ManhattanWire manhattanWire)
        {
            // Manhattan wires take the general wire path with no extra handling.
            VisitWire(manhattanWire);
        }

        /// <summary>
        /// Visits the structure.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public void VisitStructure(NationalInstruments.SourceModel.Structure structure)
        {
            // Only structures that supply their own builder are translated; any other structure
            // reaching this visit throws NotSupportedException.
            if (structure is IDfirBuilderNodeProvider)
            {
                VisitPluginNode(structure);
                return;
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Visits the unbundle source model node.
        /// </summary>
        /// <param name="unbundle">The source model unbundle instance.</param>
        public void VisitUnbundle(VI.SourceModel.Unbundle unbundle)
        {
            throw new NotSupportedException();
        }
    }
}
