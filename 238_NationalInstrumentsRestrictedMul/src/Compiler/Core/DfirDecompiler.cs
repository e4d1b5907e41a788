/*
 * Rebuilds a VI source model from a DFIR graph. The public entry points queue the work on the WPF
 * dispatcher, where Convert adds a new VI to the resolved project envoy and fills its block
 * diagram. Nodes are created first, by a recursive walk that dispatches on each DFIR node's exact
 * runtime type through the converter tables at the bottom, and every DFIR-to-VI pair is recorded
 * in a per-VI ConversionState. Wires are added afterwards: each DFIR terminal is resolved through
 * those records and the terminal-mapper table, and tunnels and shift registers are created as
 * wiring reaches them. Nodes without a converter become commented flat sequences, and called
 * subroutines can be converted the same way as separate VIs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Dfir = NationalInstruments.Dfir;
using SourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
   [ExcludeFromCodeCoverage]
   public partial class DfirDecompiler
   {
      /// <summary>
      /// Step between successive node positions in PositionNode, and the start coordinate of every
      /// diagram level. With 5, the first three elements of one diagram are placed at 5, 10 and 15
      /// on both axes.
      /// </summary>
      private const float NodePositionOffset = 5;
      /// <summary>
      /// Number of wires ConvertWires hands over per chunk. Each chunk is converted inside its own
      /// transaction on the VI block diagram rather than in one transaction for the whole diagram.
      /// </summary>
      private const int WireChunkSize = 1000;

      /// <summary>
      /// Full conversion. Source-based subroutine calls are retargeted and converted too, connected
      /// debug points become commented flat sequences, and every node carrying breadcrumbs shows
      /// its label.
      /// </summary>
      public static string Decompile(DfirRoot dfirRoot)
      {
         return Decompile(dfirRoot, new DecompilerSettings(true, true, true));
      }

      public static string DecompileAllSettings(DfirRoot dfirRoot, bool decompileSubdiagrams, bool convertDebugPoints, bool displayAllNodesName)
      {
         return Decompile(dfirRoot, new DecompilerSettings(decompileSubdiagrams, convertDebugPoints, displayAllNodesName));
      }

      /// <summary>
      /// Lightest variant. Subroutine calls keep their original targets and are not converted,
      /// debug points produce nothing, and breadcrumb labels are visible only on structures and
      /// data accessors.
      /// </summary>
      public static string DecompileLight(DfirRoot dfirRoot)
      {
         return Decompile(dfirRoot, new DecompilerSettings(false, false, false));
      }

      /// <summary>
      /// Returns a status string at once instead of a result. The conversion itself is queued on
      /// the application's UI dispatcher, so it runs only after this method has returned and the
      /// dispatcher reaches the queued item.
      /// </summary>
      private static string Decompile(DfirRoot dfirRoot, DecompilerSettings settings)
      {
         // A null root yields an explanatory message rather than an exception, because the
         // returned string is the only direct feedback this path gives the caller.
         if (dfirRoot == null)
         {
            return "Specified DfirRoot variable is null";
         }
         // The group identifier is taken here, on the calling thread, before queuing. Each request
         // therefore gets its own number, and that number becomes the suffix of every file name
         // generated for the request.
         Application.Current.Dispatcher.BeginInvoke(
            new Action<DfirRoot, int, DecompilerSettings>(Decompile), dfirRoot.Copy(), _groupIdentifierAllocator.GetNextIdentifier(), settings);
         return "Press Continue (F5) and patiently wait for your VI(s) to appear in the project...";
      }

      /// <summary>
      /// Runs on the dispatcher for top-level requests and is also called directly by
      /// ConvertSubDiagram. ConvertSubDiagram passes the caller's group identifier, so a VI and the
      /// subroutines converted from it share one suffix.
      /// </summary>
      private static void Decompile(DfirRoot dfirRoot, int groupIdentifier, DecompilerSettings settings)
      {
         var compiler = new DfirDecompiler(dfirRoot, groupIdentifier);
         compiler.Convert(settings);
      }

      /// <summary>
      /// Keeps the result of dfirRoot.Copy() in DfirRoot, and every later traversal reads that
      /// object. The group identifier is fixed for the lifetime of the instance.
      /// </summary>
      protected DfirDecompiler(DfirRoot dfirRoot, int groupIdentifier)
      {
         DfirRoot = dfirRoot.Copy();
         GroupIdentifier = groupIdentifier;
      }

      /// <summary>
      /// The order of steps matters. The VI must exist before any node is placed. Every node must
      /// be converted before ConvertWires, because wire mapping looks up NodeMap, DiagramMap and
      /// the two terminal maps that node conversion fills. The connector pane is configured after
      /// node conversion, so the data items created by ConvertDataAccessor are already among the
      /// VI's parameters.
      /// </summary>
      private void Convert(DecompilerSettings settings)
      {
         var dfirDiagram = DfirRoot.BlockDiagram;
         // The target envoy comes from the resolver attached to the DFIR block diagram. If the
         // resolver or its scope service is missing, targetRoot stays null and conversion stops
         // with an exception before anything is created.
         var qualifiedScopeService = ResolveUtilities.FindResolver(dfirDiagram)?.TargetScopeService;
         var targetRoot = qualifiedScopeService?.Envoy;

         if (targetRoot == null)
         {
            throw new DfirDecompileException("Unable to resolve envoy from DFIR root");
         }

         // These properties are set here rather than in the constructor because they depend on the
         // resolved envoy. Every later step reads them.
         Envoy = targetRoot;
         Host = Envoy.Host;
         VirtualInstrument = CreateVirtualInstrument(DfirRoot.BuildSpec.OutputName);
         Diagram = VirtualInstrument.BlockDiagram;

         // One ConversionState per VI. ConvertDiagram fills its maps, ConvertWires reads them, and
         // its SubDiagramMap collects the subroutine calls handled at the end of this method.
         var conversionState = new ConversionState(GroupIdentifier, settings, Host);
         ConvertDiagram(conversionState);
         ConvertWires(conversionState);

         CleanupDiagram();
         ConfigureFrontPanel();
         ConfigureConnectorPane();

         // SubDiagramMap holds each distinct subroutine target once, so a subroutine called
         // several times from this diagram is converted once by this loop.
         if (conversionState.Settings.DecompileSubdiagrams)
         {
            // SafeForEach hands each recorded method call to ConvertSubDiagram, which fetches that
            // callee's DFIR and converts it as a separate VI.
            conversionState.SubDiagramMap.SafeForEach(
               entry => ConvertSubDiagram(conversionState, entry.Value));
         }
      }

      /// <summary>
      /// The copy taken in the constructor. Node and wire conversion both traverse it.
      /// </summary>
      private DfirRoot DfirRoot { get; }
      /// <summary>
      /// Set by Convert. The new VI and its block diagram receive every converted node, wire and
      /// parameter.
      /// </summary>
      private VirtualInstrument VirtualInstrument { get; set; }
      private NationalInstruments.VI.SourceModel.BlockDiagram Diagram { get; set; }
      /// <summary>
      /// Project envoy that the new VI is added to. Host is that envoy's composition host, used to
      /// fetch shared services such as the compiler and the file-type manager.
      /// </summary>
      private Envoy Envoy { get; set; }
      private ICompositionHost Host { get; set; }
      /// <summary>
      /// Suffix source for generated file names. It is shared by the root VI and by every
      /// subroutine converted from it.
      /// </summary>
      private int GroupIdentifier { get; }

      /// <summary>
      /// Adds a new VI file reference to the envoy under a generated name, inside a committed
      /// transaction. It then returns the VI definition behind that reference. A null source file,
      /// or a definition of another type, raises an exception.
      /// </summary>
      private VirtualInstrument CreateVirtualInstrument(ExtendedQualifiedName outputName)
      {
         ILockedSourceFile sourceFile;

         using (IActiveTransaction transaction = Envoy.TransactionManager.BeginTransaction())
         {
            // The name joins the output name's last identifier with the four-digit group suffix.
            // Repeated requests on the same DFIR therefore produce distinct files instead of
            // reusing one name.
            var referenceName = GenerateQualifiedName(outputName, GroupIdentifier, Envoy.Host);
            sourceFile = Envoy.AddNewSourceFileReference(VirtualInstrument.ModelDefinitionTypeKeyword, referenceName);
            transaction.Commit();
         }

         // AddNewSourceFileReference can return null. That case is turned into an exception here,
         // before the null would be dereferenced below.
         if (sourceFile == null)
         {
            throw new DfirDecompileException("Unable to add new source file to project");
         }

         // The as-cast with a throw expression turns a definition of an unexpected type into an
         // exception instead of returning null to Convert.
         return sourceFile.Envoy.ReferenceDefinition as VirtualInstrument ?? throw new DfirDecompileException("Unable to resolve VirtualInstrument instance");
      }

      /// <summary>
      /// Sets DefaultIfUnwired on every CaseTunnel found breadth-first in the block diagram,
      /// including tunnels inside nested structures, in one transaction. ConvertWires only draws
      /// connections that DFIR has, so a case diagram can leave a tunnel without a wire; the flag
      /// is set on all such tunnels.
      /// </summary>
      private void CleanupDiagram()
      {
         using (IActiveTransaction transaction = Diagram.TransactionManager.BeginTransaction())
         {
            Diagram.GetDescendantsBreadthFirst().OfType<CaseTunnel>().SafeForEach(caseTunnel => caseTunnel.DefaultIfUnwired = true);
            transaction.Commit();
         }
      }

      /// <summary>
      /// Places elements on a diagonal using PositionNode, starting at NodePositionOffset. The
      /// stack holds the next free position of each diagram level currently being walked.
      /// </summary>
      private void LayoutDiagram()
      {
         using (IActiveTransaction transaction = Diagram.TransactionManager.BeginTransaction())
         {
            var nodePositionStack = new Stack<float>();
            nodePositionStack.Push(NodePositionOffset);

            PositionNode(Diagram, nodePositionStack);
            transaction.Commit();
         }
      }

      /// <summary>
      /// Adds the VI's DataItem parameters to the connector pane in ascending CallIndex order.
      /// ConvertDataAccessor copied CallIndex from the DFIR connector-pane index. OrderBy is
      /// stable, so items with equal CallIndex keep their order in Parameters.
      /// </summary>
      private void ConfigureConnectorPane()
      {
         using (IActiveTransaction transaction = VirtualInstrument.BlockDiagram.TransactionManager.BeginTransaction())
         {
            ConnectorPane connectorPane = VirtualInstrument.ConnectorPane;

            foreach (var dataItem in VirtualInstrument.Parameters.OfType<MocCommon.SourceModel.DataItem>().OrderBy(dataItem => dataItem.CallIndex))
            {
               connectorPane.AddParameter(dataItem);
            }

            transaction.Commit();
         }
      }

      private void ConfigureFrontPanel()
      {
      }

      /// <summary>
      /// Fetches the DFIR of a called subroutine from the shared AnyMocCompiler, keyed by the
      /// call's target build spec and that spec's output name. It then converts that DFIR into a
      /// separate VI. The compile request is awaited, so the conversion starts only once the DFIR
      /// is available.
      /// </summary>
      private async void ConvertSubDiagram(ConversionState conversionState, NationalInstruments.Dfir.MethodCall dfirMethodCall)
      {
         var buildSpec = dfirMethodCall.TargetBuildSpec;
         var outputName = buildSpec.OutputName;
         var compiler = Host.GetSharedExportedValue<AnyMocCompiler>();
         var functionalDfir =
            await compiler.GetTargetDfirAsync(new SpecAndQName(buildSpec, outputName), new CompileCancellationToken(), new ProgressToken(), "ConvertSubDiagram");

         Decompile(functionalDfir, GroupIdentifier, conversionState.Settings);
      }

      /// <summary>
      /// Builds a file name of the form identifier, underscore, group number with at least four
      /// digits, then the extension registered for the VI model type. For identifier Filter and
      /// group 7 this gives Filter_0007 followed by that extension. Group numbers above 9999 simply
      /// get more digits.
      /// </summary>
      private static QualifiedName GenerateQualifiedName(ExtendedQualifiedName name, int groupIdentifier, ICompositionHost host)
      {
         var fileTypeManager = host.GetSharedExportedValue<IFileTypeManager>();
         var fileType = fileTypeManager.GetFileTypeInfo(VirtualInstrument.ModelDefinitionTypeKeyword).FileExtension;
         return new QualifiedName(name.Name.Identifiers.Last() + "_" + groupIdentifier.ToString("D4", CultureInfo.InvariantCulture) + fileType);
      }

      /// <summary>
      /// Walks diagrams recursively. A diagram passes the same stack to each of its children. Any
      /// other element takes the top value for both Top and Left and pushes that value plus one
      /// offset, so siblings step diagonally. A structure's nested diagrams each start again at the
      /// offset on a fresh stack level. Example: a node, a structure, then a node in one diagram
      /// get 5, 10 and 15, while the structure's inner nodes get 5, 10 and so on.
      /// </summary>
      private static void PositionNode(IViewElement node, Stack<float> nodePositionStack)
      {
         var diagram = node as NationalInstruments.SourceModel.Diagram;
         if (diagram != null)
         {
            diagram.Children.SafeForEach(child => PositionNode(child, nodePositionStack));
         }
         else
         {
            var nodePosition = nodePositionStack.Pop();
            node.Top = nodePosition;
            node.Left = nodePosition;
            nodePositionStack.Push(nodePosition + NodePositionOffset);

            var structure = node as NationalInstruments.SourceModel.Structure;
            if (structure != null)
            {
               foreach (var subDiagram in structure.NestedDiagrams)
               {
                  nodePositionStack.Push(NodePositionOffset);
                  subDiagram.Children.SafeForEach(child => PositionNode(child, nodePositionStack));
                  // Popping the nested level restores the enclosing position. The structure's next
                  // nested diagram, and then its following siblings, continue from where the outer
                  // diagram left off.
                  nodePositionStack.Pop();
               }
            }
         }
      }

      /// <summary>
      /// Collects every DFIR wire in the root block diagram, at any depth, and converts them in
      /// chunks of WireChunkSize. Each chunk is committed in its own transaction.
      /// </summary>
      private void ConvertWires(ConversionState conversionState)
      {
         var wires = DfirRoot.BlockDiagram.GetAllNodes().OfType<NationalInstruments.Dfir.Wire>();
         wires.ChunkyEnumerable(WireChunkSize).SafeForEach(chunk => ConvertWires(conversionState, Diagram, chunk));
      }

      /// <summary>
      /// For each wire, finds the terminal that drives it, maps that terminal once, then maps and
      /// connects each of its immediate sinks. A source or sink that maps to null is skipped
      /// without an error; this is how single-input compound arithmetic nodes are bypassed.
      /// </summary>
      private static void ConvertWires(ConversionState conversionState, RootDiagram blockDiagram, IEnumerable<NationalInstruments.Dfir.Wire> wires)
      {
         using (IActiveTransaction transaction = blockDiagram.TransactionManager.BeginTransaction())
         {
            foreach (NationalInstruments.Dfir.Wire wire in wires.Where(wire => wire != null))
            {
               // The wire's first input terminal leads back to the DFIR node terminal that drives
               // it. The VI connection is drawn from that node terminal's counterpart.
               NationalInstruments.Dfir.Terminal dfirSourceTerminal = wire.InputTerminals.FirstOrDefault().GetImmediateSourceTerminal();
               NationalInstruments.SourceModel.WireableTerminal viSourceTerminal;

               // SourceTerminalMap is checked first. It holds the default-value constants that
               // ConvertNodeToFlatSequence created for the outputs of nodes turned into commented
               // flat sequences.
               if (!conversionState.SourceTerminalMap.TryGetValue(dfirSourceTerminal, out viSourceTerminal))
               {
                  viSourceTerminal = MapDfirTerminalToViTerminal(conversionState, dfirSourceTerminal.ParentNode, dfirSourceTerminal);
               }

               if (viSourceTerminal != null)
               {
                  // Sinks are taken from the source terminal. Each sink is mapped on its own and
                  // gets its own VI connection from the one mapped source.
                  foreach (NationalInstruments.Dfir.Terminal dfirSinkTerminal in dfirSourceTerminal.GetImmediateSinkTerminals())
                  {
                     NationalInstruments.SourceModel.WireableTerminal viSinkTerminal =
                        MapDfirTerminalToViTerminal(conversionState, dfirSinkTerminal.ParentNode, dfirSinkTerminal);

                     // A null sink, such as the input of a bypassed single-input compound node,
                     // drops only that one connection; the other sinks of the same source are
                     // still wired.
                     if (viSinkTerminal != null)
                     {
                        blockDiagram.WireBetween(viSourceTerminal, viSinkTerminal);
                     }
                  }
               }
            }

            transaction.Commit();
         }
      }

      /// <summary>
      /// Resolves a DFIR terminal to a VI terminal in three steps. First, an alias recorded for
      /// flat-sequence inputs. Second, a type-specific mapper chosen by the node's exact runtime
      /// type. Third, position: the terminal's index in the DFIR input list picks the same index in
      /// the VI input list, and likewise for outputs. For example, the second input of a DFIR add
      /// node maps to VI InputTerminals[1]. A terminal left unresolved throws.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapDfirTerminalToViTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal)
      {
         // Alias entries take precedence because the DFIR node behind them exists in the VI only
         // as a commented flat sequence with border nodes.
         if (conversionState.SinkTerminalAliasMap.TryGetValue(dfirTerminal, out NationalInstruments.SourceModel.WireableTerminal wireableTerminal))
         {
            return wireableTerminal;
         }

         // viNode may stay null. Border-node mappers such as MapTunnelTerminal and
         // MapCaseSelectorTerminal find their VI element through the parent structure instead.
         conversionState.NodeMap.TryGetValue(dfirNode, out NationalInstruments.SourceModel.Node viNode);
         // The lookup uses GetType(), so a subclass of a mapped DFIR type does not inherit its
         // mapper and falls through to the positional rule.
         _terminalMapperDelegateMap.TryGetValue(dfirNode.GetType(), out TerminalMapperDelegate terminalMapper);

         if (terminalMapper != null)
         {
            return terminalMapper(conversionState, dfirNode, dfirTerminal, viNode);
         }

         // Positional fallback for nodes without a mapper. The VI terminal sequences are turned
         // into arrays and indexed at the DFIR position.
         if (viNode != null)
         {
            var terminalIndex = dfirNode.InputTerminals.IndexOf(dfirTerminal);
            if (terminalIndex != -1)
            {
               return viNode.InputTerminals.ToArray()[terminalIndex] as NationalInstruments.SourceModel.WireableTerminal;
            }

            terminalIndex = dfirNode.OutputTerminals.IndexOf(dfirTerminal);
            if (terminalIndex != -1)
            {
               return viNode.OutputTerminals.ToArray()[terminalIndex] as NationalInstruments.SourceModel.WireableTerminal;
            }
         }

         // Reached when there is no VI node, or when the terminal is in neither terminal list of
         // the DFIR node.
         throw new DfirDecompileException("Unable to map DFIR node to VI node", dfirNode, viNode);
      }

      /// <summary>
      /// Casts to the requested type, or throws with both the requested and the actual type name in
      /// the message. A mismatch between the converter and mapper tables then shows which node type
      /// was involved.
      /// </summary>
      private static TSpecificType DowncastNode<TSpecificType>(object node) where TSpecificType : class
      {
         return node as TSpecificType ??
                throw new DfirDecompileException(string.Format(CultureInfo.InvariantCulture, "Downcast failed: Requested Type: {0} Actual type: {1}",
                                                               typeof(TSpecificType), node.GetType()));
      }

      /// <summary>
      /// Returns the VI element created for the sub-node's parent structure. The parent must
      /// already be in NodeMap, which node conversion ensures before wiring begins. A parent of
      /// another VI type throws.
      /// </summary>
      private static T MapToParentNode<T>(ConversionState conversionState, NationalInstruments.Dfir.Node dfirSubnode) where T : class
      {
         var parentNode = conversionState.NodeMap[dfirSubnode.ParentNode] as T;
         return parentNode ?? throw new DfirDecompileException("Unable to map DFIR sub-node to associated VI parent node", dfirSubnode);
      }

      /// <summary>
      /// Outer terminals map to the VI border node's primary outer terminal. Inner terminals are
      /// matched by diagram: the DFIR terminal's parent diagram is translated through DiagramMap,
      /// and the VI inner terminal on that diagram is chosen. This picks the right per-case inner
      /// terminal of a case structure. DiagramMap must hold the diagram, so AddNode and
      /// ConvertCaseStructure record diagrams when structures are built.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapBorderNodeTerminal(ConversionState conversionState, NationalInstruments.Dfir.BorderNode dfirBorderNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                        NationalInstruments.SourceModel.BorderNode viBorderNode)
      {
         var viTerminal = dfirBorderNode.IsOuter(dfirTerminal)
                             ? viBorderNode.PrimaryOuterTerminal
                             : viBorderNode.InnerTerminals.FirstOrDefault(terminal =>
                                                                             {
                                                                                NationalInstruments.SourceModel.Diagram viDiagram = conversionState.DiagramMap[dfirTerminal.ParentDiagram];
                                                                                return terminal.Diagram == viDiagram;
                                                                             });

         return viTerminal ?? throw new DfirDecompileException("Unable to map border node terminal", dfirBorderNode);
      }

      /// <summary>
      /// Converts a DFIR direction into the source-model direction for border nodes. Any value
      /// other than Input or Output throws.
      /// </summary>
      private static NationalInstruments.SourceModel.Direction MapTerminalDirection(NationalInstruments.Dfir.Direction dfirDirection)
      {
         switch (dfirDirection)
         {
            case NationalInstruments.Dfir.Direction.Input:
               return NationalInstruments.SourceModel.Direction.Input;
            case NationalInstruments.Dfir.Direction.Output:
               return NationalInstruments.SourceModel.Direction.Output;
            default:
               throw new DfirDecompileException("Unsupported terminal direction");
         }
      }

      /// <summary>
      /// Maps terminals by the fixed order of the VI select node's Terminals:
      /// SelectTrueOrFalseTerminal at 0, FTerminal at 1, STerminal at 2 and TTerminal at 3. A
      /// terminal matching none of these leaves the index at -1, which MapTerminal rejects with an
      /// exception.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapSelectTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                    NationalInstruments.SourceModel.Node viNode)
      {
         var terminalIndex = -1;
         var viSelectNode = DowncastNode<NationalInstruments.VI.SourceModel.Select>(viNode);
         var dfirSelectNode = DowncastNode<NationalInstruments.Dfir.SelectPrimitive>(dfirNode);
         var viSelectNodeTerminals = viSelectNode.Terminals.ToArray();

         if (dfirTerminal == dfirSelectNode.SelectTrueOrFalseTerminal)
         {
            terminalIndex = 0;
         }
         else if (dfirTerminal == dfirSelectNode.FTerminal)
         {
            terminalIndex = 1;
         }
         else if (dfirTerminal == dfirSelectNode.STerminal)
         {
            terminalIndex = 2;
         }
         else if (dfirTerminal == dfirSelectNode.TTerminal)
         {
            terminalIndex = 3;
         }

         return MapTerminal(viSelectNodeTerminals, terminalIndex);
      }

      /// <summary>
      /// Instance in and out terminals map by role. Property item terminals map by position,
      /// because ConvertPropertyNode configured PropertyItemTerminalsInSourceModelOrder in the same
      /// order as the DFIR PropertyItems. For example, the terminal of the third DFIR item maps to
      /// the third VI item terminal.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapPropertyNodeTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                          NationalInstruments.SourceModel.Node viNode)
      {
         var viPropertyNode = DowncastNode<MocCommon.SourceModel.PropertyNode>(viNode);
         var dfirPropertyNode = DowncastNode<NationalInstruments.Dfir.PropertyNode>(dfirNode);

         if (dfirTerminal == dfirPropertyNode.InstanceInTerminal)
         {
            return viPropertyNode.InstanceInTerminal;
         }

         if (dfirTerminal == dfirPropertyNode.InstanceOutTerminal)
         {
            return viPropertyNode.InstanceOutTerminal;
         }

         // IndexOf with a predicate finds the item whose Terminal is this one. A result of -1
         // means the terminal belongs to no property item.
         var terminalIndex =
            dfirPropertyNode.PropertyItems.ToArray().IndexOf(propertyItem => dfirTerminal == propertyItem.Terminal);
         if (terminalIndex != -1)
         {
            return viPropertyNode.PropertyItemTerminalsInSourceModelOrder.ElementAt(terminalIndex);
         }

         throw new DfirDecompileException("Unable to map property node terminal");
      }

      /// <summary>
      /// ConvertFeedbackNode maps both DFIR feedback nodes to one VI FeedbackNode, and this mapper
      /// handles the input half. The enable terminal maps to EnableTerminal; any other terminal
      /// maps to the VI input terminal.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapFeedbackInputNodeTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                               NationalInstruments.SourceModel.Node viNode)
      {
         var viFeedbackNode = DowncastNode<NationalInstruments.VI.SourceModel.FeedbackNode>(viNode);
         var dfirFeedbackInputNode = DowncastNode<NationalInstruments.Dfir.FeedbackInputNode>(dfirNode);
         var result = dfirTerminal == dfirFeedbackInputNode.EnableTerminal ? viFeedbackNode.EnableTerminal : viFeedbackNode.InputTerminal;
         return result as NationalInstruments.SourceModel.WireableTerminal;
      }

      /// <summary>
      /// Output half of the same VI FeedbackNode. The DFIR initial-value input maps to
      /// InitializerTerminal; any other terminal maps to the VI output terminal.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapFeedbackOutputNodeTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                                NationalInstruments.SourceModel.Node viNode)
      {
         var viFeedbackNode = DowncastNode<NationalInstruments.VI.SourceModel.FeedbackNode>(viNode);
         var dfirFeedbackOutputNode = DowncastNode<NationalInstruments.Dfir.FeedbackOutputNode>(dfirNode);
         var result = dfirTerminal == dfirFeedbackOutputNode.InitialValueInTerminal ? viFeedbackNode.InitializerTerminal : viFeedbackNode.OutputTerminal;
         return result as NationalInstruments.SourceModel.WireableTerminal;
      }

      /// <summary>
      /// Matches by terminal Index against the node terminals that ConvertMethodCall added. With no
      /// VI node, or no terminal of that index, the result is null and ConvertWires skips the
      /// connection.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapMethodCallTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                        NationalInstruments.SourceModel.Node viNode)
      {
         var result = viNode?.Terminals.FirstOrDefault(terminal => terminal.Index == dfirTerminal.Index);
         return result as NationalInstruments.SourceModel.WireableTerminal;
      }

      /// <summary>
      /// The DFIR array output maps to the VI node's appended-array terminal. Inputs map by
      /// position, which relies on ConvertBuildArray having grown the VI node to the DFIR input
      /// count.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapBuildArrayTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                        NationalInstruments.SourceModel.Node viNode)
      {
         var viBuildArrayNode = DowncastNode<BuildArray>(viNode);
         var dfirBuildArrayNode = DowncastNode<NationalInstruments.Dfir.BuildArrayNode>(dfirNode);

         if (dfirTerminal == dfirBuildArrayNode.ArrayOutTerminal)
         {
            return viBuildArrayNode.GetAppendedArrayTerminal() as NationalInstruments.SourceModel.WireableTerminal;
         }

         return MapTerminal(dfirTerminal, dfirBuildArrayNode.InputTerminals, viBuildArrayNode.InputTerminals);
      }

      /// <summary>
      /// The DFIR cluster output maps to the created-cluster terminal. Inputs map by position,
      /// which relies on ConvertBuildCluster having grown the VI node to the DFIR input count.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapBuildClusterTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                          NationalInstruments.SourceModel.Node viNode)
      {
         var viBuildClusterNode = DowncastNode<BuildCluster>(viNode);
         var dfirBuildClusterNode = DowncastNode<NationalInstruments.Dfir.BuildClusterNode>(dfirNode);

         if (dfirTerminal == dfirBuildClusterNode.ClusterOutTerminal)
         {
            return viBuildClusterNode.GetCreatedClusterTerminal() as NationalInstruments.SourceModel.WireableTerminal;
         }

         return MapTerminal(dfirTerminal, dfirBuildClusterNode.InputTerminals, viBuildClusterNode.InputTerminals);
      }

      /// <summary>
      /// Checks element outputs first, one per chunk, then the array input, then every index
      /// terminal by chunk and dimension. With 2 chunks and 2 dimensions, index terminals are tried
      /// in the order (0,0), (0,1), (1,0), (1,1). The counts come from the DFIR node, and
      /// ConvertArrayIndex set the VI Rank and chunk count from the same values, so the VI getters
      /// accept the same indices.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapArrayIndexTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                        NationalInstruments.SourceModel.Node viNode)
      {
         var viArrayIndexNode = DowncastNode<ArrayIndex>(viNode);
         var dfirArrayIndexNode = DowncastNode<NationalInstruments.Dfir.ArrayIndexNode>(dfirNode);
         var chunkCount = dfirArrayIndexNode.NumberOfChunks;
         var rankCount = dfirArrayIndexNode.NumberOfDimensions;

         for (var chunkIndex = 0; chunkIndex < chunkCount; chunkIndex++)
         {
            if (dfirTerminal == dfirArrayIndexNode.GetElementOutTerminal(chunkIndex))
            {
               return viArrayIndexNode.GetElementTerminal(chunkIndex);
            }
         }

         if (dfirTerminal == dfirArrayIndexNode.ArrayInTerminal)
         {
            return viArrayIndexNode.GetInputArrayTerminal() as NationalInstruments.SourceModel.WireableTerminal;
         }

         for (var chunkIndex = 0; chunkIndex < chunkCount; chunkIndex++)
         {
            for (var rankIndex = 0; rankIndex < rankCount; rankIndex++)
            {
               if (dfirTerminal == dfirArrayIndexNode.GetIndexTerminal(chunkIndex, rankIndex))
               {
                  return viArrayIndexNode.GetIndexTerminal(chunkIndex, rankIndex) as NationalInstruments.SourceModel.WireableTerminal;
               }
            }
         }

         throw new DfirDecompileException("Unable to map DFIR terminal to VI terminal");
      }

      /// <summary>
      /// Maps by the fixed order of the VI node's Terminals: array at 0, max value at 1, max index
      /// at 2, min value at 3 and min index at 4. A terminal matching none of the five leaves -1,
      /// and MapTerminal throws.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapArrayMaxAndMinTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                       NationalInstruments.SourceModel.Node viNode)
      {
         var terminalIndex = -1;
         var viMaxAndMinNode = DowncastNode<ArrayMaxAndMin>(viNode);
         var dfirMaxAndMinNode = DowncastNode<NationalInstruments.Dfir.ArrayMaxAndMinPrimitive>(dfirNode);
         var viMaxAndMinNodeTerminals = viMaxAndMinNode.Terminals.ToArray();

         if (dfirTerminal == dfirMaxAndMinNode.ArrayTerminal)
         {
            terminalIndex = 0;
         }
         else if (dfirTerminal == dfirMaxAndMinNode.MaxValueTerminal)
         {
            terminalIndex = 1;
         }
         else if (dfirTerminal == dfirMaxAndMinNode.MaxIndexTerminal)
         {
            terminalIndex = 2;
         }
         else if (dfirTerminal == dfirMaxAndMinNode.MinValueTerminal)
         {
            terminalIndex = 3;
         }
         else if (dfirTerminal == dfirMaxAndMinNode.MinIndexTerminal)
         {
            terminalIndex = 4;
         }

         return MapTerminal(viMaxAndMinNodeTerminals, terminalIndex);
      }

      /// <summary>
      /// Checks the array output and input first. Then, for each chunk, it checks that chunk's
      /// element input followed by its index terminals, one per dimension.
      /// ConvertReplaceArraySubset gave the VI node the same rank and chunk count, so each pair of
      /// indices exists on both sides.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapReplaceArraySubsetTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal, NationalInstruments.SourceModel.Node viNode)
      {
         var viReplaceArraySubsetNode = DowncastNode<ReplaceArraySubset>(viNode);
         var dfirReplaceArraySubsetNode = DowncastNode<NationalInstruments.Dfir.ReplaceArraySubsetNode>(dfirNode);
         var chunkCount = dfirReplaceArraySubsetNode.NumberOfChunks;
         var rankCount = dfirReplaceArraySubsetNode.NumberOfDimensions;

         if (dfirTerminal == dfirReplaceArraySubsetNode.ArrayOutTerminal)
         {
            return viReplaceArraySubsetNode.GetOutputArrayTerminal() as NationalInstruments.SourceModel.WireableTerminal;
         }

         if (dfirTerminal == dfirReplaceArraySubsetNode.ArrayInTerminal)
         {
            return viReplaceArraySubsetNode.GetInputArrayTerminal() as NationalInstruments.SourceModel.WireableTerminal;
         }

         for (var chunkIndex = 0; chunkIndex < chunkCount; chunkIndex++)
         {
            if (dfirTerminal == dfirReplaceArraySubsetNode.GetElementInTerminal(chunkIndex))
            {
               return viReplaceArraySubsetNode.GetElementTerminal(chunkIndex) as NationalInstruments.SourceModel.WireableTerminal;
            }

            for (var rankIndex = 0; rankIndex < rankCount; rankIndex++)
            {
               if (dfirTerminal == dfirReplaceArraySubsetNode.GetIndexTerminal(chunkIndex, rankIndex))
               {
                  return viReplaceArraySubsetNode.GetIndexTerminal(chunkIndex, rankIndex) as NationalInstruments.SourceModel.WireableTerminal;
               }
            }
         }

         throw new DfirDecompileException("Unable to map ReplaceArraySubsetNode terminal");
      }

      /// <summary>
      /// The array subset node has no chunks. After the two array terminals, each dimension
      /// contributes an index terminal and a length terminal, tried in that order.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapArraySubsetTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal, NationalInstruments.SourceModel.Node viNode)
      {
         var viArraySubsetNode = DowncastNode<ArraySubset>(viNode);
         var dfirArraySubsetNode = DowncastNode<NationalInstruments.Dfir.ArraySubsetNode>(dfirNode);
         var rankCount = dfirArraySubsetNode.NumberOfDimensions;

         if (dfirTerminal == dfirArraySubsetNode.ArrayOutTerminal)
         {
            return viArraySubsetNode.GetOutputArrayTerminal() as NationalInstruments.SourceModel.WireableTerminal;
         }

         if (dfirTerminal == dfirArraySubsetNode.ArrayInTerminal)
         {
            return viArraySubsetNode.GetInputArrayTerminal() as NationalInstruments.SourceModel.WireableTerminal;
         }

         for (var rankIndex = 0; rankIndex < rankCount; rankIndex++)
         {
            if (dfirTerminal == dfirArraySubsetNode.GetIndexTerminal(rankIndex))
            {
               return viArraySubsetNode.GetIndexTerminal(rankIndex) as NationalInstruments.SourceModel.WireableTerminal;
            }

            if (dfirTerminal == dfirArraySubsetNode.GetLengthTerminal(rankIndex))
            {
               return viArraySubsetNode.GetLengthTerminal(rankIndex) as NationalInstruments.SourceModel.WireableTerminal;
            }
         }

         throw new DfirDecompileException("Unable to map MapArraySubsetNode terminal");
      }

      /// <summary>
      /// The output, format string and initial string map by role. Every remaining terminal is
      /// looked up by position among the value inputs, whose count ConvertFormatIntoString set from
      /// NumberOfChunks.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapFormatIntoStringTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                              NationalInstruments.SourceModel.Node viNode)
      {
         var viFormatIntoStringNode = DowncastNode<FormatIntoString>(viNode);
         var dfirFormatIntoStringNode = DowncastNode<NationalInstruments.Dfir.FormatIntoStringNode>(dfirNode);

         if (dfirTerminal == dfirFormatIntoStringNode.OutputTerminal)
         {
            return viFormatIntoStringNode.ResultingStringTerminal as NationalInstruments.SourceModel.WireableTerminal;
         }

         if (dfirTerminal == dfirFormatIntoStringNode.FormatStringTerminal)
         {
            return viFormatIntoStringNode.FormatStringTerminal as NationalInstruments.SourceModel.WireableTerminal;
         }

         if (dfirTerminal == dfirFormatIntoStringNode.InputTerminal)
         {
            return viFormatIntoStringNode.InitialStringTerminal as NationalInstruments.SourceModel.WireableTerminal;
         }

         return MapTerminal(dfirTerminal, dfirFormatIntoStringNode.ValueInTerminals, viFormatIntoStringNode.ValueInTerminals);
      }

      /// <summary>
      /// A DFIR case selector has no VI node of its own. Its terminals live on the Selector border
      /// node of the VI case structure built for its parent.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapCaseSelectorTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                          NationalInstruments.SourceModel.Node viNode)
      {
         var dfirCaseSelector = DowncastNode<NationalInstruments.Dfir.CaseSelector>(dfirNode);
         var caseStructure = MapToParentNode<NationalInstruments.VI.SourceModel.CaseStructure>(conversionState, dfirCaseSelector);
         return MapBorderNodeTerminal(conversionState, dfirCaseSelector, dfirTerminal, caseStructure.Selector);
      }

      /// <summary>
      /// The DFIR loop-max node becomes the Count border node of the parent VI for loop, resolved
      /// like any border node.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapLoopMaxTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                     NationalInstruments.SourceModel.Node viNode)
      {
         var dfirLoopMax = DowncastNode<NationalInstruments.Dfir.LoopMax>(dfirNode);
         var forLoop = MapToParentNode<NationalInstruments.VI.SourceModel.ForLoop>(conversionState, dfirLoopMax);
         return MapBorderNodeTerminal(conversionState, dfirLoopMax, dfirTerminal, forLoop.Count);
      }

      /// <summary>
      /// The loop condition maps to the VI loop's condition terminal, whichever DFIR terminal is
      /// asked for.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapLoopConditionTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                           NationalInstruments.SourceModel.Node viNode)
      {
         var dfirLoopCondition = DowncastNode<NationalInstruments.Dfir.LoopCondition>(dfirNode);
         var loop = MapToParentNode<NationalInstruments.VI.SourceModel.Loop>(conversionState, dfirLoopCondition);
         return loop.Condition.NodeTerminal;
      }

      /// <summary>
      /// The loop index maps to the first component of the VI loop's Iteration element.
      /// ConvertForLoop also recorded that Iteration element in NodeMap.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapLoopIndexTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                       NationalInstruments.SourceModel.Node viNode)
      {
         var dfirLoopIndex = DowncastNode<NationalInstruments.Dfir.LoopIndex>(dfirNode);
         var loop = MapToParentNode<NationalInstruments.VI.SourceModel.Loop>(conversionState, dfirLoopIndex);
         return loop.Iteration.Components.FirstOrDefault() as NationalInstruments.SourceModel.WireableTerminal;
      }

      /// <summary>
      /// Builds the VI side of a feedback initializer that sits on a loop border. FeedbackNodeMap,
      /// filled by ConvertFeedbackNode, supplies the DFIR loop and the VI FeedbackNode. A new loop
      /// tunnel is added to that loop's VI counterpart, given the DFIR direction and registered in
      /// BorderNodeMap, and its first inner terminal is connected to the feedback node's
      /// initializer. The requested terminal is then resolved on the new tunnel like any other
      /// border node.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapFeedbackInitTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                           NationalInstruments.SourceModel.Node viNode)
      {
         var dfirBorderNode = DowncastNode<NationalInstruments.Dfir.BorderNode>(dfirNode);
         var dfirFeedbackInitNode = DowncastNode<NationalInstruments.Dfir.FeedbackInitNode>(dfirNode);
         // The FeedbackNodeMap entry exists only if ConvertFeedbackNode met the matching feedback
         // input node, and that node had this init node as its InitBorderNode.
         var dfrLoop = conversionState.FeedbackNodeMap[dfirFeedbackInitNode].Item1;
         var loop = DowncastNode<NationalInstruments.VI.SourceModel.Loop>(conversionState.NodeMap[dfrLoop]);
         var loopTunnel = LoopTunnel.Create(ElementCreateInfo.ForNew);
         loop.AddBorderNode(loopTunnel);

         // An init node that is also a Tunnel passes its auto-indexing flag on to the new VI
         // tunnel.
         if (dfirNode is NationalInstruments.Dfir.Tunnel dfirTunnel)
         {
            loopTunnel.AutoIndex = dfirTunnel.IsAutoIndexed;
         }

         if (loopTunnel == null)
         {
            throw new DfirDecompileException("Unable to create tunnel on VI structure element", loop);
         }

         ConfigureBorderNode(loopTunnel, MapTerminalDirection(dfirBorderNode.Direction));
         conversionState.BorderNodeMap.Add(dfirBorderNode, loopTunnel);

         var viFeedbackNode = conversionState.FeedbackNodeMap[dfirFeedbackInitNode].Item2;
         var viBorderNodeTerminal = loopTunnel.InnerTerminals.First();
         var viNodeTerminal = viFeedbackNode.InitializerTerminal as NationalInstruments.SourceModel.WireableTerminal;
         // The connection from the tunnel to the initializer is drawn here, on the feedback node's
         // root diagram, at the moment the tunnel is created.
         viFeedbackNode.Diagram.FindRootDiagram().WireBetween(viBorderNodeTerminal, viNodeTerminal);

         return MapBorderNodeTerminal(conversionState, dfirBorderNode, dfirTerminal, loopTunnel);
      }

      /// <summary>
      /// Creates the VI shift-register pair on first use. MakeShiftRegisters returns the right
      /// register, whose LeftShiftRegister is the other half. Both DFIR halves are entered in
      /// BorderNodeMap, so when the associated right register is mapped later it finds its VI
      /// counterpart instead of creating a second pair.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapLeftShiftRegisterTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                               NationalInstruments.SourceModel.Node viNode)
      {
         var dfirBorderNode = DowncastNode<NationalInstruments.Dfir.BorderNode>(dfirNode);

         if (!conversionState.BorderNodeMap.TryGetValue(dfirBorderNode, out NationalInstruments.SourceModel.BorderNode foundViBorderNode))
         {
            var dfirLeftShiftRegister = (NationalInstruments.Dfir.LeftShiftRegister)dfirBorderNode;
            var dfirRightShiftRegister = dfirLeftShiftRegister.AssociatedRightShiftRegister;
            // The parent loop must already be in NodeMap; ConvertForLoop and ConvertWhileLoop put
            // it there during node conversion.
            var viParentNode = conversionState.NodeMap[(NationalInstruments.Dfir.Node)dfirNode.ParentNode];
            var viLoop = DowncastNode<NationalInstruments.VI.SourceModel.Loop>(viParentNode);

            var viRightShiftRegister = viLoop.MakeShiftRegisters();

            conversionState.BorderNodeMap.Add(dfirRightShiftRegister, viRightShiftRegister);
            foundViBorderNode = viRightShiftRegister.LeftShiftRegister;
            if (foundViBorderNode == null)
            {
               throw new DfirDecompileException("Unable to create tunnel on VI structure element", viLoop);
            }

            ConfigureBorderNode(foundViBorderNode, MapTerminalDirection(dfirBorderNode.Direction));
            conversionState.BorderNodeMap.Add(dfirBorderNode, foundViBorderNode);
         }

         return MapBorderNodeTerminal(conversionState, dfirBorderNode, dfirTerminal, foundViBorderNode);
      }

      /// <summary>
      /// Mirror of MapLeftShiftRegisterTerminal for the right half. The first half to be mapped
      /// creates the pair, and the DFIR partner is registered against the VI left register so that
      /// its later mapping reuses the pair.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapRightShiftRegisterTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal, NationalInstruments.SourceModel.Node viNode)
      {
         var dfirBorderNode = DowncastNode<NationalInstruments.Dfir.BorderNode>(dfirNode);

         if (!conversionState.BorderNodeMap.TryGetValue(dfirBorderNode, out NationalInstruments.SourceModel.BorderNode foundViBorderNode))
         {
            var dfirRightShiftRegister = (NationalInstruments.Dfir.RightShiftRegister)dfirBorderNode;
            var dfirLeftShiftRegister = dfirRightShiftRegister.AssociatedLeftShiftRegister;
            var viParentNode = conversionState.NodeMap[(NationalInstruments.Dfir.Node)dfirNode.ParentNode];
            var viLoop = DowncastNode<NationalInstruments.VI.SourceModel.Loop>(viParentNode);
            var viRightShiftRegister = viLoop.MakeShiftRegisters();

            conversionState.BorderNodeMap.Add(dfirLeftShiftRegister, viRightShiftRegister.LeftShiftRegister);
            foundViBorderNode = viRightShiftRegister;
            ConfigureBorderNode(foundViBorderNode, MapTerminalDirection(dfirBorderNode.Direction));
            conversionState.BorderNodeMap.Add(dfirBorderNode, foundViBorderNode);
         }

         return MapBorderNodeTerminal(conversionState, dfirBorderNode, dfirTerminal, foundViBorderNode);
      }

      /// <summary>
      /// Creates the VI border node for a DFIR tunnel on first use and caches it in BorderNodeMap.
      /// The outer and inner terminals of one tunnel, reached by separate wires, therefore land on
      /// the same VI tunnel. The kind of border node follows the VI parent structure: flat
      /// sequences go through MapFlatSequenceTerminal, loops get a LoopTunnel, case structures get
      /// their default border node, and any other structure throws.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapTunnelTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                    NationalInstruments.SourceModel.Node viNode)
      {
         var dfirTunnel = DowncastNode<NationalInstruments.Dfir.Tunnel>(dfirNode);

         if (!conversionState.BorderNodeMap.TryGetValue(dfirTunnel, out NationalInstruments.SourceModel.BorderNode foundViBorderNode))
         {
            // The parent structure must already be in NodeMap. Every frame of a flat sequence maps
            // to the shared FlatSequence, so a tunnel on any frame finds it.
            var viParentNode = conversionState.NodeMap[(NationalInstruments.Dfir.Node)dfirNode.ParentNode];
            var viStructure = DowncastNode<NationalInstruments.SourceModel.Structure>(viParentNode);

            if (viStructure is FlatSequence)
            {
               foundViBorderNode = MapFlatSequenceTerminal(conversionState, dfirTunnel, viStructure);
            }
            else if (viStructure is NationalInstruments.VI.SourceModel.Loop)
            {
               foundViBorderNode = MapLoopTerminal(dfirTunnel, viStructure);
            }
            else if (viStructure is NationalInstruments.VI.SourceModel.CaseStructure)
            {
               // Case structures take their default border node. MapBorderNodeTerminal then picks
               // the inner terminal for the case diagram concerned.
               foundViBorderNode = viStructure.MakeDefaultBorderNode();
            }
            else
            {
               throw new DfirDecompileException("Unsupported VI structure type", viStructure);
            }

            if (foundViBorderNode == null)
            {
               throw new DfirDecompileException("Unable to create tunnel on VI structure element", viStructure);
            }

            // The direction set here also decides docking: inputs dock on the left and outputs on
            // the right, as ConfigureBorderNode shows.
            ConfigureBorderNode(foundViBorderNode, MapTerminalDirection(dfirTunnel.Direction));
            conversionState.BorderNodeMap.Add(dfirTunnel, foundViBorderNode);
         }

         return MapBorderNodeTerminal(conversionState, dfirTunnel, dfirTerminal, foundViBorderNode);
      }

      /// <summary>
      /// A compound arithmetic node with one input has no VI node, because
      /// ConvertCompoundArithmetic skips it, so the node is bypassed. Its input maps to null, which
      /// drops the incoming connection, and its output maps to whatever drives its input. For
      /// example, a one-input add between a constant and a consumer becomes a direct wire from the
      /// constant. Nodes with more inputs use positional mapping.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapCompoundArithmeticTerminal(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                                                NationalInstruments.SourceModel.Node viNode)
      {
         var dfirCompoundArithmeticNode = (CompoundArithmeticNode)dfirNode;

         if (dfirCompoundArithmeticNode.NumberOfInputs == 1)
         {
            if (dfirTerminal.IsInput)
            {
               return null;
            }

            // GetSourceTerminal leads to the node output feeding the single input, and that output
            // is mapped recursively. A chain of bypassed single-input nodes therefore collapses to
            // its first real source.
            var dfirSourceTerminal = dfirCompoundArithmeticNode.InputTerminals.First().GetSourceTerminal();
            return MapDfirTerminalToViTerminal(conversionState, dfirSourceTerminal.ParentNode, dfirSourceTerminal);
         }

         if (viNode != null)
         {
            var terminalIndex = dfirNode.InputTerminals.IndexOf(dfirTerminal);
            if (terminalIndex != -1)
            {
               return viNode.InputTerminals.ToArray()[terminalIndex] as NationalInstruments.SourceModel.WireableTerminal;
            }

            terminalIndex = dfirNode.OutputTerminals.IndexOf(dfirTerminal);
            if (terminalIndex != -1)
            {
               return viNode.OutputTerminals.ToArray()[terminalIndex] as NationalInstruments.SourceModel.WireableTerminal;
            }
         }

         throw new DfirDecompileException("Unable to map DFIR node to VI node", dfirNode, viNode);
      }

      /// <summary>
      /// Adds a new loop tunnel to the VI structure, and copies the auto-indexing flag when the
      /// DFIR border node is a tunnel. The caller sets the direction afterwards.
      /// </summary>
      private static NationalInstruments.SourceModel.BorderNode MapLoopTerminal(NationalInstruments.Dfir.BorderNode dfirBorderNode, NationalInstruments.SourceModel.Structure viStructure)
      {
         var dfirTunnel = dfirBorderNode as NationalInstruments.Dfir.Tunnel;
         var viLoopTunnel = LoopTunnel.Create(ElementCreateInfo.ForNew);
         viStructure.AddBorderNode(viLoopTunnel);

         if (dfirTunnel != null)
         {
            viLoopTunnel.AutoIndex = dfirTunnel.IsAutoIndexed;
         }

         return viLoopTunnel;
      }

      /// <summary>
      /// Index-based lookup for mappers that compute a fixed position. A negative index means no
      /// role matched, and it throws.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapTerminal(IList<NationalInstruments.SourceModel.Terminal> viTerminals, int index)
      {
         if (index < 0)
         {
            throw new DfirDecompileException("Unable to map DFIR terminal to VI terminal");
         }

         return viTerminals[index] as NationalInstruments.SourceModel.WireableTerminal;
      }

      /// <summary>
      /// Positional lookup. It finds the DFIR terminal by reference in its list and returns the VI
      /// terminal at the same position; for example, the third DFIR input returns
      /// viTerminals.ElementAt(2). A terminal not found throws. The VI list must be at least as
      /// long, which the chunk counts set during conversion provide.
      /// </summary>
      private static NationalInstruments.SourceModel.WireableTerminal MapTerminal(NationalInstruments.Dfir.Terminal dfirTerminal, IEnumerable<NationalInstruments.Dfir.Terminal> dfirTerminals, IEnumerable<NationalInstruments.SourceModel.Terminal> viTerminals)
      {
         var index = dfirTerminals.IndexOf(terminal => terminal == dfirTerminal);

         if (index == -1)
         {
            throw new DfirDecompileException("Unable to find DFIR terminal in list");
         }

         return viTerminals.ElementAt(index) as NationalInstruments.SourceModel.WireableTerminal;
      }

      /// <summary>
      /// Converts the whole DFIR block diagram in one transaction on the VI diagram. It starts from
      /// the root diagram, so top-level nodes land directly in Diagram.
      /// </summary>
      private void ConvertDiagram(ConversionState conversionState)
      {
         using (IActiveTransaction transaction = Diagram.TransactionManager.BeginTransaction())
         {
            ConvertNode(conversionState, Diagram, DfirRoot.BlockDiagram);
            transaction.Commit();
         }
      }

      /// <summary>
      /// Dispatches in a fixed order. Black-listed exact types are skipped. DFIR diagrams are
      /// flattened into their nodes, placed on the same VI diagram. Then the generic factory table
      /// is tried, then the custom converter table, and otherwise the fallback below. Both table
      /// lookups use the exact runtime type, so subclasses of listed types reach the fallback.
      /// </summary>
      private static void ConvertNode(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         Type type = dfirNode.GetType();

         // Wires are handled by ConvertWires, and feedback output and init nodes are covered by
         // ConvertFeedbackNode and MapFeedbackInitTerminal, so these types are not converted on
         // their own here.
         if (_nodeConversionBlackList.Contains(type))
         {
            return;
         }

         // Diagrams are tested with a cast rather than by exact type, so any DFIR diagram kind is
         // flattened into its nodes.
         var diagram = dfirNode as NationalInstruments.Dfir.Diagram;
         if (diagram != null)
         {
            // Children go onto the VI diagram passed in. Structure converters call ConvertNode
            // with their own nested diagram instead.
            diagram.Nodes.SafeForEach(node => ConvertNode(conversionState, viDiagram, node));
            return;
         }

         _genericNodeConverterDelegateMap.TryGetValue(type, out GenericNodeConverterDelegate genericConverter);

         if (genericConverter != null)
         {
            // Generic converters need only a factory. No settings are copied from the DFIR node,
            // and its terminals map by position unless a terminal mapper is listed for the type.
            var viNode = genericConverter(ElementCreateInfo.ForNew);
            AddNode(conversionState, viDiagram, viNode, dfirNode);
            return;
         }

         _customNodeConverterDelegateMap.TryGetValue(type, out CustomNodeConverterDelegate customConverter);

         if (customConverter != null)
         {
            customConverter(conversionState, viDiagram, dfirNode);
            return;
         }

         // Fallthrough case, convert to a flat sequence with a comment derived from the type name
         ConvertNodeToFlatSequence(conversionState, viDiagram, dfirNode, null);
      }

      /// <summary>
      /// Registers a node that has no nested diagram of its own to map.
      /// </summary>
      private static void AddNode(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.SourceModel.Node viNode, NationalInstruments.Dfir.Node dfirNode)
      {
         AddNode(conversionState, viDiagram, viNode, dfirNode, null, null);
      }

      /// <summary>
      /// Records the DFIR-to-VI node pair and, for structures, the pair of nested diagrams, then
      /// places the node on viDiagram when one is given. Callers pass a null viDiagram when the
      /// node is already placed, or when a second DFIR node shares the same VI element; then only
      /// the mapping is added. When the DFIR node carries breadcrumbs, they become a top label.
      /// </summary>
      private static void AddNode(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.SourceModel.Node viNode, NationalInstruments.Dfir.Node dfirNode,
                                  NationalInstruments.SourceModel.Diagram viNodeDiagram, NationalInstruments.Dfir.Diagram dfirNodeDiagram)
      {
         if (viNode != null)
         {
            // NodeMap.Add throws if this DFIR node is already mapped, so each DFIR node can be
            // registered only once.
            conversionState.NodeMap.Add(dfirNode, viNode);

            if (viNodeDiagram != null && dfirNodeDiagram != null)
            {
               conversionState.DiagramMap.Add(dfirNodeDiagram, viNodeDiagram);
            }

            if (viDiagram != null)
            {
               // Adding the same VI node to one diagram twice is treated as an error rather than
               // ignored.
               if (viDiagram.Components.Contains(viNode))
               {
                  throw new DfirDecompileException("Node already added to VI diagram", viNode);
               }

               viDiagram.AddNode(viNode);
            }

            // The breadcrumbs text becomes the label. A node without breadcrumbs gets no label at
            // all.
            var breadcrumbs = dfirNode.GetBreadcrumbs();
            if (breadcrumbs != null)
            {
               var labelVisibility = true;
               if (!conversionState.Settings.DisplayAllNodesName)
               {
                  // With DisplayAllNodesName off, only structures and data accessors keep a
                  // visible label; the label is still created on every other node, just hidden.
                  labelVisibility = viNode is NationalInstruments.SourceModel.Structure || viNode is MocCommon.SourceModel.DataAccessor;
               }
               CreateLabel(viNode, breadcrumbs, LabelPosition.Top, labelVisibility);
            }
         }
      }

      /// <summary>
      /// One VI FeedbackNode stands for two DFIR nodes. The input node is mapped and placed, and
      /// its OutputNode is mapped to the same VI node without placing it again. When the input node
      /// has an init border node, the pair of that node's parent loop and the VI node is kept for
      /// MapFeedbackInitTerminal, which adds the tunnel and connection during wiring.
      /// </summary>
      private static void ConvertFeedbackNode(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirFeedbackInputNode = (NationalInstruments.Dfir.FeedbackInputNode)dfirNode;
         var count = dfirFeedbackInputNode.Delay;
         var viFeedbackNode = NationalInstruments.VI.SourceModel.FeedbackNode.Create(ElementCreateInfo.ForNew);
         viFeedbackNode.DelayCount = count;
         AddNode(conversionState, viDiagram, viFeedbackNode, dfirFeedbackInputNode);
         // Passing null keeps the VI node from being added to the diagram a second time, while the
         // output node is still mapped to it.
         AddNode(conversionState, null, viFeedbackNode, dfirFeedbackInputNode.OutputNode);

         var dfirFeedbackInitNode = dfirFeedbackInputNode.InitBorderNode;
         if (dfirFeedbackInitNode != null)
         {
            conversionState.FeedbackNodeMap.Add(dfirFeedbackInitNode, Tuple.Create(dfirFeedbackInitNode.ParentLoop, viFeedbackNode));
         }
         // The enable terminal is shown only when the DFIR node has one, so
         // MapFeedbackInputNodeTerminal has a visible target for it.
         viFeedbackNode.EnableTerminalVisible = dfirFeedbackInputNode.EnableTerminal != null;
      }

      /// <summary>
      /// Source-based subroutines become VI method calls with one node terminal per DFIR terminal,
      /// in DFIR order. Any other call becomes a commented flat sequence naming the called method
      /// type.
      /// </summary>
      private static void ConvertMethodCall(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirMethodCall = (NationalInstruments.Dfir.MethodCall)dfirNode;
         if (dfirMethodCall.IsSourceBasedSubroutine)
         {
            ExtendedQualifiedName subDiagramName;

            // With subroutine conversion on, the call targets a generated name under this run's
            // group suffix, built by the same GenerateQualifiedName that CreateVirtualInstrument
            // uses. Otherwise the call keeps its original target.
            if (conversionState.Settings.DecompileSubdiagrams)
            {
               var subDiagramReferenceName = GenerateQualifiedName(dfirMethodCall.TargetName, conversionState.GroupIdentifier, viDiagram.Host);
               subDiagramName = ExtendedQualifiedName.CreateDefinitionName(subDiagramReferenceName, dfirMethodCall.TargetName.ComponentName);
            }
            else
            {
               subDiagramName = dfirMethodCall.TargetName;
            }

            var viMethodCall = MocCommonMethodCall.Create(ElementCreateInfo.ForNew);
            // Only the Name part of the extended name is stored as the call target.
            viMethodCall.Target = subDiagramName.Name;

            // Each distinct target is queued once, however many times it is called in this
            // diagram.
            if (!conversionState.SubDiagramMap.ContainsKey(subDiagramName))
            {
               conversionState.SubDiagramMap.Add(subDiagramName, dfirMethodCall);
            }

            // Inputs take small input hotspots 0, 1, 2 and so on. Outputs restart at 0 on the
            // output side, with 40 passed to CreateOutputTerminalHotspot.
            var hotspotIndex = 0U;
            foreach (NationalInstruments.Dfir.Terminal dfirTerminal in dfirMethodCall.InputTerminals)
            {
               var viTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, dfirTerminal.DataType, dfirTerminal.Name, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, hotspotIndex++));
               viMethodCall.AddTerminal(viTerminal);
            }

            hotspotIndex = 0;
            foreach (NationalInstruments.Dfir.Terminal dfirTerminal in dfirMethodCall.OutputTerminals)
            {
               var viTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, dfirTerminal.DataType, dfirTerminal.Name, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, hotspotIndex++));
               viMethodCall.AddTerminal(viTerminal);
            }

            AddNode(conversionState, viDiagram, viMethodCall, dfirNode);
         }
         else
         {
            // Calls that are not source-based get no VI node. The flat sequence records the method
            // type's user-defined name in its comment and keeps the call's connected terminals
            // wired.
            var comment = "DLL Call: " + dfirMethodCall.MethodType.GetUserDefinedName();
            ConvertNodeToFlatSequence(conversionState, viDiagram, dfirMethodCall, comment);
         }
      }

      /// <summary>
      /// Adds a free-standing comment with the given text to the VI diagram.
      /// </summary>
      private static void CreateComment(NationalInstruments.SourceModel.Diagram viDiagram, string text)
      {
         var comment = MocCommon.SourceModel.Comment.Create(ElementCreateInfo.ForNew);
         comment.Text = text;
         viDiagram.AddContent(comment);
      }

      /// <summary>
      /// Creates the node's label, then sets its position and visibility.
      /// </summary>
      private static void CreateLabel(NationalInstruments.SourceModel.Node viNode, string labelText, LabelPosition labelPosition, bool visibility)
      {
         viNode.CreateLabel().Text = labelText;
         viNode.SetLabelPosition(labelPosition);
         viNode.SetLabelVisible(visibility);
      }

      /// <summary>
      /// Builds a VI property node whose item count matches the DFIR node, then copies each item's
      /// property, data type and direction by position. MapPropertyNodeTerminal depends on this
      /// same ordering.
      /// </summary>
      private static void ConvertPropertyNode(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirPropertyNode = (NationalInstruments.Dfir.PropertyNode)dfirNode;
         var dfirPropertyItems = dfirPropertyNode.PropertyItems.ToArray();
         var viPropertyNode = MocCommon.SourceModel.PropertyNode.Create(ElementCreateInfo.ForNew);

         viPropertyNode.InstanceDataType = dfirPropertyNode.InstanceDataType;
         viPropertyNode.HasErrorTerminals = dfirPropertyNode.HasErrorTerminals;
         // The vertical chunk count is set to the DFIR item count, and the loop below pairs each
         // VI item terminal with the DFIR item at the same position.
         viPropertyNode.SetVerticalChunkCount(dfirPropertyItems.Length);

         var index = 0;
         foreach (PropertyItemTerminal viTerminal in viPropertyNode.PropertyItemTerminalsInSourceModelOrder)
         {
            var dfirTerminalWrapper = dfirPropertyItems[index++];
            var dfirTerminal = dfirTerminalWrapper.Terminal;
            viTerminal.Property = dfirTerminalWrapper.Property;
            viTerminal.DataType = dfirTerminal.DataType;
            viTerminal.Direction = MapDfirToViSourceModelDirection(dfirTerminal.Direction);
         }

         AddNode(conversionState, viDiagram, viPropertyNode, dfirNode);
      }

      /// <summary>
      /// Picks the VI growable node for the DFIR mode and grows it to the DFIR input count. For
      /// example, Multiply mode with three inputs gives a VI Multiply node with three inputs. Modes
      /// not listed throw.
      /// </summary>
      private static void ConvertCompoundArithmetic(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirCompoundArithmeticNode = (CompoundArithmeticNode)dfirNode;
         GrowableArithmeticNode viNode;

         // A single-input compound node gets no VI node. MapCompoundArithmeticTerminal routes its
         // output straight to its input's source.
         if (dfirCompoundArithmeticNode.NumberOfInputs == 1)
         {
            return;
         }

         switch (dfirCompoundArithmeticNode.Mode)
         {
            case CompoundArithmeticNodeMode.Add:
               viNode = Add.Create(ElementCreateInfo.ForNew);
               break;
            case CompoundArithmeticNodeMode.Multiply:
               viNode = Multiply.Create(ElementCreateInfo.ForNew);
               break;
            case CompoundArithmeticNodeMode.And:
               viNode = LogicalAnd.Create(ElementCreateInfo.ForNew);
               break;
            case CompoundArithmeticNodeMode.Or:
               viNode = LogicalOr.Create(ElementCreateInfo.ForNew);
               break;
            case CompoundArithmeticNodeMode.Xor:
               viNode = LogicalExclusiveOr.Create(ElementCreateInfo.ForNew);
               break;
            default:
               throw new DfirDecompileException("Unsupported compound arithmetic node mode");
         }

         viNode.SetVerticalChunkCount(dfirCompoundArithmeticNode.NumberOfInputs);
         AddNode(conversionState, viDiagram, viNode, dfirNode);
      }

      /// <summary>
      /// A DFIR Frame becomes a one-frame flat sequence. The frame's diagram is mapped to the new
      /// frame diagram, and its contents are converted into it.
      /// </summary>
      private static void ConvertFrame(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirFrame = DowncastNode<NationalInstruments.Dfir.Frame>(dfirNode);

         var viFlatSequence = FlatSequence.Create(ElementCreateInfo.ForNew);
         var viFlatSequenceDiagram = FlatSequenceDiagram.Create(ElementCreateInfo.ForNew);

         viFlatSequence.AddFrame(viFlatSequenceDiagram);

         // The frame and its diagram are mapped together, so tunnels on the frame can resolve
         // their inner terminals through DiagramMap.
         AddNode(conversionState, viDiagram, viFlatSequence, dfirFrame, viFlatSequenceDiagram, dfirFrame.Diagram);

         ConvertNode(conversionState, viFlatSequenceDiagram, dfirFrame.Diagram);
      }

      /// <summary>
      /// A chain of DFIR frames becomes one VI flat sequence. ConvertNode reaches every frame of
      /// the chain, so the first frame visited builds the whole sequence and the others return at
      /// the NodeMap check. Example: with frames A, B and C, visiting B first walks back to A and
      /// converts A, B and C in order; visiting A or C afterwards returns at once.
      /// </summary>
      private static void ConvertFlatSequenceFrame(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirFlatSequenceFrame = DowncastNode<NationalInstruments.Dfir.FlatSequenceFrame>(dfirNode);

         if (conversionState.NodeMap.ContainsKey(dfirFlatSequenceFrame))
         {
            return;
         }

         // Walk back to the first frame of the sequence.
         while (dfirFlatSequenceFrame.PreviousFrame != null)
         {
            dfirFlatSequenceFrame = dfirFlatSequenceFrame.PreviousFrame;
         }

         var viFlatSequence = FlatSequence.Create(ElementCreateInfo.ForNew);

         while (dfirFlatSequenceFrame != null)
         {
            var viFlatSequenceDiagram = FlatSequenceDiagram.Create(ElementCreateInfo.ForNew);

            viFlatSequence.AddFrame(viFlatSequenceDiagram);

            // Each frame is mapped to the shared FlatSequence with its own diagram pair. The
            // sequence is placed on viDiagram only on the first pass, because viDiagram is cleared
            // at the end of each pass.
            AddNode(conversionState, viDiagram, viFlatSequence, dfirFlatSequenceFrame, viFlatSequenceDiagram, dfirFlatSequenceFrame.Diagram);

            ConvertNode(conversionState, viFlatSequenceDiagram, dfirFlatSequenceFrame.Diagram);

            dfirFlatSequenceFrame = dfirFlatSequenceFrame.NextFrame;

            viDiagram = null;
         }
      }

      /// <summary>
      /// Maps the loop and its nested diagram. It then maps the DFIR LoopIndex to the VI Iteration
      /// element without placing it, since that element comes from the VI loop. Finally it converts
      /// the loop body into the nested diagram.
      /// </summary>
      private static void ConvertForLoop(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirForLoop = DowncastNode<NationalInstruments.Dfir.ForLoop>(dfirNode);
         var viForLoop = NationalInstruments.VI.SourceModel.ForLoop.Create(ElementCreateInfo.ForNew);

         AddNode(conversionState, viDiagram, viForLoop, dfirForLoop, viForLoop.NestedDiagram, dfirForLoop.Diagram);
         AddNode(conversionState, null, viForLoop.Iteration, dfirForLoop.LoopIndex);

         ConvertNode(conversionState, viForLoop.NestedDiagram, dfirForLoop.Diagram);
      }

      /// <summary>
      /// Same as ConvertForLoop but without an iteration mapping. Terminals of a DFIR loop index
      /// inside it still resolve through MapLoopIndexTerminal and the parent loop.
      /// </summary>
      private static void ConvertWhileLoop(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirWhileLoop = DowncastNode<NationalInstruments.Dfir.WhileLoop>(dfirNode);
         var viWhileLoop = NationalInstruments.VI.SourceModel.WhileLoop.Create(ElementCreateInfo.ForNew);

         AddNode(conversionState, viDiagram, viWhileLoop, dfirWhileLoop, viWhileLoop.NestedDiagram, dfirWhileLoop.Diagram);

         ConvertNode(conversionState, viWhileLoop.NestedDiagram, dfirWhileLoop.Diagram);
      }

      /// <summary>
      /// Creates the VI case structure with the selector's data type, then one VI case per DFIR
      /// case diagram, in the same order. Each case gets the selector range whose DiagramIndex
      /// equals its position, and is marked default when that position equals DefaultDiagramIndex.
      /// It is entered in DiagramMap before its contents are converted, so tunnels inside it can be
      /// resolved by MapBorderNodeTerminal.
      /// </summary>
      private static void ConvertCaseStructure(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirCaseStructure = DowncastNode<NationalInstruments.Dfir.CaseStructure>(dfirNode);
         var viCaseStructure = NationalInstruments.VI.SourceModel.CaseStructure.Create(ElementCreateInfo.ForNew);
         // The type of the DFIR selector's first outer terminal becomes the VI selector type.
         var caseSelector = dfirCaseStructure.Selector.GetOuterTerminal(0);
         var selectorType = caseSelector.DataType;

         viCaseStructure.SelectorType = selectorType;
         // Mapped without a nested diagram pair, because each case diagram is added to DiagramMap
         // in the loop below.
         AddNode(conversionState, viDiagram, viCaseStructure, dfirCaseStructure);

         var index = 0;
         foreach (NationalInstruments.Dfir.Diagram dfirSubDiagram in dfirCaseStructure.Diagrams)
         {
            var viCaseDiagram = CaseDiagram.Create(ElementCreateInfo.ForNew);
            // Inserting at the running index keeps VI case order equal to DFIR diagram order,
            // which the range and default lookups rely on.
            viCaseStructure.InsertCase(index, viCaseDiagram);
            conversionState.DiagramMap.Add(dfirSubDiagram, viCaseDiagram);
            // Only the first matching range is copied. A case with no matching range gets no
            // range.
            var firstRange = dfirCaseStructure.Selector.Ranges.FirstOrDefault(range => range.DiagramIndex == index);

            if (firstRange != null)
            {
               viCaseDiagram.AddRange(firstRange.Range);
            }

            // Each case is selected as it is built, so the last case is the selected one when the
            // loop ends.
            viCaseStructure.SelectedCase = viCaseDiagram;

            if (index == dfirCaseStructure.Selector.DefaultDiagramIndex)
            {
               viCaseStructure.DefaultCase = viCaseDiagram;
            }

            ConvertNode(conversionState, viCaseDiagram, dfirSubDiagram);
            index++;
         }
      }

      /// <summary>
      /// Only the dimension count is copied from the DFIR node; sizes and the element value arrive
      /// through wires mapped by position.
      /// </summary>
      private static void ConvertInitArray(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirInitArray = DowncastNode<NationalInstruments.Dfir.InitializeArrayNode>(dfirNode);
         var viInitArray = InitializeArray.Create(ElementCreateInfo.ForNew);
         viInitArray.SetVerticalChunkCount(dfirInitArray.NumberOfDimensions); // Only require one input per dimension, allow user to add more.
         AddNode(conversionState, viDiagram, viInitArray, dfirNode);
      }

      /// <summary>
      /// Copies the concatenate flag and grows the node to the DFIR input count, so
      /// MapBuildArrayTerminal can map inputs by position.
      /// </summary>
      private static void ConvertBuildArray(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirBuildArray = DowncastNode<NationalInstruments.Dfir.BuildArrayNode>(dfirNode);
         var viBuildArray = BuildArray.Create(ElementCreateInfo.ForNew);
         viBuildArray.ConcatenateInputsIsRequested = dfirBuildArray.ConcatenateInputsIsRequested;
         viBuildArray.SetVerticalChunkCount(dfirBuildArray.NumberOfInputs);
         AddNode(conversionState, viDiagram, viBuildArray, dfirNode);
      }

      /// <summary>
      /// Grows the VI node to the DFIR input count, keeping the positional mapping in
      /// MapBuildClusterTerminal within range.
      /// </summary>
      private static void ConvertBuildCluster(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirBuildCluster = DowncastNode<NationalInstruments.Dfir.BuildClusterNode>(dfirNode);
         var viBuildCluster = BuildCluster.Create(ElementCreateInfo.ForNew);
         viBuildCluster.SetVerticalChunkCount(dfirBuildCluster.NumberOfInputs);
         AddNode(conversionState, viDiagram, viBuildCluster, dfirNode);
      }

      /// <summary>
      /// Chooses one of four VI add/subtract primitives from the DFIR node's IsSigned and IsBoolean
      /// flags: signed bool, signed numeric, unsigned bool or unsigned numeric.
      /// </summary>
      private static void ConvertAddSubNode(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirAddSub = DowncastNode<AddSubNode>(dfirNode);
         AddSub AddSubPrimitive;
         if (dfirAddSub.IsSigned)
         {
            AddSubPrimitive = dfirAddSub.IsBoolean ? AddSubSignedBool.Create(ElementCreateInfo.ForNew) : (AddSub)AddSubSignedNumeric.Create(ElementCreateInfo.ForNew);
         }
         else
         {
            AddSubPrimitive = dfirAddSub.IsBoolean ? AddSubUnsignedBool.Create(ElementCreateInfo.ForNew) : (AddSub)AddSubUnsignedNumeric.Create(ElementCreateInfo.ForNew);
         }
         AddNode(conversionState, viDiagram, AddSubPrimitive, dfirNode);
      }

      /// <summary>
      /// Copies the DFIR internal state into the VI node's configuration, then checks that the VI
      /// node reports an equal state. If the copy changed anything it throws, rather than placing a
      /// node whose configuration differs from the DFIR one.
      /// </summary>
      private static void ConvertDsp48E(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirDsp48E = DowncastNode<Dsp48ENode>(dfirNode);
         var viDsp48E = Dsp48E.Create(ElementCreateInfo.ForNew);

         viDsp48E.UpdateSourceModeConfigurations(dfirDsp48E.InternalState);
         if (!viDsp48E.InternalState.Equals(dfirDsp48E.InternalState))
         {
            throw new DfirDecompileException("VI and DFIR DSP48E Internal states are different", dfirDsp48E, viDsp48E);
         }

         AddNode(conversionState, viDiagram, viDsp48E, dfirNode);
      }

      /// <summary>
      /// Rank and chunk count come from the DFIR node, so the index and element getters used by
      /// MapArrayIndexTerminal accept the same chunk and dimension indices.
      /// </summary>
      private static void ConvertArrayIndex(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirArrayIndex = DowncastNode<NationalInstruments.Dfir.ArrayIndexNode>(dfirNode);
         var viArrayIndex = ArrayIndex.Create(ElementCreateInfo.ForNew);
         viArrayIndex.Rank = dfirArrayIndex.NumberOfDimensions;
         viArrayIndex.SetVerticalChunkCount(dfirArrayIndex.NumberOfChunks);
         AddNode(conversionState, viDiagram, viArrayIndex, dfirNode);
      }

      /// <summary>
      /// Rank and chunk count come from the DFIR node, so MapReplaceArraySubsetTerminal can request
      /// the same element and index terminals on the VI node.
      /// </summary>
      private static void ConvertReplaceArraySubset(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirReplaceArraySubset = DowncastNode<NationalInstruments.Dfir.ReplaceArraySubsetNode>(dfirNode);
         var viReplaceArraySubset = ReplaceArraySubset.Create(ElementCreateInfo.ForNew);
         viReplaceArraySubset.Rank = dfirReplaceArraySubset.NumberOfDimensions;
         viReplaceArraySubset.SetVerticalChunkCount(dfirReplaceArraySubset.NumberOfChunks);
         AddNode(conversionState, viDiagram, viReplaceArraySubset, dfirNode);
      }

      /// <summary>
      /// Only the rank is set. MapArraySubsetTerminal asks for one index and one length terminal
      /// per dimension.
      /// </summary>
      private static void ConvertArraySubset(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirArraySubset = DowncastNode<NationalInstruments.Dfir.ArraySubsetNode>(dfirNode);
         var viArraySubset = ArraySubset.Create(ElementCreateInfo.ForNew);
         viArraySubset.Rank = dfirArraySubset.NumberOfDimensions;
         AddNode(conversionState, viDiagram, viArraySubset, dfirNode);
      }

      /// <summary>
      /// Grows the node to one input per DFIR dimension, then recalculates its height after the
      /// change.
      /// </summary>
      private static void ConvertReshapeArray(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirReshapeArray = DowncastNode<NationalInstruments.Dfir.ReshapeArrayNode>(dfirNode);
         var viReshapeArray = ReshapeArray.Create(ElementCreateInfo.ForNew);
         viReshapeArray.SetVerticalChunkCount(dfirReshapeArray.NumberOfDimensions);
         viReshapeArray.RecalculateNodeHeight();
         AddNode(conversionState, viDiagram, viReshapeArray, dfirReshapeArray);
      }

      /// <summary>
      /// Creates a VI constant of the DFIR data type. It holds the DFIR value, or, when the DFIR
      /// constant has none, a default value with arrays allocated. LiteralHelpers.CreateConstant
      /// receives the target diagram, and AddNode is given null so that it only records the
      /// mapping.
      /// </summary>
      private static void ConvertConstant(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirConstant = DowncastNode<NationalInstruments.Dfir.Constant>(dfirNode);
         var dfirDataType = dfirConstant.DataType;
         var dfirDefaultValue = dfirConstant.Value;
         var viDefaultValue = dfirDefaultValue ?? dfirDataType.CreateDefaultValueAllocatingArrays();
         var viConstant = LiteralHelpers.CreateConstant(viDiagram, dfirDataType, viDefaultValue);

         AddNode(conversionState, null, viConstant, dfirConstant);
      }

      /// <summary>
      /// When ConvertDebugPoints is off, debug points produce nothing. A connected debug point
      /// becomes a commented flat sequence that keeps its connections, labelled with the
      /// source-model ids of the node feeding it. An unconnected one becomes a plain comment with
      /// its own ids.
      /// </summary>
      private static void ConvertDebugPoint(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         if (!conversionState.Settings.ConvertDebugPoints)
         {
            // Do not show Debug Points
            return;
         }

         var dfirDebugPoint = DowncastNode<NationalInstruments.Dfir.DebugPoint>(dfirNode);
         var dfirInputTerminal = dfirDebugPoint.InputTerminals.FirstOrDefault();

         // Connected means the debug point's first input has a source; the comment then names that
         // source node's ids rather than the debug point's own.
         if (dfirInputTerminal != null && dfirInputTerminal.IsConnected)
         {
            var comment = "DebugPoint: " + FormatSourceModelIds(dfirInputTerminal.ConnectedTerminal.ParentNode.SourceModelIds);
            ConvertNodeToFlatSequence(conversionState, viDiagram, dfirNode, comment);
         }
         else
         {
            var comment = "DebugPoint: " + FormatSourceModelIds(dfirDebugPoint.SourceModelIds);
            CreateComment(viDiagram, comment);
         }
      }

      /// <summary>
      /// Fallback for DFIR nodes with no VI counterpart: a one-frame flat sequence carrying a
      /// comment, which is the custom text or else the DFIR type name. Each connected input becomes
      /// an input border node, recorded in SinkTerminalAliasMap so incoming wires end at its outer
      /// terminal. Each connected output becomes a labelled default-value constant inside the
      /// frame, recorded in SourceTerminalMap so outgoing wires start from it.
      /// </summary>
      private static void ConvertNodeToFlatSequence(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode, string customComment)
      {
         var viFlatSequence = FlatSequence.Create(ElementCreateInfo.ForNew);
         var viFlatSequenceDiagram = FlatSequenceDiagram.Create(ElementCreateInfo.ForNew);
         viFlatSequence.AddFrame(viFlatSequenceDiagram);
         // AddContent places the sequence without registering it in NodeMap. Wiring reaches it
         // only through the two terminal maps filled below.
         viDiagram.AddContent(viFlatSequence);
         var typeName = customComment ?? dfirNode.GetType().ToString();
         CreateComment(viFlatSequenceDiagram, typeName);

         foreach (NationalInstruments.Dfir.Terminal dfirTerminal in (dfirNode.InputTerminals.Where(terminal => terminal.IsConnected)))
         {
            // One border node per connected input, made between the sequence's own diagram and its
            // single frame diagram.
            var viBorderNode = viFlatSequence.MakeDefaultBorderNode(viFlatSequence.Diagram, viFlatSequenceDiagram);
            ConfigureBorderNode(viBorderNode, NationalInstruments.SourceModel.Direction.Input);
            // The first outer terminal becomes the sink for the DFIR wire that ended at this
            // input.
            conversionState.SinkTerminalAliasMap.Add(dfirTerminal, viBorderNode.OuterTerminals.First());
         }

         foreach (NationalInstruments.Dfir.Terminal dfirTerminal in (dfirNode.OutputTerminals.Where(terminal => terminal.IsConnected)))
         {
            ValriTor dataType = dfirTerminal.DataType;
            // Arrays get defaults with their storage allocated; other types use the plain default
            // value.
            object defaultValue = dataType.IsArray() ? dataType.CreateDefaultValueAllocatingArrays() : dataType.CreateDefaultValue();

            var viConstant = LiteralHelpers.CreateConstant(viFlatSequenceDiagram, dataType, defaultValue);
            // The label carries the DFIR output's name, so each constant shows which output it
            // produces a value for.
            CreateLabel(viConstant, dfirTerminal.Name, LabelPosition.Left, true);

            conversionState.SourceTerminalMap.Add(dfirTerminal, viConstant.OutputTerminal);
         }
      }

      /// <summary>
      /// Grows the concatenate node to the DFIR input count; its terminals then map by position.
      /// </summary>
      private static void ConvertConcatenate(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirConcatenate = DowncastNode<NationalInstruments.Dfir.ConcatenateNode>(dfirNode);
         var viConcatenate = ConcatenateStrings.Create(ElementCreateInfo.ForNew);
         viConcatenate.SetVerticalChunkCount(dfirConcatenate.NumberOfInputs);
         AddNode(conversionState, viDiagram, viConcatenate, dfirNode);
      }

      /// <summary>
      /// The chunk count matches DFIR NumberOfChunks, so MapFormatIntoStringTerminal finds a VI
      /// value input for each DFIR one.
      /// </summary>
      private static void ConvertFormatIntoString(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirFormatIntoString = DowncastNode<NationalInstruments.Dfir.FormatIntoStringNode>(dfirNode);
         var viFormatIntoString = FormatIntoString.Create(ElementCreateInfo.ForNew);
         viFormatIntoString.SetVerticalChunkCount(dfirFormatIntoString.NumberOfChunks);
         AddNode(conversionState, viDiagram, viFormatIntoString, dfirNode);
      }

      /// <summary>
      /// Grows the node to the DFIR input count; its terminals then map by position.
      /// </summary>
      private static void ConvertMergeErrors(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirMergeErrors = DowncastNode<NationalInstruments.Dfir.MergeErrorsNode>(dfirNode);
         var viMergeErrors = MergeErrors.Create(ElementCreateInfo.ForNew);
         viMergeErrors.SetVerticalChunkCount(dfirMergeErrors.NumberOfInputs);
         AddNode(conversionState, viDiagram, viMergeErrors, dfirNode);
      }

      /// <summary>
      /// Turns a DFIR data accessor into a data item on the owning VI, plus a VI data accessor
      /// bound to that item. The item's CallIndex is the DFIR connector-pane index, read later by
      /// ConfigureConnectorPane. Its call direction follows the terminal direction: Input gives an
      /// input parameter and Output an output parameter.
      /// </summary>
      private static void ConvertDataAccessor(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode)
      {
         var dfirDataAccessor = DowncastNode<NationalInstruments.Dfir.DataAccessor>(dfirNode);
         var dfirDataItem = dfirDataAccessor.DataItem;
         var dfirTerminal = dfirDataAccessor.Terminal;

         var viFunctionDefinition = OwningVirtualInstrument(viDiagram);
         var viDirection = MapDfirToViSourceModelDirection(dfirTerminal.Direction);
         var viDataType = dfirTerminal.DataType;
         var viDataDefaultValue = viDataType.CreateDefaultValue();

         // The same default value is passed for both value arguments of CreateDataItemForType.
         var viDataItem = MocCommon.SourceModel.DataItem.CreateDataItemForType(viFunctionDefinition, viDataType, dfirDataItem.Name, viDataDefaultValue, viDataDefaultValue);
         viDataItem.CallIndex = dfirDataItem.ConnectorPaneIndex;
         // Enumeration-typed items never adapt to the diagram type; other types keep the value
         // that CreateDataItemForType gave them.
         viDataItem.AdaptToDiagramType = !viDataType.IsEnumeration() && viDataItem.AdaptToDiagramType;
         viDataItem.CallDirection = viDirection == NationalInstruments.SourceModel.Direction.Input ? ParameterCallDirection.Input : ParameterCallDirection.Output;

         // Created with the composition host from the conversion state, unlike the other elements
         // here, which use ElementCreateInfo.ForNew.
         var viDataAccessor = MocCommon.SourceModel.DataAccessor.Create(new ElementCreateInfo(conversionState.Host));
         viDataAccessor.DataItem = viDataItem;
         viDataAccessor.Direction = viDirection;
         // The item joins the VI's parameters, which ConfigureConnectorPane reads after node
         // conversion.
         viFunctionDefinition.AddDataItem(viDataItem);
         viDiagram.AddContent(viDataAccessor);
         // The accessor was already placed with AddContent, so AddNode receives null and only maps
         // it.
         AddNode(conversionState, null, viDataAccessor, dfirNode);
      }

      /// <summary>
      /// Climbs Owner links until an owner is a VirtualInstrument; for example, from a case diagram
      /// inside a loop it goes up through both structures to the VI.
      /// </summary>
      internal static VirtualInstrument OwningVirtualInstrument(Element element)
      {
         return element.Owner as VirtualInstrument ?? OwningVirtualInstrument(element.Owner);
      }

      /// <summary>
      /// Formats the id collection as text for a diagram comment, removing a fixed pattern from
      /// that text first.
      /// </summary>
      private static string FormatSourceModelIds(SourceModelIdCollection sourceModelIds)
      {
         return sourceModelIds.ToString().Replace(@"\00000000\-0000\-0000\-0000\-000000000000", string.Empty);
      }

      /// <summary>
      /// Same mapping as MapTerminalDirection, used for property item terminals and data item
      /// directions. Any direction other than Input or Output throws.
      /// </summary>
      internal static NationalInstruments.SourceModel.Direction MapDfirToViSourceModelDirection(NationalInstruments.Dfir.Direction dfirDirection)
      {
         switch (dfirDirection)
         {
            case NationalInstruments.Dfir.Direction.Input:
               return NationalInstruments.SourceModel.Direction.Input;

            case NationalInstruments.Dfir.Direction.Output:
               return NationalInstruments.SourceModel.Direction.Output;

            default:
               throw new DfirDecompileException("Unsupported DFIR direction mode");
         }
      }

      /// <summary>
      /// Sets the first outer terminal to the given direction and every inner terminal to the
      /// opposite one. It then docks inputs on the left edge and outputs on the right. For an input
      /// tunnel, the outer terminal is Input and the inner terminals are Output, so a value wired
      /// in from outside is read on the inside.
      /// </summary>
      private static void ConfigureBorderNode(NationalInstruments.SourceModel.BorderNode viBorderNode, NationalInstruments.SourceModel.Direction direction)
      {
         viBorderNode.OuterTerminals.First().Direction = direction;
         viBorderNode.InnerTerminals.SafeForEach(t => t.Direction = NationalInstruments.SourceModel.Terminal.GetOppositeDirection(direction));
         viBorderNode.Docking = direction == NationalInstruments.SourceModel.Direction.Input ? BorderNodeDocking.Left : BorderNodeDocking.Right;
         viBorderNode.EnsureDocking();
      }

      /// <summary>
      /// Static, so group identifiers keep increasing across all conversions in the process. The
      /// first request gets 0, which yields the suffix 0000, and the next gets 1.
      /// </summary>
      private static readonly UniqueIdentifierAllocator _groupIdentifierAllocator = new UniqueIdentifierAllocator();

      /// <summary>
      /// Hands out increasing integers starting at 0. The lock makes concurrent callers receive
      /// distinct values.
      /// </summary>
      private class UniqueIdentifierAllocator
      {
         public int GetNextIdentifier()
         {
            int next;
            lock (_nextIdentifierLock)
            {
               // Post-increment returns the current value and advances the counter, both inside
               // the lock.
               next = _nextIdentifier++;
            }
            return next;
         }

         private readonly object _nextIdentifierLock = new object();
         private int _nextIdentifier;
      }

      /// <summary>
      /// Per-VI record shared by node conversion and wiring. Each dictionary links DFIR elements to
      /// the VI elements made for them.
      /// </summary>
      private class ConversionState
      {
         public ConversionState(int groupIdentifier, DecompilerSettings settings, ICompositionHost host)
         {
            Host = host;
            GroupIdentifier = groupIdentifier;
            Settings = settings;
            SubDiagramMap = new Dictionary<ExtendedQualifiedName, NationalInstruments.Dfir.MethodCall>();
            NodeMap = new Dictionary<NationalInstruments.Dfir.Node, NationalInstruments.SourceModel.Node>();
            DiagramMap = new Dictionary<NationalInstruments.Dfir.Diagram, NationalInstruments.SourceModel.Diagram>();
            BorderNodeMap = new Dictionary<NationalInstruments.Dfir.BorderNode, NationalInstruments.SourceModel.BorderNode>();
            SourceTerminalMap = new Dictionary<NationalInstruments.Dfir.Terminal, NationalInstruments.SourceModel.WireableTerminal>();
            SinkTerminalAliasMap = new Dictionary<NationalInstruments.Dfir.Terminal, NationalInstruments.SourceModel.WireableTerminal>();
            FeedbackNodeMap = new Dictionary<NationalInstruments.Dfir.FeedbackInitNode, Tuple<NationalInstruments.Dfir.Loop, NationalInstruments.VI.SourceModel.FeedbackNode>>();
         }

         public ICompositionHost Host { get; }
         public int GroupIdentifier { get; }
         public DecompilerSettings Settings { get; }
         /// <summary>
         /// Filled by ConvertMethodCall and read by Convert after wiring; keyed by the possibly
         /// retargeted subroutine name.
         /// </summary>
         public Dictionary<ExtendedQualifiedName, NationalInstruments.Dfir.MethodCall> SubDiagramMap { get; }
         /// <summary>
         /// Several DFIR nodes can share one VI node, as with feedback input and output nodes, the
         /// frames of one flat sequence, and a for loop's index.
         /// </summary>
         public Dictionary<NationalInstruments.Dfir.Node, NationalInstruments.SourceModel.Node> NodeMap { get; }
         /// <summary>
         /// Nested DFIR diagrams and their VI diagrams. MapBorderNodeTerminal uses it to pick the
         /// right inner terminal of a border node.
         /// </summary>
         public Dictionary<NationalInstruments.Dfir.Diagram, NationalInstruments.SourceModel.Diagram> DiagramMap { get; }
         /// <summary>
         /// Tunnels and shift registers created during wiring, so that later terminals of the same
         /// DFIR border node reuse the VI element.
         /// </summary>
         public Dictionary<NationalInstruments.Dfir.BorderNode, NationalInstruments.SourceModel.BorderNode> BorderNodeMap { get; }
         /// <summary>
         /// DFIR outputs that are wired from the constants created by ConvertNodeToFlatSequence;
         /// checked before normal mapping.
         /// </summary>
         public Dictionary<NationalInstruments.Dfir.Terminal, NationalInstruments.SourceModel.WireableTerminal> SourceTerminalMap { get; }
         /// <summary>
         /// Feedback init nodes to their DFIR loop and VI feedback node, for use by
         /// MapFeedbackInitTerminal.
         /// </summary>
         public Dictionary<NationalInstruments.Dfir.FeedbackInitNode, Tuple<NationalInstruments.Dfir.Loop, NationalInstruments.VI.SourceModel.FeedbackNode>> FeedbackNodeMap { get; }
         /// <summary>
         /// DFIR inputs redirected to flat-sequence border terminals; MapDfirTerminalToViTerminal
         /// checks it first.
         /// </summary>
         public Dictionary<NationalInstruments.Dfir.Terminal, NationalInstruments.SourceModel.WireableTerminal> SinkTerminalAliasMap { get; }
      }

      /// <summary>
      /// Immutable flags chosen by the entry points and passed unchanged to subroutine conversions.
      /// </summary>
      private class DecompilerSettings
      {
         public DecompilerSettings(bool decompileSubdiagrams, bool convertDebugPoints, bool displayAllNodesName)
         {
            DecompileSubdiagrams = decompileSubdiagrams;
            ConvertDebugPoints = convertDebugPoints;
            DisplayAllNodesName = displayAllNodesName;
         }

         /// <summary>
         /// When set, source-based calls are retargeted to generated names and converted as
         /// separate VIs.
         /// </summary>
         public bool DecompileSubdiagrams { get; }
         /// <summary>
         /// When clear, debug points produce nothing in the VI.
         /// </summary>
         public bool ConvertDebugPoints { get; }
         /// <summary>
         /// When clear, breadcrumb labels stay visible only on structures and data accessors.
         /// </summary>
         public bool DisplayAllNodesName { get; }
      }

      /// <summary>
      /// Factory for a VI node that needs no data from the DFIR node.
      /// </summary>
      private delegate NationalInstruments.SourceModel.Node GenericNodeConverterDelegate(IElementCreateInfo createInfo);

      /// <summary>
      /// Converter that builds, places and registers the VI elements for one DFIR node itself.
      /// </summary>
      private delegate void CustomNodeConverterDelegate(ConversionState conversionState, NationalInstruments.SourceModel.Diagram viDiagram, NationalInstruments.Dfir.Node dfirNode);

      /// <summary>
      /// Returns the VI terminal for one DFIR terminal. A null result makes ConvertWires skip the
      /// connection.
      /// </summary>
      private delegate
         NationalInstruments.SourceModel.WireableTerminal TerminalMapperDelegate(ConversionState conversionState, NationalInstruments.Dfir.Node dfirNode, NationalInstruments.Dfir.Terminal dfirTerminal,
                                                             NationalInstruments.SourceModel.Node viNode);

      /// <summary>
      /// One-to-one primitives. Each DFIR type listed gets a fresh VI node from the factory, with
      /// terminals mapped by position unless _terminalMapperDelegateMap also lists the type, as it
      /// does for select and array max-and-min. Keys are exact runtime types.
      /// </summary>
      private static readonly Dictionary<Type, GenericNodeConverterDelegate> _genericNodeConverterDelegateMap =
         new Dictionary<Type, GenericNodeConverterDelegate>
         {
            {typeof(NationalInstruments.Dfir.ArraySizePrimitive), NationalInstruments.VI.SourceModel.ArraySize.Create},
            {typeof(NationalInstruments.Dfir.ArrayMaxAndMinPrimitive), NationalInstruments.VI.SourceModel.ArrayMaxAndMin.Create},
            {typeof(NationalInstruments.Dfir.Reverse1DArrayPrimitive), NationalInstruments.VI.SourceModel.Reverse1DArray.Create},
            {typeof(NationalInstruments.Dfir.Rotate1DArrayPrimitive), NationalInstruments.VI.SourceModel.Rotate1DArray.Create},
            {typeof(NationalInstruments.Dfir.AddArrayElementsPrimitive), NationalInstruments.VI.SourceModel.AddArrayElements.Create},
            {typeof(NationalInstruments.Dfir.MultiplyArrayElementsPrimitive), NationalInstruments.VI.SourceModel.MultiplyArrayElements.Create},
            {typeof(NationalInstruments.Dfir.Search1DArrayPrimitive), NationalInstruments.VI.SourceModel.Search1DArray.Create},
            {typeof(NationalInstruments.Dfir.IsEqualPrimitive), NationalInstruments.VI.SourceModel.IsEqual.Create},
            {typeof(NationalInstruments.Dfir.IsNotEqualPrimitive), NationalInstruments.VI.SourceModel.IsNotEqual.Create},
            {typeof(NationalInstruments.Dfir.IsGreaterPrimitive), NationalInstruments.VI.SourceModel.IsGreater.Create},
            {typeof(NationalInstruments.Dfir.IsLessPrimitive), NationalInstruments.VI.SourceModel.IsLess.Create},
            {typeof(NationalInstruments.Dfir.IsGreaterOrEqualPrimitive), NationalInstruments.VI.SourceModel.IsGreaterOrEqual.Create},
            {typeof(NationalInstruments.Dfir.IsLessOrEqualPrimitive), NationalInstruments.VI.SourceModel.IsLessOrEqual.Create},
            {typeof(NationalInstruments.Dfir.IsEqualTo0Primitive), NationalInstruments.VI.SourceModel.IsEqualTo0.Create},
            {typeof(NationalInstruments.Dfir.IsNotEqualTo0Primitive), NationalInstruments.VI.SourceModel.IsNotEqualTo0.Create},
            {typeof(NationalInstruments.Dfir.IsGreaterThan0Primitive), NationalInstruments.VI.SourceModel.IsGreaterThan0.Create},
            {typeof(NationalInstruments.Dfir.IsLessThan0Primitive), NationalInstruments.VI.SourceModel.IsLessThan0.Create},
            {typeof(NationalInstruments.Dfir.IsGreaterOrEqualTo0Primitive), NationalInstruments.VI.SourceModel.IsGreaterOrEqualTo0.Create},
            {typeof(NationalInstruments.Dfir.IsLessOrEqualTo0Primitive), NationalInstruments.VI.SourceModel.IsLessOrEqualTo0.Create},
            {typeof(NationalInstruments.Dfir.SelectPrimitive), NationalInstruments.VI.SourceModel.Select.Create},
            {typeof(NationalInstruments.Dfir.AndPrimitive), NationalInstruments.VI.SourceModel.LogicalAnd.Create},
            {typeof(NationalInstruments.Dfir.OrPrimitive), NationalInstruments.VI.SourceModel.LogicalOr.Create},
            {typeof(NationalInstruments.Dfir.ExclusiveOrPrimitive), NationalInstruments.VI.SourceModel.LogicalExclusiveOr.Create},
            {typeof(NationalInstruments.Dfir.NotPrimitive), NationalInstruments.VI.SourceModel.Not.Create},
            {typeof(NationalInstruments.Dfir.AddPrimitive), NationalInstruments.VI.SourceModel.Add.Create},
            {typeof(NationalInstruments.Dfir.SubtractPrimitive), NationalInstruments.VI.SourceModel.Subtract.Create},
            {typeof(NationalInstruments.Dfir.MultiplyPrimitive), NationalInstruments.VI.SourceModel.Multiply.Create},
            {typeof(NationalInstruments.Dfir.DividePrimitive), NationalInstruments.VI.SourceModel.Divide.Create},
            {typeof(NationalInstruments.Dfir.IncrementPrimitive), NationalInstruments.VI.SourceModel.Increment.Create},
            {typeof(NationalInstruments.Dfir.DecrementPrimitive), NationalInstruments.VI.SourceModel.Decrement.Create},
            {typeof(NationalInstruments.Dfir.AbsoluteValuePrimitive), NationalInstruments.VI.SourceModel.AbsoluteValue.Create},
            {typeof(NationalInstruments.Dfir.RoundToNearestPrimitive), NationalInstruments.VI.SourceModel.RoundToNearest.Create},
            {typeof(NationalInstruments.Dfir.RoundTowardNegativeInfinityPrimitive), NationalInstruments.VI.SourceModel.RoundTowardNegativeInfinity.Create},
            {typeof(NationalInstruments.Dfir.RoundTowardPlusInfinityPrimitive), NationalInstruments.VI.SourceModel.RoundTowardPositiveInfinity.Create},
            {typeof(NationalInstruments.Dfir.ScaleByPowerOf2Primitive), NationalInstruments.VI.SourceModel.ScaleByPowerOf2.Create},
            {typeof(NationalInstruments.Dfir.SquareRootPrimitive), NationalInstruments.VI.SourceModel.SquareRoot.Create},
            {typeof(NationalInstruments.Dfir.SquarePrimitive), NationalInstruments.VI.SourceModel.Square.Create},
            {typeof(NationalInstruments.Dfir.NegatePrimitive), NationalInstruments.VI.SourceModel.Negate.Create},
            {typeof(NationalInstruments.Dfir.ReciprocalPrimitive), NationalInstruments.VI.SourceModel.Reciprocal.Create},
            {typeof(NationalInstruments.Dfir.SignPrimitive), NationalInstruments.VI.SourceModel.Sign.Create},
            {typeof(NationalInstruments.Dfir.MaxAndMinPrimitive), NationalInstruments.VI.SourceModel.MaxAndMin.Create},
            {typeof(NationalInstruments.Dfir.InRangeAndCoercePrimitive), NationalInstruments.VI.SourceModel.InRangeAndCoerce.Create},
            {typeof(NationalInstruments.Dfir.RandomNumber0To1Primitive), NationalInstruments.VI.SourceModel.RandomNumber.Create},
            {typeof(NationalInstruments.Dfir.SineAndCosinePrimitive), NationalInstruments.VI.SourceModel.SineAndCosine.Create},
            {typeof(NationalInstruments.Dfir.InverseTangent2InputPrimitive), NationalInstruments.VI.SourceModel.InverseTangent2.Create},
            {typeof(NationalInstruments.Dfir.QuotientAndRemainderPrimitive), NationalInstruments.VI.SourceModel.QuotientAndRemainder.Create},
            {typeof(NationalInstruments.Dfir.NumberToBooleanArrayPrimitive), NationalInstruments.VI.SourceModel.NumberToBooleanArray.Create},
            {typeof(NationalInstruments.Dfir.BooleanArrayToNumberPrimitive), NationalInstruments.VI.SourceModel.BooleanArrayToNumber.Create},
            {typeof(NationalInstruments.Dfir.ToSigned8BitIntegerPrimitive), NationalInstruments.VI.SourceModel.ToByteInteger.Create},
            {typeof(NationalInstruments.Dfir.ToSigned16BitIntegerPrimitive), NationalInstruments.VI.SourceModel.ToWordInteger.Create},
            {typeof(NationalInstruments.Dfir.ToSigned32BitIntegerPrimitive), NationalInstruments.VI.SourceModel.ToLongInteger.Create},
            {typeof(NationalInstruments.Dfir.ToSigned64BitIntegerPrimitive), NationalInstruments.VI.SourceModel.ToQuadInteger.Create},
            {typeof(NationalInstruments.Dfir.ToUnsigned8BitIntegerPrimitive), NationalInstruments.VI.SourceModel.ToUnsignedByteInteger.Create},
            {typeof(NationalInstruments.Dfir.ToUnsigned16BitIntegerPrimitive), NationalInstruments.VI.SourceModel.ToUnsignedWordInteger.Create},
            {typeof(NationalInstruments.Dfir.ToUnsigned32BitIntegerPrimitive), NationalInstruments.VI.SourceModel.ToUnsignedLongInteger.Create},
            {typeof(NationalInstruments.Dfir.ToUnsigned64BitIntegerPrimitive), NationalInstruments.VI.SourceModel.ToUnsignedQuadInteger.Create},
            {typeof(NationalInstruments.Dfir.ToDoublePrecisionFloatPrimitive), NationalInstruments.VI.SourceModel.ToDoublePrecisionFloat.Create},
            {typeof(NationalInstruments.Dfir.BooleanTo0Or1Primitive), NationalInstruments.VI.SourceModel.BooleanToInteger.Create},
            {typeof(NationalInstruments.Dfir.ToFixedPointPrimitive), NationalInstruments.VI.SourceModel.ToFixedPoint.Create},
            {typeof(NationalInstruments.Dfir.ToComplexFixedPointPrimitive), NationalInstruments.VI.SourceModel.ToComplexFixedPoint.Create},
            {typeof(NationalInstruments.Dfir.ComplexConjugatePrimitive), NationalInstruments.VI.SourceModel.ComplexConjugate.Create},
            {typeof(NationalInstruments.Dfir.PolarToComplexPrimitive), NationalInstruments.VI.SourceModel.PolarToComplex.Create},
            {typeof(NationalInstruments.Dfir.ComplexToPolarPrimitive), NationalInstruments.VI.SourceModel.ComplexToPolar.Create},
            {typeof(NationalInstruments.Dfir.ReOrImToComplexPrimitive), NationalInstruments.VI.SourceModel.RealAndImaginaryToComplex.Create},
            {typeof(NationalInstruments.Dfir.ComplexToReOrImPrimitive), NationalInstruments.VI.SourceModel.ComplexToRealImaginary.Create},
            {typeof(NationalInstruments.Dfir.ReOrImToPolarPrimitive), NationalInstruments.VI.SourceModel.RealAndImaginaryToPolar.Create},
            {typeof(NationalInstruments.Dfir.PolarToReOrImPrimitive), NationalInstruments.VI.SourceModel.PolarToRealAndImaginary.Create},
            {typeof(NationalInstruments.Dfir.RotateLeftWithCarryPrimitive), NationalInstruments.VI.SourceModel.RotateLeftWithCarry.Create},
            {typeof(NationalInstruments.Dfir.RotateRightWithCarryPrimitive), NationalInstruments.VI.SourceModel.RotateRightWithCarry.Create},
            {typeof(NationalInstruments.Dfir.LogicalShiftPrimitive), NationalInstruments.VI.SourceModel.LogicalShift.Create},
            {typeof(NationalInstruments.Dfir.RotatePrimitive), NationalInstruments.VI.SourceModel.Rotate.Create},
            {typeof(NationalInstruments.Dfir.SplitNumberPrimitive), NationalInstruments.VI.SourceModel.SplitNumber.Create},
            {typeof(NationalInstruments.Dfir.JoinNumbersPrimitive), NationalInstruments.VI.SourceModel.JoinNumbers.Create},
            {typeof(NationalInstruments.Dfir.SwapBytesPrimitive), NationalInstruments.VI.SourceModel.SwapBytes.Create},
            {typeof(NationalInstruments.Dfir.SwapWordsPrimitive), NationalInstruments.VI.SourceModel.SwapWords.Create},
            {typeof(NationalInstruments.Dfir.ReinterpretNumber), NationalInstruments.VI.SourceModel.ReinterpretNumber.Create},
            {typeof(NationalInstruments.Dfir.NumberToDecimalStringPrimitive), NationalInstruments.VI.SourceModel.NumberToDecimalString.Create},
            {typeof(NationalInstruments.Dfir.CallChain), NationalInstruments.VI.SourceModel.CallChain.Create}
         };

      /// <summary>
      /// Types that need more than a factory: structures, nodes whose size or settings must be
      /// copied, and nodes that produce several VI elements. This table is checked after the
      /// generic one, so a type in both would use the generic factory.
      /// </summary>
      private static readonly Dictionary<Type, CustomNodeConverterDelegate> _customNodeConverterDelegateMap = new Dictionary<Type, CustomNodeConverterDelegate>
                                                                                                             {
                                                                                                                {typeof(NationalInstruments.Dfir.CaseStructure), ConvertCaseStructure},
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.FlatSequenceFrame),
                                                                                                                   ConvertFlatSequenceFrame
                                                                                                                },
                                                                                                                {typeof(NationalInstruments.Dfir.Frame), ConvertFrame},
                                                                                                                {typeof(NationalInstruments.Dfir.ForLoop), ConvertForLoop},
                                                                                                                {typeof(NationalInstruments.Dfir.WhileLoop), ConvertWhileLoop},
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.InitializeArrayNode),
                                                                                                                   ConvertInitArray
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.BuildArrayNode),
                                                                                                                   ConvertBuildArray
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.ArrayIndexNode),
                                                                                                                   ConvertArrayIndex
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.ReplaceArraySubsetNode),
                                                                                                                   ConvertReplaceArraySubset
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.ArraySubsetNode),
                                                                                                                   ConvertArraySubset
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.ReshapeArrayNode),
                                                                                                                   ConvertReshapeArray
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.FormatIntoStringNode),
                                                                                                                   ConvertFormatIntoString
                                                                                                                },
                                                                                                                {typeof(NationalInstruments.Dfir.Constant), ConvertConstant},
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.PropertyNode),
                                                                                                                   ConvertPropertyNode
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.FeedbackInputNode),
                                                                                                                   ConvertFeedbackNode
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.MethodCall),
                                                                                                                   ConvertMethodCall
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.CompoundArithmeticNode),
                                                                                                                   ConvertCompoundArithmetic
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.DataAccessor),
                                                                                                                   ConvertDataAccessor
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.DebugPoint),
                                                                                                                   ConvertDebugPoint
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.ConcatenateNode),
                                                                                                                   ConvertConcatenate
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.MergeErrorsNode),
                                                                                                                   ConvertMergeErrors
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(NationalInstruments.Dfir.BuildClusterNode),
                                                                                                                   ConvertBuildCluster
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(AddSubNode),
                                                                                                                   ConvertAddSubNode
                                                                                                                },
                                                                                                                {
                                                                                                                   typeof(Dsp48ENode),
                                                                                                                   ConvertDsp48E
                                                                                                                }
                                                                                                             };

      /// <summary>
      /// Types whose terminals cannot be mapped by position. Either the VI terminal order differs,
      /// or the VI element is a border node created during wiring, or the DFIR node has no VI node
      /// of its own.
      /// </summary>
      private static readonly Dictionary<Type, TerminalMapperDelegate> _terminalMapperDelegateMap = new Dictionary<Type, TerminalMapperDelegate>
                                                                                                   {
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.BuildClusterNode),
                                                                                                         MapBuildClusterTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.BuildArrayNode),
                                                                                                         MapBuildArrayTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.ArrayIndexNode),
                                                                                                         MapArrayIndexTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.ArrayMaxAndMinPrimitive),
                                                                                                         MapArrayMaxAndMinTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.ReplaceArraySubsetNode),
                                                                                                         MapReplaceArraySubsetTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.ArraySubsetNode),
                                                                                                         MapArraySubsetTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.SelectPrimitive),
                                                                                                         MapSelectTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.PropertyNode),
                                                                                                         MapPropertyNodeTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.FeedbackInputNode),
                                                                                                         MapFeedbackInputNodeTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.FeedbackOutputNode),
                                                                                                         MapFeedbackOutputNodeTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.MethodCall),
                                                                                                         MapMethodCallTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.FormatIntoStringNode),
                                                                                                         MapFormatIntoStringTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.CaseSelector),
                                                                                                         MapCaseSelectorTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.LoopMax),
                                                                                                         MapLoopMaxTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.LoopCondition),
                                                                                                         MapLoopConditionTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.LoopIndex),
                                                                                                         MapLoopIndexTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.FeedbackInitNode),
                                                                                                         MapFeedbackInitTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.LeftShiftRegister),
                                                                                                         MapLeftShiftRegisterTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.RightShiftRegister),
                                                                                                         MapRightShiftRegisterTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.Tunnel),
                                                                                                         MapTunnelTerminal
                                                                                                      },
                                                                                                      {
                                                                                                         typeof(NationalInstruments.Dfir.CompoundArithmeticNode),
                                                                                                         MapCompoundArithmeticTerminal
                                                                                                      }
                                                                                                   };

      /// <summary>
      /// Exact types that ConvertNode skips. They are produced elsewhere, by ConvertWires or as
      /// part of ConvertFeedbackNode and MapFeedbackInitTerminal.
      /// </summary>
      private static readonly List<Type> _nodeConversionBlackList = new List<Type>
                                                                    {
                                                                       typeof(NationalInstruments.Dfir.Wire),
                                                                       typeof(NationalInstruments.Dfir.FeedbackOutputNode),
                                                                       typeof(NationalInstruments.Dfir.FeedbackInitNode)
                                                                    };
   }
}
