/*
 * Translates source-model method calls, plugin-provided nodes and structures, array and string
 * primitives and shift registers into Dfir nodes on _currentDiagram. Each source element is
 * recorded against its Dfir counterpart through MapNode and terminal mapping, and later steps such
 * as structure and shift-register handling read those pairings back from _map. Method calls pass
 * through VisitMethodCall into VisitMethodCallLikeNode, which picks a name and signature, builds
 * the Dfir call and maps its terminals. The front-panel and override helpers attach panel ids, a
 * runtime front-panel provider, dependencies and messages to GraphRoot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using SourceModelNativeMethodCall = NationalInstruments.VI.SourceModel.NativeMethodCall;
using DfirUnknownNode = NationalInstruments.Dfir.UnknownNode;

using Structure = NationalInstruments.SourceModel.Structure;
using Node = NationalInstruments.SourceModel.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;
using DfirTerminal = NationalInstruments.Dfir.Terminal;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.VI.Compiler;

namespace NationalInstruments.VI.DfirBuilder
{
   /// <summary>
   /// This visitor's purpose is to translate Source Model to Dfir
   /// </summary>
   public partial class VIDfirBuilder : VirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
   {
      /// <summary>
      /// Visit method call core
      /// </summary>
      /// <param name="methodCall">Method call</param>
      public override void VisitMethodCall(MocCommonMethodCall methodCall)
      {
         // A target can be present but not initialized, so two flags are kept: one for presence
         // and one for presence plus initialization.
         var doesMethodCallHaveTarget = methodCall.SelectedMethodCallTarget != null;
         // 1) compilable envoy is invalid if the method call was unresolved.
         // 2) there may be a parent method call - test case: parent method that calls lib method which becomes unbound.
         // before build dfir, a compile pass should convert all unresolved method calls to invalid methods first. 
         // 3) could be in cycle with another lib and did not get chance to resolve by this point.
         // Uninitialized unused class members test added as a regression test of different issue,
         // but would demonstrate how this could occur.
         var methodCallTargetExistsAndIsResolved = doesMethodCallHaveTarget && methodCall.SelectedMethodCallTarget.Initialized; 
         // Provider nodes build their own Dfir node and return here, so no Dfir MethodCall is
         // created for them and the name and signature logic below is skipped.
         if (methodCall is IDfirBuilderNodeProvider)
         {
            VisitPluginNode(methodCall);
            return;
         }

         CompilableDefinitionName methodCallName;
         // The call's own signature is the fallback. It is replaced only when the selected target
         // exists and is initialized.
         ValriTor signature = methodCall.Signature;

         if (doesMethodCallHaveTarget)
         {
            // The name comes from the target's envoy even when the target is not initialized, so
            // such a call gets the target's name but keeps methodCall.Signature.
            methodCallName = methodCall.SelectedMethodCallTarget.AssociatedEnvoy.GetCompilableDefinitionName();
            if (methodCallTargetExistsAndIsResolved)
            {
               signature = methodCall.SelectedMethodCallTarget.Signature;
            }
         }
         else
         {
            // With no selected target, the name is built from the call's Target with
            // CompilableDefinitionName.NoComponent as the owning component.
            methodCallName = new CompilableDefinitionName(methodCall.Target, CompilableDefinitionName.NoComponent);
         }

         // isCallParentMethod is false, so no parent-class dependency is added for ordinary method
         // calls.
         NationalInstruments.Dfir.MethodCall dfirNode = VisitMethodCallLikeNode(
            methodCall,
            signature,
            methodCallName,
            isCallParentMethod: false,
            resolveFailedHint: methodCall.GetPropertyValue<ResolveFailedHint>(NationalInstruments.SourceModel.MethodCall.ResolveFailedHintPropertySymbol));

         // This is true whenever the signature used above came from methodCall.Signature rather
         // than from an initialized target. The Dfir node is then flagged as using that cached
         // signature and as uninitialized at Dfir build.
         if (!doesMethodCallHaveTarget || !methodCallTargetExistsAndIsResolved)
         {
            dfirNode.UsingCachedSignature = true;
            dfirNode.MarkMethodCallUninitializedAtDfirBuild();
         }
      }

      /// <summary>
      /// Builds and maps a Dfir MethodCall for any call-like source node. It uses the terminal
      /// identifiers as literal values, splits the terminal count into fixed and variable parts,
      /// attaches parent-class dependencies when requested, and marks whether the call is supported
      /// on the current target.
      /// </summary>
      private NationalInstruments.Dfir.MethodCall VisitMethodCallLikeNode(
         Node callStatic,
         ValriTor methodSignature,
         CompilableDefinitionName target,
         bool isCallParentMethod,
         ResolveFailedHint resolveFailedHint)
      {
         // Terminals is enumerated twice, once to count and once to fill, so the literal array
         // lines up index by index with the terminal enumeration order.
         var terminalCount = callStatic.Terminals.Count();
         var literalValues = new string[terminalCount];
         var i = 0;
         foreach (Terminal term in callStatic.Terminals)
         {
            literalValues[i++] = term.TerminalIdentifier;
         }

         // Only native method calls report fixed terminals; every other node passes zero. For
         // example, 5 terminals with 2 fixed are passed as 3 variable and 2 fixed.
         var fixedTerminalCount = 0;
         var nativeMethodCallNode = callStatic as SourceModelNativeMethodCall;
         if (nativeMethodCallNode != null)
         {
            fixedTerminalCount = nativeMethodCallNode.FixedTerminals;
         }

         var overloadGroup = callStatic.NodeOverloadGroup;
         List<DfirDependency> dfirDependencies = new List<DfirDependency>();

         // When isCallParentMethod is false the list stays empty and is passed to Create as is.
         AddDependencyOnDirectParentClassIfCallParentMethod(isCallParentMethod, dfirDependencies);

         NationalInstruments.Dfir.MethodCall dfirNode = NationalInstruments.Dfir.MethodCall.Create_IKnowWhatIAmDoingWithDependencies(
            _currentDiagram,
            methodSignature,
            terminalCount - fixedTerminalCount,
            fixedTerminalCount,
            target,
            literalValues,
            overloadGroup,
            dfirDependencies,
            isCallParentMethod: isCallParentMethod);

         dfirNode.ResolveFailedHint = resolveFailedHint;
         // The node is mapped before its terminals are mapped directly below.
         MapNode(callStatic, dfirNode);

         // If target is invalid on the target then create a supported on target false node.
         // Else create a normal method call node.
         var callTargetValidityService = callStatic as IMethodCallTargetValidity;
         // A node that does not implement IMethodCallTargetValidity counts as valid on this
         // target.
         var isTargetValid = callTargetValidityService == null || callTargetValidityService.IsValidOnThisTarget;
         dfirNode.IsSupportedOnTarget = isTargetValid;

         MapMethodCallTerminalsDirectly(callStatic, dfirNode);

         return dfirNode;
      }

      /// <summary>
      /// Adds dependencies on the base type of GraphRoot's declaring type, but only for
      /// parent-method calls on a user-defined class; in every other case nothing is added.
      /// </summary>
      private void AddDependencyOnDirectParentClassIfCallParentMethod(bool isCallParentMethod, List<DfirDependency> dfirDependencies)
      {
         if (!isCallParentMethod)
         {
            return;
         }

         // A declaring type that is not a user-defined class yields ValriTor.Unset, which the
         // check below filters out.
         ValriTor directParentClass = GraphRoot.GetDeclaringType()
                                             .IsUserDefinedClass() ? 
            GraphRoot.GetDeclaringType().GetBaseType() : 
            ValriTor.Unset;

         if (!directParentClass.IsUnset())
         {
            // Every dependency derived from the base type is appended, scoped to GraphRoot's block
            // diagram.
            dfirDependencies.AddRange(DfirDependencyForTypeHelper.CreateDfirDependenciesFromType(directParentClass, GraphRoot.BlockDiagram));
         }
      }

      /// <summary>
      /// Visit node
      /// </summary>
      /// <param name="node">Node</param>
      /// <exception cref="NotSupportedException">When node unhandled</exception>
      public override void VisitNode(Node node)
      {
         // Provider nodes are checked first, so a node that is both a provider and an
         // unknown-parsable node is built by its plugin.
         if (node is IDfirBuilderNodeProvider)
         {
            VisitPluginNode(node);
            return;
         }
         else if (node is IUnknownParsableInfo)
         {
            // An IUnknownParsableInfo node that is not a SourceModel.UnknownNode gets no Dfir node
            // and raises no exception.
            if (node is NationalInstruments.SourceModel.UnknownNode)
            {
                // The terminal info lists the source terminals in order, carrying their data type,
                // direction and identifier.
                PluginNodeTerminalInfo terminalInfo = CreateExtensionNodeTerminalInfo(node);

                DfirUnknownNode extensionNode = new DfirUnknownNode(_currentDiagram, terminalInfo.TerminalInfos);
                MapNode(node, extensionNode);

                int i = 0;

                foreach (Terminal term in node.Terminals)
                {
                    // A terminal is matched by its identifier first. When no match is found, it
                    // falls back to the Dfir terminal at the same position as the source terminal.
                    DfirTerminal dfirTerm = terminalInfo.GetAssociatedTerminalByName(term.TerminalIdentifier) ?? extensionNode.Terminals[i];

                    // The source direction is written onto whichever Dfir terminal was chosen,
                    // including a positional fallback.
                    dfirTerm.Direction = term.Direction.ToDfirDirection();
                    MapTerminalAndType(term, dfirTerm);
                    ++i;
                }
            }
         }
         else
         {
            // The null-conditional call keeps the message readable when node is null.
            throw new NotSupportedException($"unhandled type:{node?.GetType()}");
         }
      }

      /// <summary>
      /// Produces exactly one terminal-info entry per source terminal, in the same order, with the
      /// identifier used as the name that later lookups match against.
      /// </summary>
      private static PluginNodeTerminalInfo CreateExtensionNodeTerminalInfo(Connectable node)
      {
         return new PluginNodeTerminalInfo(node.Terminals.Select(terminal => new CommonPluginNodeTerminalInfo
         {
            DataType = terminal.DataType,
            Direction = terminal.Direction.ToDfirDirection(),
            Name = terminal.TerminalIdentifier
         }).ToArray());
      }

      /// <summary>
      /// Visit plugin node
      /// </summary>
      /// <param name="node">Node</param>
      protected virtual void VisitPluginNode(Node node)
      {
         // The cast throws for non-provider nodes; every caller in this file checks for
         // IDfirBuilderNodeProvider first.
         var slaveNodeBuilder = (IDfirBuilderNodeProvider)node;
         var pluginNodeTerminalInfo = CreateExtensionNodeTerminalInfo(node);
         // The helper receives the Dfir root and _map, so the plugin can see the existing
         // source-to-Dfir mappings while it builds.
         var builderHelper = new PluginNodeDfirBuilderHelper(_currentDiagram.DfirRoot, _map);
         var slaveDfirNode = slaveNodeBuilder.BuildDfirNode(pluginNodeTerminalInfo, builderHelper);

         // Whatever diagram the plugin built the node in, it is moved into the diagram currently
         // being built.
         slaveDfirNode.ReparentNodeInto(_currentDiagram);

         var slaveNodeOverloadingInfo = slaveDfirNode as IOverloadGroup;
         // The check applies only when the Dfir node implements IOverloadGroup and the source node
         // names a non-empty overload group. An empty source group never throws.
         if (slaveNodeOverloadingInfo != null &&
             !string.IsNullOrEmpty(node.NodeOverloadGroup) &&
             slaveNodeOverloadingInfo.OverloadGroup != node.NodeOverloadGroup)
         {
            throw new InvalidOperationException("You cannot have an overloaded source model plugin node that builds a Dfir overload plugin node of a different overload group.");
         }
         
         // Mapping must happen before the structure branch, because VisitPluginStructure fetches
         // this Dfir node back through _map.GetDfirNode.
         MapNode(node, slaveDfirNode);         

         // Loops and structures return before the terminal loop below, so their terminals are not
         // mapped here.
         var loopNode = node as VI.SourceModel.Loop;
         if (loopNode != null)
         {
            VisitLoopCore(loopNode);
            return;
         }

         var structureNode = node as Structure;
         if (structureNode != null)
         {
            VisitPluginStructure(structureNode);
            return;
         }

         
         // Terminals use the same name-first, position-fallback matching as unknown nodes.
         int termIndex = 0;
         foreach (Terminal term in node.Terminals)
         {
            DfirTerminal dfirTerm = pluginNodeTerminalInfo.GetAssociatedTerminalByName(term.TerminalIdentifier) ?? slaveDfirNode.Terminals[termIndex];

            dfirTerm.Direction = term.Direction.ToDfirDirection();
            MapTerminalAndType(term, dfirTerm);
            ++termIndex;
         }
      }

      /// <summary>
      /// Requires the structure to be already mapped to a Dfir Structure. It pairs nested diagrams
      /// by position, runs the shared structure handling, and then visits border nodes before
      /// nested diagrams.
      /// </summary>
      private void VisitPluginStructure(Structure structure)
      {
         var slaveDfirNode = (NationalInstruments.Dfir.Structure)_map.GetDfirNode(structure);
            
         // The diagrams are paired positionally, so a count mismatch would mispair them and throws
         // instead.
         if (slaveDfirNode.Diagrams.Count != structure.NestedDiagrams.Count())
         {
            throw new InvalidOperationException("Dfir structure does not have same number of nested diagrams as source model structure.");
         }

         using (IEnumerator<NestedDiagram> structureDiagramEnumerator = structure.NestedDiagrams.GetEnumerator())
         using (var slaveStructureDiagramEnumerator = slaveDfirNode.Diagrams.GetEnumerator())
         {
            // The diagrams are mapped before any of them is visited, so elements visited inside a
            // nested diagram can find their Dfir diagram.
            while (structureDiagramEnumerator.MoveNext() && slaveStructureDiagramEnumerator.MoveNext())
            {
               MapNode(structureDiagramEnumerator.Current, slaveStructureDiagramEnumerator.Current);
            }
         }
         VisitStructureCore(structure, slaveDfirNode);

         // Border nodes are visited before the nested diagrams' contents.
         foreach (var borderNode in structure.BorderNodes)
         {
            borderNode.AcceptVisitor(this);
         }

         foreach (NestedDiagram nestedDiagram in structure.NestedDiagrams)
         {
            nestedDiagram.AcceptVisitor(this);
         }
      }

      /// <summary>
      /// Visit primitive core
      /// </summary>
      /// <param name="primitive">Primitive</param>
      /// <exception cref="NotSupportedException">When primitives unhandled</exception>
      public override void VisitPrimitive(NationalInstruments.VI.SourceModel.Primitive primitive)
      {
         // Only provider primitives are supported; every other primitive throws.
         if (primitive is IDfirBuilderNodeProvider)
         {
            VisitPluginNode(primitive);
            return;
         }
         else
         {
            throw new NotSupportedException($"unhandled type:{primitive?.GetType()}");
         }
      }

      /// <summary>
      /// Visit replace array subset core
      /// </summary>
      /// <param name="replaceArraySubset">Replace array subset</param>
      public override void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset)
      {
         // The node is sized by rank and chunk count. NumberOfDimensions is then set to the same
         // rank.
         var dfirNode = ReplaceArraySubsetNode.Create(_currentDiagram, replaceArraySubset.Rank, replaceArraySubset.VerticalChunkCount);
         dfirNode.NumberOfDimensions = replaceArraySubset.Rank;
         MapNode(replaceArraySubset, dfirNode);

         MapTerminalAndType(replaceArraySubset.ArrayInTerminal, dfirNode.ArrayInTerminal);
         MapTerminalAndType(replaceArraySubset.ArrayOutTerminal, dfirNode.ArrayOutTerminal);

         // Each chunk has Rank index terminals and one element-in terminal. For example, rank 2
         // with 3 chunks maps 6 index terminals, 3 element terminals and the array in and out
         // terminals, 11 in total.
         for (int i = 0; i < replaceArraySubset.VerticalChunkCount; ++i)
         {
            for (int j = 0; j < replaceArraySubset.Rank; ++j)
            {
               MapTerminalAndType(replaceArraySubset.GetIndexTerminal(i, j), dfirNode.GetIndexTerminal(i, j));
            }
            MapTerminalAndType(replaceArraySubset.GetElementInTerminal(i), dfirNode.GetElementInTerminal(i));
         }
      }

      /// <summary>
      /// Visit reshape array core
      /// </summary>
      /// <param name="reshapeArray">Reshape array</param>
      public override void VisitReshapeArray(ReshapeArray reshapeArray)
      {
         // One dimension-size terminal is created and mapped per vertical chunk.
         var dfirNode = ReshapeArrayNode.Create(_currentDiagram, reshapeArray.VerticalChunkCount);
         MapNode(reshapeArray, dfirNode);

         MapTerminalAndType(reshapeArray.ArrayInTerminal, dfirNode.ArrayInTerminal);
         MapTerminalAndType(reshapeArray.ArrayOutTerminal, dfirNode.ArrayOutTerminal);

         for (int i = 0; i < reshapeArray.VerticalChunkCount; ++i)
         {
            MapTerminalAndType(reshapeArray.GetDimensionSizeTerminal(i), dfirNode.GetDimensionSizeTerminal(i));
         }
      }

      /// <summary>
      /// Visit right shift register core
      /// </summary>
      /// <param name="rightShiftRegister">Right shift register</param>
      public override void VisitRightShiftRegister(NationalInstruments.VI.SourceModel.RightShiftRegister rightShiftRegister)
      {
         // Expects the enclosing loop to be mapped already. The shift register is created on that
         // Dfir loop from the translated outer data type and the left register's history depth,
         // and the call returns the left half.
         var leftShiftRegister = ((NationalInstruments.Dfir.Loop)_map.GetDfirNode(rightShiftRegister.Structure)).CreateShiftRegister(TranslateDataType(rightShiftRegister.OuterTerminal.DataType), rightShiftRegister.LeftShiftRegister.HistoryDepth);
         
         MapNode(rightShiftRegister.LeftShiftRegister, leftShiftRegister);

         var historyTerminals = rightShiftRegister.LeftShiftRegister.HistoryTerminals;
         var j = 0;
         // History pair j maps to outer terminal j and inner terminal (0, j); the first inner
         // index is always 0 here.
         foreach (var historyTerminalPair in historyTerminals)
         {
            MapTerminalAndType(historyTerminalPair.Outer, leftShiftRegister.GetOuterTerminal(j));
            MapTerminalAndType(historyTerminalPair.Inner, leftShiftRegister.GetInnerTerminal(0, j));
            j++;
         }
         
         // The right register is mapped to the Dfir right register that the left one created,
         // together with its terminals.
         MapNodeAndTerminals(rightShiftRegister, leftShiftRegister.AssociatedRightShiftRegister);
      }

      /// <summary>
      /// Visit scan from string core
      /// </summary>
      /// <param name="scanFromString">Scan from string</param>
      public override void VisitScanFromString(ScanFromString scanFromString)
      {
         // The Dfir node is created with the source node's chunk count, so the default-value and
         // value-out lists below should have matching lengths.
         var dfirNode = ScanFromStringNode.Create(_currentDiagram, scanFromString.VerticalChunkCount);
         MapNode(scanFromString, dfirNode);

         MapTerminalAndType(scanFromString.StringInTerminal, dfirNode.StringInTerminal);
         MapTerminalAndType(scanFromString.FormatStringTerminal, dfirNode.FormatStringTerminal);
         MapTerminalAndType(scanFromString.OffsetInTerminal, dfirNode.OffsetInTerminal);
         MapTerminalAndType(scanFromString.ErrorInTerminal, dfirNode.ErrorInTerminal);
         MapTerminalAndType(scanFromString.RemainingStringTerminal, dfirNode.RemainingStringTerminal);
         MapTerminalAndType(scanFromString.OffsetOutTerminal, dfirNode.OffsetOutTerminal);
         MapTerminalAndType(scanFromString.ErrorOutTerminal, dfirNode.ErrorOutTerminal);

         // Zip stops at the shorter sequence, so any extra terminal on either side is left
         // unmapped.
         foreach (var tuple in scanFromString.DefaultValueTerminals.Zip(dfirNode.DefaultValueTerminals, Tuple.Create))
         {
            MapTerminalAndType(tuple.Item1, tuple.Item2);
         }
         foreach (var tuple in scanFromString.ValueOutTerminals.Zip(dfirNode.ValueOutTerminals, Tuple.Create))
         {
            MapTerminalAndType(tuple.Item1, tuple.Item2);
         }
      }

      /// <summary>
      /// Visit scan from file core
      /// </summary>
      /// <param name="scanFromFile">Scan from file</param>
      public override void VisitScanFromFile(ScanFromFile scanFromFile)
      {
         // This follows the same pattern as scan from string, with a file reference in place of
         // the string and offset terminals.
         var dfirNode = ScanFromFileNode.Create(_currentDiagram, scanFromFile.VerticalChunkCount);
         MapNode(scanFromFile, dfirNode);

         MapTerminalAndType(scanFromFile.ReferenceInTerminal, dfirNode.ReferenceInTerminal);
         MapTerminalAndType(scanFromFile.FormatStringTerminal, dfirNode.FormatStringTerminal);
         MapTerminalAndType(scanFromFile.ErrorInTerminal, dfirNode.ErrorInTerminal);
         MapTerminalAndType(scanFromFile.ReferenceOutTerminal, dfirNode.ReferenceOutTerminal);
         MapTerminalAndType(scanFromFile.ErrorOutTerminal, dfirNode.ErrorOutTerminal);

         // As above, Zip pairs default-value terminals only up to the shorter list.
         foreach (var tuple in scanFromFile.DefaultValueTerminals.Zip(dfirNode.DefaultValueTerminals, Tuple.Create))
         {
            MapTerminalAndType(tuple.Item1, tuple.Item2);
         }
         foreach (var tuple in scanFromFile.ValueOutTerminals.Zip(dfirNode.ValueOutTerminals, Tuple.Create))
         {
            MapTerminalAndType(tuple.Item1, tuple.Item2);
         }
      }

      /// <summary>
      /// Visit scan string for tokens core
      /// </summary>
      /// <param name="scanStringForTokens">Scan string for tokens</param>
      public override void VisitScanStringForTokens(ScanStringForTokens scanStringForTokens)
      {
         // This node has no per-instance settings, so node and terminals are mapped in one call.
         var dfirNode = ScanStringForTokensPrimitive.Create(_currentDiagram);
         MapNodeAndTerminals(scanStringForTokens, dfirNode);
      }

      /// <summary>
      /// Visit search and replace string core
      /// </summary>
      /// <param name="searchAndReplaceString">Search and replace string</param>
      public override void VisitSearchAndReplaceString(SearchAndReplaceString searchAndReplaceString)
      {
         var dfirNode = SearchAndReplaceStringPrimitive.Create(_currentDiagram);
         // The regular-expression mode is copied before mapping so the Dfir node carries the same
         // behaviour.
         dfirNode.IsRegularExpression = searchAndReplaceString.IsRegularExpression;
         MapNodeAndTerminals(searchAndReplaceString, dfirNode);
      }

      /// <summary>
      /// Visit scan value
      /// </summary>
      /// <param name="scanValue">Scan value</param>
      public override void VisitScanValue(ScanValue scanValue)
      {
         // The five terminals are mapped one by one to their named Dfir counterparts.
         var dfirNode = ScanValuePrimitive.Create(_currentDiagram);
         MapNode(scanValue, dfirNode);

         MapTerminalAndType(scanValue.ValueOutTerminal, dfirNode.ValueOutTerminal);
         MapTerminalAndType(scanValue.RemainingStringTerminal, dfirNode.RemainingStringTerminal);
         MapTerminalAndType(scanValue.DefaultValueTerminal, dfirNode.DefaultValueTerminal);
         MapTerminalAndType(scanValue.FormatStringTerminal, dfirNode.FormatStringTerminal);
         MapTerminalAndType(scanValue.StringInTerminal, dfirNode.StringInTerminal);
      }

      /// <summary>
      /// Visit structure
      /// </summary>
      /// <param name="structure">Structure</param>
      /// <exception cref="NotSupportedException">When structure unhandled</exception>
      public override void VisitStructure(Structure structure)
      {
         // Only provider structures are supported; every other structure throws.
         if (structure is IDfirBuilderNodeProvider)
         {
            VisitPluginNode(structure);
            return;
         }
         else
         {
            throw new NotSupportedException($"unhandled type:{structure?.GetType()}");
         }
      }

      /// <summary>
      /// Ids are generated before the generator is cloned, so the clone already holds every id the
      /// front panel needs. First() throws if the panel offers no IPanelIdGeneratorProvider.
      /// </summary>
      private void SetFrontPanel(VirtualInstrument vi)
      {
         vi.FrontPanel.GenerateNeededPanelIds();
         
         // Cloning is needed here since the compiler will invalidate all 
         // panel ids generated as part of the compile pass and we will need a correct
         // cache of panel ids based off the front panel.
         var panelIdGenerator = vi.FrontPanel.QueryService<IPanelIdGeneratorProvider>().First().PanelIdGenerator.Clone();
         GraphRoot.SetPanelIdGeneratorForRuntime(panelIdGenerator);
         
         // The provider and GraphRoot share the same cloned generator instance.
         IProvideRuntimeFrontPanel frontpanelProvider = new FrontPanelProvider(vi, panelIdGenerator, _semanticTargetInfo);

         GraphRoot.SetRuntimeFrontPanelProvider(frontpanelProvider);

         // The front panel's dependencies are added as dependencies of GraphRoot on itself.
         GraphRoot.AddDependencies(GraphRoot, GetFrontPanelDependencies(vi.FrontPanel));
      }

      /// <summary>
      /// Runs lazily, yielding one runnable-existence dependency per front-panel dependency when
      /// the caller enumerates it.
      /// </summary>
      private IEnumerable<RunnableExistenceDependency> GetFrontPanelDependencies(VI.SourceModel.FrontPanel frontPanel)
      {
         foreach (IQualifiedDependency dep in frontPanel.Dependencies)
         {
            var definitionEnvoy = dep.QualifiedTargets.FirstOrDefault();

            CompilableDefinitionName definitionName;

            // An unresolved dependency still gets a name, built from its element and target name,
            // so it is tracked rather than dropped.
            if (definitionEnvoy == null)
            {
               definitionName = CreateCompilableDefinitionNameForMissingDependency(dep.Element, dep.TargetName);
            }
            else
            {
               definitionName = definitionEnvoy.GetCompilableDefinitionName();
            }

            // The name is scoped to GraphRoot's build spec together with the definition's subscope
            // and owning component.
            yield return new RunnableExistenceDependency(
               DfirDependencyName.CreateSubDefinitionName(
                  definitionName.SourceName,
                  definitionName.Subscope,
                  GraphRoot.BuildSpec,
                  definitionName.OwningComponentRuntimeName));
         }
      }

      /// <summary>
      /// Sets the must-call-parent flag when an ancestor member function with this VI's name
      /// requires overrides to call the parent. It returns quietly when there is no base-class
      /// dependency, no selected envoy, or the definition is not a GTypeDefinition.
      /// </summary>
      private void CheckMustCallParent(VirtualInstrument vi)
      {
         Dependency baseClassDependency = GetDependencyForDeclaringType(vi);

         if (baseClassDependency == null || baseClassDependency.SelectedTargetEnvoy == null)
         {
            return;
         }

         var gType = baseClassDependency.SelectedTargetEnvoy.ReferenceDefinition as GTypeDefinition;
         if (gType == null)
         {
            return;
         }

         if (gType.HasAncestorMemberFunctionWithOverridesMustCallParent(vi.Name))
         {
            GraphRoot.SetMustCallParent();
         }
      }

      /// <summary>
      /// Walks the entire base-class chain, stopping at Unset or Void, looking for a method with
      /// this VI's name. A later match overwrites an earlier one, so the most distant ancestor
      /// wins. For example, in C : B : A where both A and B define it, A's method is used.
      /// </summary>
      private void CheckOverloadedMethod(VirtualInstrument vi)
      {
         ValriTor baseMethodType = default(ValriTor);

         Envoy envoyOfbaseMethod = null;

         // step1: find method defined in base class with same name of current vi            
         ValriTor parentClass = vi.DeclaringType.GetBaseType();

         IQualifiedScope scope = ((Element)vi).GetDependencyResolutionScope();

         while (!parentClass.IsUnset() && !parentClass.IsVoid())
         {
            QualifiedName potentialOverloadedMethodName = GetPotentialOverloadedMethodName(parentClass, vi);

            Envoy candidateEnvoy = scope.Resolve(potentialOverloadedMethodName).FirstOrDefault();

            if (TryGetBaseMethodSignature(candidateEnvoy, out ValriTor baseMethodSignature))
            {
               baseMethodType = baseMethodSignature;
               envoyOfbaseMethod = candidateEnvoy;
            }

            parentClass = parentClass.GetBaseType();
         }

         // With no base method found, no dependencies, messages or signature check are added.
         if (baseMethodType.IsUnset())
         {
            return;
         }

         // envoyOfbaseMethod is assigned together with baseMethodType, so it is set whenever this
         // point is reached.
         Verifier.VerifyValueIsNotNull(envoyOfbaseMethod, "baseMethodEnvoy");
         var functionCacheService = envoyOfbaseMethod.GetFunctionDefinitionSignatureCache();
         // Dependencies on the base method are added before the reentrancy and signature checks.
         this.AddDependencyToBaseMethod(envoyOfbaseMethod, functionCacheService);     
         CheckOverrideExecutionSettings(vi, functionCacheService);            

         // Check if signature of overloaded method (the one maked with 'override') matches the method signature of base method
         ValriTor targetSignature = vi.Envoy.GetMethodCallTarget().Signature;

         // The VI's own method-call target signature is compared with the chosen base method's
         // signature.
         this.CheckOverrideSignature(targetSignature, baseMethodType);
      }

      /// <summary>
      /// Returns false when the envoy is null or its method-call target is missing or
      /// uninitialized. Otherwise the target's signature is output.
      /// </summary>
      private static bool TryGetBaseMethodSignature(Envoy baseMethodEnvoy, out ValriTor baseMethodType)
      {
         baseMethodType = default(ValriTor);
         if (baseMethodEnvoy == null)
         {
            return false;
         }

         var methodCallTarget = baseMethodEnvoy.GetMethodCallTarget();
         if (methodCallTarget != null && methodCallTarget.Initialized)
         {
            baseMethodType = methodCallTarget.Signature;
         }

         // Success is decided by comparing the output signature against ValriTor.Unset.
         return baseMethodType != ValriTor.Unset;
      }

      private static QualifiedName GetPotentialOverloadedMethodName(ValriTor baseClass, VirtualInstrument vi)
      {
         // Forms the candidate name by joining the base class's qualified type name with the VI's
         // name.
         return QualifiedName.Join(baseClass.GetTypeDefinitionQualifiedName(), vi.Name);
      }

      /// <summary>
      /// We always want to depend on the base method call target in the event it is removed from code.
      /// </summary>
      private void AddDependencyToBaseMethod(Envoy baseMethodEnvoy, FunctionDefinitionSignatureCache baseMethodCacheService)
      {
         // The dependency name uses a child build spec derived from the base method's own
         // compilable name.
         var methodCallName = baseMethodEnvoy.GetCompilableDefinitionName();
         var defName = DfirDependencyName.CreateDefinitionName(methodCallName.SourceName, GraphRoot.BuildSpec.CreateChildBuildSpec(methodCallName), methodCallName.OwningComponentRuntimeName);
         DfirDependency dfirDependency = null;

         // Two dependencies are added to GraphRoot: one on the base method's cached signature and
         // one on the base method's existence.
         dfirDependency = new MethodCallSignatureDependency(defName, baseMethodCacheService.Signature);
         GraphRoot.AddDependency(GraphRoot, dfirDependency);

         // add a runnable existence dependency to base method type
         dfirDependency = new RunnableExistenceDependency(defName);         
         GraphRoot.AddDependency(GraphRoot, dfirDependency);
      }

      /// <summary>
      /// Check the Execution settings specified by the user.
      /// </summary>
      private void CheckOverrideExecutionSettings(VirtualInstrument vi, FunctionDefinitionSignatureCache baseMethodCacheEntry)
      {
         // A missing cache entry skips the reentrancy comparison entirely.
         if (baseMethodCacheEntry == null)
         {
            return;
         }
         // A reentrancy mismatch between the override and its base method produces only an
         // Info-level Dfir message, not an error.
         if (baseMethodCacheEntry.Reentrancy != vi.Reentrancy)
         {
            GraphRoot.SetDfirMessage(MessageSeverity.Info, BuiltInMessageCategory.DfirBuild, AllModelsOfComputationErrorMessages.OverrideAndBaseMethodReentrancyMismatch);
         }
      }
   }
}
