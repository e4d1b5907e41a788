/*
 * Translates a DFIR virtual instrument into an IL back-end model: a VirtualInstrument added to the
 * given class, with one IL glob per DFIR glob, an IL element for each visited DFIR node, an IL
 * terminal for each mapped DFIR terminal, and connections between those terminals. BuildModel
 * drives the work: it creates the VI, maps the globs, visits the VI for its data items, then
 * visits the nodes of each diagram clump in a fixed order. Each Visit override creates IL nodes
 * under the element GetParent picks and records them in the node and terminal maps. ConnectNodes
 * runs last, because wiring needs both ends of each connection already mapped, and methods that
 * still need compiling are collected in MethodsNeedingCompile.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.LabVIEW.ILBackEndCompiler;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.Math;
using NationalInstruments.SourceModel.DataTypes;
using Element = NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Element;
using ILGlobStructure = NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Glob;
using Primitive = NationalInstruments.LabVIEW.DFIR.Primitive;

namespace NationalInstruments.LabVIEW.Compiler
{
   /// <summary>
   /// Visits a DFIR VirtualInstrument and produces a ILGraph VirtualInstrumentType
   /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CLR", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification = "TODO")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public class CLRModelBuilder : NodeVisitor
    {
       /// <summary>
       /// Token used to read the clump attribute of DFIR nodes
       /// </summary>
       private AttributeToken<Clump> _clumpToken;

       /// <summary>
       /// The DFIR diagram whose clumps are currently being visited
       /// </summary>
       private Diagram _currentDiagram;

       /// <summary>
       /// Gets or sets the panelXaml of the virtual instrument to be deployed
       /// </summary>
       private string PanelXaml { get; set; }

       /// <summary>
       /// Gets or sets the DFIRNodeToILNodeMap dictionary
       /// </summary>
       private Dictionary<NationalInstruments.LabVIEW.DFIR.Node, NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Element> DFIRNodeToILNodeMap
       {
          // Filled only through MapNode, which uses Add, so each DFIR node can be mapped once;
          // values are IL nodes, diagrams or globs, and ConnectNodes later walks its keys to make
          // connections.
          get;
          set;
       }

       /// <summary>
       /// Gets or sets the DFIRTerminalToILTermianlMap
       /// </summary>
       private Dictionary<NationalInstruments.LabVIEW.DFIR.Terminal, NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Terminal> DFIRTerminalToILTerminalMap
       {
          // Filled by CreateAndMapTerminal and by VisitMethodCall; several DFIR terminals can
          // share one IL terminal, as when a method call's instance and reference terminals both
          // map to the same IL input.
          get;
          set;
       }

       /// <summary>
       /// Gets or sets the DFIRGlob to ILGlob map
       /// </summary>
       private Dictionary<Glob, NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Glob> DFIRGlobToILGlobMap
       {
          // Filled in BuildModel with a new IL glob per DFIR glob before any clump node is
          // visited, so GetParent can look up the glob of a node's clump here.
          get;
          set;
       }

       /// <summary>
       /// Gets or sets the ILGraph VirtualInstrumentType
       /// </summary>
       public NationalInstruments.LabVIEW.ILBackEndCompiler.Model.VirtualInstrument CurrentVI { get; set; }

       /// <summary>
       /// Gets a list of all CLR nodes that need to be compiled
       /// </summary>
       [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists",
           Justification = "TODO")]
       public List<CompiledMethodInfo> MethodsNeedingCompile
       {
          // Starts empty and grows during BuildModel, one entry per visited method call whose
          // resolved method is an uncompiled IMethodInfo; entries are not merged, so two calls to
          // the same method add two entries.
          get;
          private set;
       }

       /// <summary>
       /// Gets the namespace of the target VirtualInstrumentType
       /// </summary>
       public NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Namespace Namespace
       {
            // Assigned once in the constructor and exposed read-only.
            get;
            private set;
         }

       /// <summary>
       /// Gets or sets the class that holds the Vi.Smart
       /// </summary>
       private NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Class Class
       {
          // CreateVI reads the names of its children so the new VI's name does not collide, and
          // passes it to the VI constructor as the owner.
          get;
          set;
       }

       /// <summary>
       /// Helper function to get the ILType node for a DFIR node
       /// </summary>
       /// <param name="dfirNode">Node in DFIR.</param>
       /// <returns>Relative ILTypeFramework element.</returns>
       private NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Element GetParent(NationalInstruments.LabVIEW.DFIR.Node dfirNode)
       {
          // The node's clump is read through _clumpToken, which BuildModel assigns before the
          // clump loop; every visitor that calls this method therefore has to run after that
          // assignment.
          Glob glob = dfirNode.GetAttribute<Clump>(this._clumpToken).Glob;
          // Nodes directly on the VI's block diagram always go into the IL glob of their own
          // clump.
          if (dfirNode.ParentDiagram.ParentStructure is NationalInstruments.LabVIEW.DFIR.VirtualInstrument)
          {
             return this.DFIRGlobToILGlobMap[glob];
          }

          // For a nested node the enclosing structure's clump decides; ParentStructure is cast to
          // a DFIR Node, so it must be one.
          Glob hostedGlob = ((Node)dfirNode.ParentDiagram.ParentStructure).GetAttribute<Clump>(this._clumpToken).Glob;
          // Same glob as the enclosing structure: the node goes into the IL diagram that
          // VisitStructure mapped for its DFIR diagram, so the structure has to be visited first.
          // Different glob: the node goes directly into its own clump's IL glob.
          if (hostedGlob == glob)
          {
             return this.GetILNode(dfirNode.ParentDiagram);
          }

          return this.DFIRGlobToILGlobMap[glob];
       }

       /// <summary>
       /// Initializes a new instance of the CLRModeBuilder
       /// </summary>
       /// <param name="nameSpace">Namespace to be applied to the VirtualInstrumentType.</param>
       /// <param name="className">Class to be applied to the VirtualInstrumentType.</param>
       /// <param name="panelXaml">Panel XAML representing the UI for the Virtual Instrument being deployed</param>
       [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "nameSpace", Justification = "TODO")]
       public CLRModelBuilder(NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Namespace nameSpace, NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Class className, string panelXaml)
       {
          // These numbers are only initial capacities; the maps grow as needed.
          // MethodsNeedingCompile is created here, so it is empty rather than null before
          // BuildModel runs.
          this.DFIRNodeToILNodeMap = new Dictionary<Node, Element>(64);
          this.DFIRTerminalToILTerminalMap = new Dictionary<Terminal, NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Terminal>(128);
          this.MethodsNeedingCompile = new List<CompiledMethodInfo>();
          this.DFIRGlobToILGlobMap = new Dictionary<Glob, ILGlobStructure>();
          this.Namespace = nameSpace;
          this.Class = className;
          this.PanelXaml = panelXaml;
       }

       /// <summary>
       /// Helper function to build model
       /// </summary>
       /// <param name="virtualInstrument">Virtual Instrument in DFIR</param>
       public void BuildModel(VirtualInstrument virtualInstrument)
       {
          // CreateVI must run first, because the glob, data item and node steps below all attach
          // to CurrentVI.
          this.CreateVI(virtualInstrument);

          // The glob list is read from the VI under a named sparse attribute; each glob gets its
          // own IL glob from AddGlob, and Add throws if the list holds the same glob twice.
          SparseAttributeToken<List<Glob>> globAttributesToken = virtualInstrument.GetNamedSparseAttributeToken<List<Glob>>("Globber:ListOfGlobs");
          List<Glob> globs = virtualInstrument.GetAttribute<List<Glob>>(globAttributesToken);
          foreach (Glob glob in globs)
          {
             this.DFIRGlobToILGlobMap.Add(glob, this.CurrentVI.AddGlob());
          }

          // The top-level block diagram maps to the VI's main glob rather than to an IL diagram;
          // VisitClumpEnd relies on this when it finds a glob instead of a diagram.
          this.MapNode(virtualInstrument.BlockDiagram, this.CurrentVI.MainGlob);
          // Dispatches to VisitVirtualInstrument, which creates the IL data items that
          // VisitDataAccessor looks up; this has to happen before any clump node is visited.
          virtualInstrument.AcceptVisitor(this);

          // Read here, before the loop, because every node visitor that calls GetParent uses this
          // token.
          this._clumpToken = virtualInstrument.GetNamedAttributeToken<Clump>("Clumper:Clump");
          SparseAttributeToken<List<Clump>> diagramClumpAttributesToken = virtualInstrument.GetNamedSparseAttributeToken<List<Clump>>("Clumper:DiagramClumps");
          // Each entry is treated as one diagram's clump; its first node must be that Diagram,
          // because it is cast and stored as the current diagram for VisitClumpEnd.
          List<Clump> diagramClumps = virtualInstrument.GetAttribute<List<Clump>>(diagramClumpAttributesToken);
          foreach (Clump clump in diagramClumps)
          {
             this._currentDiagram = (Diagram)clump.Nodes[0];
             // Order inside a clump: nodes before its ClumpStart (starting with the diagram
             // itself, which VisitDiagram ignores), then every node of the diagram's other clumps,
             // then the ClumpStart and everything after it. GetParent for a node inside a
             // structure looks up the structure's mapped diagram, so the structure must come
             // earlier in this sequence than the nodes it contains.
             foreach (Node preStartNode in clump.Nodes.TakeWhile(n => !(n is ClumpStart)))
             {
                preStartNode.AcceptVisitor(this);
             }

             // Skip(1) leaves out the first clump listed for the diagram; the nodes of all
             // remaining clumps are visited between the two halves of the current clump.
             foreach (Clump otherClump in clump.ClumpsOfDiagram.Skip(1))
             {
                foreach (Node node in otherClump.Nodes)
                {
                    node.AcceptVisitor(this);
                }
             }

             // SkipWhile uses the same test as TakeWhile above, so each node of this clump is
             // visited exactly once across the two loops; a clump with no ClumpStart is visited
             // entirely by the first loop and this one visits nothing.
             foreach (Node postClumpNode in clump.Nodes.SkipWhile(n => !(n is ClumpStart)))
             {
                postClumpNode.AcceptVisitor(this);
             }
          }

          // Connections are made only after every clump is visited, since each source and
          // destination terminal must already be in the terminal map.
          this.ConnectNodes();
       }

       /// <summary>
       /// Creates a virtual instrument struct and populates the basic properties of the VI
       /// </summary>
       /// <param name="virtualInstrument">Virtual Instrument in Dfir to create</param>
       private void CreateVI(VirtualInstrument virtualInstrument)
       {
          // Stays empty unless the DFIR VI is reentrant.
          List<Attribute> attributes = new List<Attribute>();

          string isrCompiledName = virtualInstrument.Name;
          // The match is ordinal and case-sensitive, so "Main.vix" becomes "Main" while "Main.VIX"
          // keeps its extension; the four removed characters are the extension and its dot.
          if (isrCompiledName.EndsWith(".vix", StringComparison.Ordinal))
          {
             isrCompiledName = isrCompiledName.Substring(0, isrCompiledName.Length - 4);
          }

          // The converted name is what must be unique; the raw DFIR name is still passed unchanged
          // to the VI constructor below.
          isrCompiledName = CLRCompileTarget.ConvertToValidCompiledName(isrCompiledName);
          // Reserved names are the System.Object method names plus the names of every child
          // already in the target class; overloaded names repeat in the list, which Contains
          // tolerates.
          List<string> classNames = _predefinedNames.ToList();
          foreach (var element in this.Class.Children)
          {
             classNames.Add(element.Name);
          }

          // Make the VI name unique in the classClassNames
          string uniqueName = isrCompiledName;
          // The numeric suffix replaces rather than accumulates: with "Main" and "Main2" taken,
          // the loop tests "Main", then "Main2", and settles on "Main3". A converted name equal to
          // an Object method name, such as "ToString", becomes "ToString2".
          for (int i = 2; classNames.Contains(uniqueName); i++)
          {
             // InvariantCulture keeps the suffix digits the same under every current culture.
             uniqueName = isrCompiledName + i.ToString(CultureInfo.InvariantCulture);
          }

          if (virtualInstrument.IsReentrant)
          {
             attributes.Add(new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.ReentrantAttribute());
          }

          // The new VI gets the class as owner, the original DFIR name, the unique compiled name,
          // public visibility, the attribute list and the panel XAML.
          this.CurrentVI = new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.VirtualInstrument(
              this.Class, virtualInstrument.Name, uniqueName, NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Visibility.Public, attributes, this.PanelXaml);
       }

       /// <summary>
       /// Doesn't get visited
       /// </summary>
       /// <param name="node">Node not to visit</param>
       protected override void VisitNode(Node node)
       {
          // Any node kind that reaches this method stops the build with NotImplementedException,
          // so every node type the DFIR graph can contain needs its own Visit override.
          throw new NotImplementedException();
       }

       /// <summary>
       /// Pass down responsibility if we aren't a case selector
       /// </summary>
       /// <param name="borderNode">Border node to inspect.</param>
       protected override void VisitBorderNode(BorderNode borderNode)
       {
          // A border node that arrives here is handed to VisitNode, which throws.
          this.VisitNode(borderNode);
       }

       /// <summary>
       /// Turns this DFIR node into a CaseSelector on the parent CaseStructure
       /// </summary>
       /// <param name="caseSelector">DFIR CaseSelector to convert to CLR</param>
       protected override void VisitCaseSelector(CaseSelector caseSelector)
       {
          // The parent CaseStructure must already be mapped; VisitCaseStructure maps it before
          // VisitStructure visits the border nodes. A missing mapping makes GetILNode throw, and a
          // mapped element of another type gives null and fails the verifier.
          NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.CaseStructure parent = this.GetILNode(caseSelector.ParentStructure) as NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.CaseStructure;
          NationalInstruments.Verifier.VerifyArgumentIsNotNull(parent, "parent");

          // The IL case structure creates the selector itself as a tunnel, which is then mapped
          // like other border nodes: outer terminals first, then the inner terminals of each
          // diagram.
          NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Tunnel outerTerminal = parent.CreateCaseSelector();
          this.MapBorderNodeAndTerminals(caseSelector, outerTerminal);

          // A negative DefaultDiagramIndex means no default case is set here.
          if (caseSelector.DefaultDiagramIndex >= 0)
          {
             parent.SetDefaultCase(caseSelector.DefaultDiagramIndex);
          }

          // Each DFIR range is forwarded with the index of the diagram it selects, in the order
          // the DFIR selector lists them.
          foreach (CaseSelectorRange range in caseSelector.Ranges)
          {
             parent.AddRange(range.Range, range.DiagramIndex);
          }
       }

       /// <summary>
       /// Instantiate a CLR CaseStruct
       /// </summary>
       /// <param name="caseStructure">DFIR CaseStructure to convert to CLR</param>
       protected override void VisitCaseStructure(CaseStructure caseStructure)
       {
           // Created under the element GetParent picks and mapped before VisitStructure, because
           // VisitStructure and every border-node visitor look the structure up in the node map.
           ILBackEndCompiler.Model.Nodes.CaseStructure clrCaseStructure = new ILBackEndCompiler.Model.Nodes.CaseStructure(this.GetParent(caseStructure), caseStructure.UniqueId);
          this.MapNode(caseStructure, clrCaseStructure);
          this.VisitStructure(caseStructure);
       }

       /// <summary>
       /// Instantiate a CLR ClumpEnd
       /// </summary>
       /// <param name="clumpEnd">DFIR ClumpEnd to convert to CLR</param>
       protected override void VisitClumpEnd(ClumpEnd clumpEnd)
       {
          // The DFIR ClumpId is passed on; ConnectNodes later links this end to its ClumpStarts
          // through the DFIR order-downstream nodes.
          NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.ClumpEnd clrClumpEnd = new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.ClumpEnd(this.GetParent(clumpEnd), clumpEnd.ClumpId);
          this.MapNode(clumpEnd, clrClumpEnd);

          // The reset list belongs to the diagram whose clump is being visited, which can differ
          // from the node's GetParent; a structure's diagram maps to an IL Diagram, while the
          // top-level block diagram maps to the main IL glob.
          Element parent = this.GetILNode(this._currentDiagram);
          NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Diagram diagram = parent as NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Diagram;
          if (diagram != null)
          {
             diagram.AddClumpEndToResetList(clrClumpEnd);
          }
          else
          {
             // Any element that is not an IL Diagram is treated as an IL glob.
             ILGlobStructure glob = parent as ILGlobStructure;
             glob.AddClumpEndToResetList(clrClumpEnd);
          }
       }

       /// <summary>
       /// Instantiate a CLR ClumpStart
       /// </summary>
       /// <param name="clumpStart">DFIR ClumpStart to convert to CLR</param>
       protected override void VisitClumpStart(ClumpStart clumpStart)
       {
          // Only the node is mapped; a ClumpStart gets no terminals here, and ConnectNodes never
          // calls ConnectNode for it.
          ILBackEndCompiler.Model.Nodes.ClumpStart clrClumpStart = new ILBackEndCompiler.Model.Nodes.ClumpStart(this.GetParent(clumpStart), clumpStart.ClumpId);
          this.MapNode(clumpStart, clrClumpStart);
       }

       /// <summary>
       /// Instantiate a CLR constant
       /// </summary>
       /// <param name="constant">DFIR Constant to convert to CLR</param>
       protected override void VisitConstant(Constant constant)
       {
           // The data type comes from the constant's output terminal and the value is passed
           // through; because terminals map in reverse, a node that uses a return terminal gets
           // the output as that return terminal.
           ILBackEndCompiler.Model.Nodes.Constant clrConstant = new ILBackEndCompiler.Model.Nodes.Constant(this.GetParent(constant), constant.UniqueId, constant.OutputTerminal.DataType, constant.Value);
           this.MapNodeAndTerminals(constant, clrConstant);
       }

       /// <summary>
       /// Instantiate a CLR DataAccessor
       /// </summary>
       /// <param name="dataAccessor">DFIR Data Accessor to convert to CLR</param>
       protected override void VisitDataAccessor(DataAccessor dataAccessor)
       {
          // First throws InvalidOperationException when no IL data item has a Name equal to the
          // DFIR item's CompiledName, so the items created in VisitVirtualInstrument must include
          // every item an accessor refers to.
          ILBackEndCompiler.Model.DataItem accessor = this.CurrentVI.DataItems.First(delegate(ILBackEndCompiler.Model.DataItem item) { return item.Name == dataAccessor.DataItem.CompiledName; });
          // The data item builds its own accessor node under the element GetParent picks.
          ILBackEndCompiler.Model.Nodes.Node clrDataAccessor = accessor.CreateDataAccessor(this.GetParent(dataAccessor), dataAccessor.UniqueId);

          this.MapNodeAndTerminals(dataAccessor, clrDataAccessor);
       }

       /// <summary>
       /// We don't need to convert a diagram to a CLR node, do nothing.
       /// </summary>
       /// <param name="diagram">Diagram to map</param>
       protected override void VisitDiagram(Diagram diagram)
       {
          // Diagrams are mapped elsewhere, the block diagram in BuildModel and structure diagrams
          // in VisitStructure; each clump's first node is a Diagram, and its visit ends here doing
          // nothing.
          return;
       }

       /// <summary>
       /// Create a CLR For Loop
       /// </summary>
       /// <param name="forLoop">DFIR ForLoop to convert to CLR</param>
       protected override void VisitForLoop(ForLoop forLoop)
       {
           // One IL Loop type serves both loop kinds, and only the string passed here tells them
           // apart. The loop is mapped before VisitLoop, since VisitStructure looks it up.
           ILBackEndCompiler.Model.Nodes.Loop clrForLoop = new ILBackEndCompiler.Model.Nodes.Loop(this.GetParent(forLoop), forLoop.UniqueId, "ForLoop");
          this.MapNode(forLoop, clrForLoop);
          this.VisitLoop(forLoop);
       }

       /// <summary>
       /// Instantiate a CLR Frame
       /// </summary>
       /// <param name="frame">DFIR Frame to convert ti CLR</param>
       protected override void VisitFrame(Frame frame)
       {
           // Mapped before VisitStructure for the same reason as the other structures: its
           // diagrams and border nodes are found through the node map.
           ILBackEndCompiler.Model.Nodes.Frame clrFrame = new ILBackEndCompiler.Model.Nodes.Frame(this.GetParent(frame), frame.UniqueId);
          this.MapNode(frame, clrFrame);
          this.VisitStructure(frame);
       }

       /// <summary>
       /// Pass on the task of visiting a DFIR Loop to its DFIR Structure
       /// </summary>
       /// <param name="loop">DFIR Structure to convert to CLR</param>
       protected override void VisitLoop(Loop loop)
       {
          // There is no loop-specific work; diagrams and border nodes are handled exactly as for
          // any structure.
          this.VisitStructure(loop);
       }

       /// <summary>
       /// Instantiate a CLR LoopCondition
       /// </summary>
       /// <param name="loopCondition">DFIR LoopCondition to convert to Clr</param>
       protected override void VisitLoopCondition(LoopCondition loopCondition)
       {
           // The parent must already be mapped as an IL Loop; a null from the cast is rejected by
           // the verifier.
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Loop parent = this.GetILNode(loopCondition.ParentStructure) as NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Loop;
          NationalInstruments.Verifier.VerifyArgumentIsNotNull(parent, "loop");
          // The IL loop takes whether it stops if true.
          parent.CreateCondition(loopCondition.UniqueId, loopCondition.Condition == LoopConditionType.StopIfTrue);
          // The condition node is created and owned by the IL loop; it then receives the DFIR
          // condition's terminals in reverse order, as simple nodes do.
          this.MapNodeAndTerminals(loopCondition, parent.Condition);
       }

       /// <summary>
       /// Instantiate a CLR Iteration
       /// </summary>
       /// <param name="loopIndex">DFIR LoopIndex to convert to Clr</param>
       protected override void VisitLoopIndex(LoopIndex loopIndex)
       {
           // Same pattern as the condition: the IL loop creates its Iteration node, which then
           // receives the index's terminals.
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Loop parent = this.GetILNode(loopIndex.ParentStructure) as NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Loop;
          NationalInstruments.Verifier.VerifyArgumentIsNotNull(parent, "loop");
          parent.CreateIteration(loopIndex.UniqueId);
          this.MapNodeAndTerminals(loopIndex, parent.Iteration);
       }

       /// <summary>
       /// Instantiate a CLR Count
       /// </summary>
       /// <param name="loopMax">DFIR LoopMax node to convert to Clr</param>
       protected override void VisitLoopMax(LoopMax loopMax)
       {
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Loop parent = this.GetILNode(loopMax.ParentStructure) as NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Loop;
          NationalInstruments.Verifier.VerifyArgumentIsNotNull(parent, "loop");
          // The IL count is told whether the first outer terminal of the DFIR node is wired.
          // Unlike the condition and the index, the count is mapped as a border node, so both its
          // outer terminals and its inner terminals for each diagram are created.
          parent.CreateCount(loopMax.UniqueId, loopMax.GetOuterTerminal(0).IsConnected);
          this.MapBorderNodeAndTerminals(loopMax, parent.Count);
       }

       /// <summary>
       /// Converts a DFIR MethodCall node into a CLR Method or Constructor call node
       /// </summary>
       /// <param name="methodCall">DFIR MethodCall node to convert</param>
       protected override void VisitMethodCall(MethodCall methodCall)
       {
          // ResolvedOverload indexes Overloads to pick the method this call actually uses.
          IMethodBase corMethod = methodCall.Overloads[methodCall.ResolvedOverload];
          var methodInfo = corMethod as IMethodInfo;
          // Only an uncompiled IMethodInfo is wrapped; an uncompiled method that is not an
          // IMethodInfo keeps its original object. The wrapper replaces corMethod, so the IL node
          // below refers to the wrapper, not the original method.
          if (!corMethod.IsCompiled && methodInfo != null)
          {
             // We need to compile this method. we'll keep track of everyone who needs it and tell the compile target to compile after we're done
            // this will make us be able to call compile methods
            CompiledMethodInfo compiledType = new CompiledMethodInfo(methodInfo);
            this.MethodsNeedingCompile.Add(compiledType);
            corMethod = compiledType;
          }

          NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Node target = null;
          // Constructors become ConstructorCall nodes and everything else becomes MethodCall; the
          // as casts give null if the object does not implement the expected interface.
          if (corMethod.IsConstructor)
          {
             target = new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.ConstructorCall(this.GetParent(methodCall), methodCall.UniqueId, corMethod as IConstructorInfo);
          }
          else
          {
             target = new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(this.GetParent(methodCall), methodCall.UniqueId, corMethod as IMethodInfo);
          }

          this.MapNode(methodCall, target);

          // terminalIndex walks the DFIR terminals in layout order: instance terminals, then
          // parameters, then an optional return. Example for an instance method with one plain
          // input and a result: terminals 0 and 1 both map to the instance input, terminal 2 to
          // the parameter, and terminal 3, left over, becomes the return terminal.
          int terminalIndex = 0;
          if (!corMethod.IsStatic)
          {
             // For a non-static constructor, terminal 0 is skipped here and mapped later as the
             // return terminal.
             if (corMethod.IsConstructor)
             {
                terminalIndex++;
             }
             else
             {
                // Terminals 0 and 1 both map to one IL input created with the second argument
                // true, so the DFIR reference terminal gets no IL terminal of its own.
                Terminal curTerm = methodCall.Terminals[terminalIndex];
                NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Terminal inputTerm = null;
                inputTerm = target.CreateInputTerminal(curTerm.DataType, true);
                this.DFIRTerminalToILTerminalMap.Add(curTerm, inputTerm);
                ++terminalIndex;
                Terminal refTerm = methodCall.Terminals[terminalIndex];
                this.DFIRTerminalToILTerminalMap.Add(refTerm, inputTerm);
                ++terminalIndex;
             }
          }

          // for each parameter create the corresponding term(s) on node node
          foreach (IParameterInfo param in corMethod.GetParameters())
          {
             // Parameters are matched to DFIR terminals by position only, so the DFIR terminal
             // order must follow the GetParameters order.
             Terminal curTerm = methodCall.Terminals[terminalIndex];
             NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Terminal termOnNode = null;
             if (curTerm.Direction == Direction.Input)
             {
                // When ParameterNeedsTwoTerminals is true the parameter takes two DFIR terminals
                // and both map to the one IL input. Example: a parameter starting at index 2
                // consumes terminals 2 and 3, and the next parameter starts at 4.
                bool needToTerminals = MethodCall.ParameterNeedsTwoTerminals(param);
                termOnNode = target.CreateInputTerminal(curTerm.DataType, needToTerminals);
                if (needToTerminals)
                {
                   // move to the error cluster input
                   ++terminalIndex;
                   Terminal errClusterTerm = methodCall.Terminals[terminalIndex];
                   this.DFIRTerminalToILTerminalMap.Add(errClusterTerm, termOnNode);
                }
             }
             else if (curTerm.Direction == Direction.Output)
             {
                termOnNode = target.CreateOutputTerminal(curTerm.DataType);
             }
             else
             {
                // A direction other than Input or Output stops the build.
                throw new LogicException("Don't know what to do with a terminal of direction " + curTerm.Direction.ToString());
             }

             // Add throws if this DFIR terminal was already mapped.
             this.DFIRTerminalToILTerminalMap.Add(curTerm, termOnNode);
             ++terminalIndex;
          }

          // create "return" terminals for void methods and construtors
          if (terminalIndex < methodCall.Terminals.Count || corMethod.IsConstructor)
          {
             // A return terminal is made when DFIR terminals remain after the parameters, or when
             // the call is a constructor. A constructor's result uses terminal 0, the one skipped
             // above; for example, a constructor with one parameter maps terminal 1 to the
             // parameter and terminal 0 to the return.
             Terminal curTerm = null;
             if (corMethod.IsConstructor)
             {
                curTerm = methodCall.Terminals[0];
             }
             else
             {
                curTerm = methodCall.Terminals[terminalIndex];
             }

             NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Terminal termOnNode = target.CreateReturnTerminal(curTerm.DataType);

             this.DFIRTerminalToILTerminalMap.Add(curTerm, termOnNode);
          }
       }

       /// <summary>
       /// Converts a DFIR Primitive node into a CLR node of the right type
       /// </summary>
       /// <param name="primitive">DFIR MethodCall node to convert</param>
       protected override void VisitPrimitive(Primitive primitive)
       {
          // The IL node class is chosen by the primitive's ResourceId alone, and GetParent
          // supplies its owner.
          var target = CreatePrimitiveOnDiagram(primitive, GetParent(primitive));
          NationalInstruments.LogicException.Assert(target != null, "Failed to create primitive for " + primitive.ResourceId);

          // Reverse-order mapping applies to every primitive, including those built as MethodCall
          // nodes, so their terminals are not laid out by the instance and parameter logic of
          // VisitMethodCall; for a node that uses a return terminal, the last DFIR output becomes
          // the return.
          MapNodeAndTerminals(primitive, target);
       }

       /// <summary>
       /// Instantiate a CLR ArrayIndex
       /// </summary>
       /// <param name="arrayIndexNode">DFIR ArrayIndexNode to convert to CLR</param>
       protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
       {
           // ArrayIndex takes NumberOfChunks when it is created. Terminals map in DFIR order, so
           // for a node that uses a return terminal the first DFIR output becomes the return.
           ILBackEndCompiler.Model.Nodes.Primitives.ArrayIndex clrArrayIndex = new ILBackEndCompiler.Model.Nodes.Primitives.ArrayIndex(this.GetParent(arrayIndexNode), arrayIndexNode.UniqueId, arrayIndexNode.NumberOfChunks);
          this.MapGrowableNodeAndTerminals(arrayIndexNode, clrArrayIndex);
       }

       /// <summary>
       /// Instantiate a CLR ArraySubset
       /// </summary>
       /// <param name="arraySubsetNode">DFIR ArraySubsetNode to convert to CLR</param>
       protected override void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
       {
           // Like the other array and string nodes here, only the parent and UniqueId are passed;
           // the IL terminals come from the DFIR node's own terminals, in their order.
           ILBackEndCompiler.Model.Nodes.Primitives.ArraySubset clrArraySubset = new ILBackEndCompiler.Model.Nodes.Primitives.ArraySubset(this.GetParent(arraySubsetNode), arraySubsetNode.UniqueId);
          this.MapGrowableNodeAndTerminals(arraySubsetNode, clrArraySubset);
       }

       /// <summary>
       /// Instantiate a CLR BuildArray
       /// </summary>
       /// <param name="buildArrayNode">DFIR BuildArrayNode to convert to CLR</param>
       protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
       {
           // The number of inputs follows the DFIR node, one IL input per DFIR input terminal.
           ILBackEndCompiler.Model.Nodes.Primitives.BuildArray clrBuildArray = new ILBackEndCompiler.Model.Nodes.Primitives.BuildArray(this.GetParent(buildArrayNode), buildArrayNode.UniqueId);
          this.MapGrowableNodeAndTerminals(buildArrayNode, clrBuildArray);
       }

       /// <summary>
       /// Instantiate a CLR DecimateArray
       /// </summary>
       /// <param name="decimateArrayNode">DFIR Decimate1DArrayNode to convert to CLR</param>
       protected override void VisitDecimate1DArrayNode(Decimate1DArrayNode decimateArrayNode)
       {
           // Same forward-order mapping as the other growable nodes.
           ILBackEndCompiler.Model.Nodes.Primitives.DecimateArray clrDecimateArray = new ILBackEndCompiler.Model.Nodes.Primitives.DecimateArray(this.GetParent(decimateArrayNode), decimateArrayNode.UniqueId);
          this.MapGrowableNodeAndTerminals(decimateArrayNode, clrDecimateArray);
       }

       /// <summary>
       /// Instantiate a CLR DeleteFromArray
       /// </summary>
       /// <param name="deleteFromArrayNode">DFIR DeleteFromArrayNode to convert to CLR</param>
       protected override void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
       {
           // Same forward-order mapping as the other growable nodes; the node takes nothing beyond
           // its parent and id.
           ILBackEndCompiler.Model.Nodes.Primitives.DeleteFromArray clrDeleteFromArray = new ILBackEndCompiler.Model.Nodes.Primitives.DeleteFromArray(this.GetParent(deleteFromArrayNode), deleteFromArrayNode.UniqueId);
          this.MapGrowableNodeAndTerminals(deleteFromArrayNode, clrDeleteFromArray);
       }

       /// <summary>
       /// Instantiate a CLR InitializeArray
       /// </summary>
       /// <param name="initializeArrayNode">DFIR InitializeArrayNode to convert to CLR</param>
       protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
       {
           ILBackEndCompiler.Model.Nodes.Primitives.InitializeArray clrInitializeArray = new ILBackEndCompiler.Model.Nodes.Primitives.InitializeArray(this.GetParent(initializeArrayNode), initializeArrayNode.UniqueId);
          this.MapGrowableNodeAndTerminals(initializeArrayNode, clrInitializeArray);
       }

       /// <summary>
       /// Instantiate a CLR InsertIntoArray
       /// </summary>
       /// <param name="insertIntoArrayNode">DFIR InsertIntoArrayNode to convert to CLR</param>
       protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
       {
           ILBackEndCompiler.Model.Nodes.Primitives.InsertIntoArray clrInsertIntoArray = new ILBackEndCompiler.Model.Nodes.Primitives.InsertIntoArray(this.GetParent(insertIntoArrayNode), insertIntoArrayNode.UniqueId);
          this.MapGrowableNodeAndTerminals(insertIntoArrayNode, clrInsertIntoArray);
       }

       /// <summary>
       /// Instantiate a CLR InterleaveArray
       /// </summary>
       /// <param name="interleaveArrayNode">DFIR InterleaveArrayNode to convert to CLR</param>
       protected override void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
       {
           ILBackEndCompiler.Model.Nodes.Primitives.InterleaveArray clrInterleaveArray = new ILBackEndCompiler.Model.Nodes.Primitives.InterleaveArray(this.GetParent(interleaveArrayNode), interleaveArrayNode.UniqueId);
          this.MapGrowableNodeAndTerminals(interleaveArrayNode, clrInterleaveArray);
       }

       /// <summary>
       /// Instantiate a CLR ReplaceArraySubset
       /// </summary>
       /// <param name="replaceArraySubsetNode">DFIR ReplaceArraySubsetNode to convert to CLR</param>
       protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
       {
           // Takes NumberOfChunks when it is created, like ArrayIndex.
           ILBackEndCompiler.Model.Nodes.Primitives.ReplaceArraySubset clrReplaceArrayNSubset = new ILBackEndCompiler.Model.Nodes.Primitives.ReplaceArraySubset(this.GetParent(replaceArraySubsetNode), replaceArraySubsetNode.UniqueId, replaceArraySubsetNode.NumberOfChunks);
          this.MapGrowableNodeAndTerminals(replaceArraySubsetNode, clrReplaceArrayNSubset);
       }

       /// <summary>
       /// Instantiate a CLR ReshapeArray
       /// </summary>
       /// <param name="reshapeArrayNode">DFIR ReshapeArrayNode to convert to CLR</param>
       protected override void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
       {
           ILBackEndCompiler.Model.Nodes.Primitives.ReshapeArray clrReshapeArray = new ILBackEndCompiler.Model.Nodes.Primitives.ReshapeArray(this.GetParent(reshapeArrayNode), reshapeArrayNode.UniqueId);
          this.MapGrowableNodeAndTerminals(reshapeArrayNode, clrReshapeArray);
       }

       /// <summary>
       /// Instantiate a CLR ConcatenateStrings
       /// </summary>
       /// <param name="concatenateNode">DFIR ConcatenateNode to convert to CLR</param>
       protected override void VisitConcatenateNode(ConcatenateNode concatenateNode)
       {
           ILBackEndCompiler.Model.Nodes.Primitives.ConcatenateStrings clrConcatenateStrings = new ILBackEndCompiler.Model.Nodes.Primitives.ConcatenateStrings(this.GetParent(concatenateNode), concatenateNode.UniqueId);
          // The IL node gets one input per DFIR input, created in DFIR order.
          this.MapGrowableNodeAndTerminals(concatenateNode, clrConcatenateStrings);
       }

       /// <summary>
       /// Instantiate a CLR FormatIntoString
       /// </summary>
       /// <param name="formatIntoStringNode">DFIR FormatIntoStringNode to convert to CLR</param>
       protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
       {
           ILBackEndCompiler.Model.Nodes.Primitives.FormatIntoString clrFormatIntoString = new ILBackEndCompiler.Model.Nodes.Primitives.FormatIntoString(this.GetParent(formatIntoStringNode), formatIntoStringNode.UniqueId);
          // Format and scan nodes also map in forward order, so the order in which IL terminals
          // are created matches the DFIR terminal positions.
          this.MapGrowableNodeAndTerminals(formatIntoStringNode, clrFormatIntoString);
       }

       /// <summary>
       /// Instantiate a CLR ScanFromString
       /// </summary>
       /// <param name="scanFromStringNode">DFIR ScanFromStringNode to convert to CLR</param>
       protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
       {
           ILBackEndCompiler.Model.Nodes.Primitives.ScanFromString clrScanFromString = new ILBackEndCompiler.Model.Nodes.Primitives.ScanFromString(this.GetParent(scanFromStringNode), scanFromStringNode.UniqueId);
          this.MapGrowableNodeAndTerminals(scanFromStringNode, clrScanFromString);
       }

       /// <summary>
       /// Recursively map the diagrams and border nodes of a DFIR Structure onto a CLR Structure
       /// </summary>
       /// <param name="structure">DFIR Structure to convert to CLR</param>
       protected override void VisitStructure(Structure structure)
       {
           // The structure must already be mapped by its own visitor: an unmapped structure makes
           // GetILNode throw, and a mapped element of another type gives null and fails the
           // verifier.
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Structure clrStructure = this.GetILNode(structure) as NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Structure;
          NationalInstruments.Verifier.VerifyArgumentIsNotNull(clrStructure, "parent");

          int i = 0;

          // map this node's Diagrams nodes
          foreach (Diagram dfirDiagram in structure.Diagrams)
          {
             // IL diagrams are reused by index and created only when missing: an IL structure that
             // already has one diagram, facing a DFIR structure with three, reuses index 0 and
             // adds two more. IL diagrams beyond the DFIR count are left as they are.
             if (i >= clrStructure.Diagrams.Count)
             {
                // add diagram if this generated CLR Structure does not have it
                clrStructure.AddDiagram();
             }

             ILBackEndCompiler.Model.Diagram clrDiagram = clrStructure.Diagrams[i];
             this.MapNode(dfirDiagram, clrDiagram);
             ++i;
          }

          // create border nodes
          foreach (BorderNode dfirBorderNode in structure.BorderNodes)
          {
             // Border nodes are visited in DFIR order after all diagrams are mapped; a right shift
             // register needs its left one mapped already, so this order matters.
             dfirBorderNode.AcceptVisitor(this);
          }
       }

       /// <summary>
       /// Instantiate a Tunnel
       /// </summary>
       /// <param name="tunnel">DFIR tunnel to instantiate</param>
       protected override void VisitTunnel(Tunnel tunnel)
       {
           // A tunnel is owned by the IL structure itself, not by the element GetParent would
           // choose.
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Structure parent = this.GetILNode(tunnel.ParentStructure) as NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Structure;
          NationalInstruments.Verifier.VerifyArgumentIsNotNull(parent, "parent");

           // TranslateDirection converts the direction and throws for anything but Input or
           // Output; the auto-indexing flag is passed through.
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Tunnel clrTunnel = new ILBackEndCompiler.Model.Nodes.Tunnel(parent, tunnel.UniqueId, TranslateDirection(tunnel.Direction), tunnel.IsAutoIndexed);

          this.MapBorderNodeAndTerminals(tunnel, clrTunnel);
       }

       /// <summary>
       /// Instantiate a LeftShiftRegisters
       /// </summary>
       /// <param name="leftShiftRegister">DFIR LeftShiftRegister to instantiate</param>
       protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
       {
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Structure parent = this.GetILNode(leftShiftRegister.ParentStructure) as NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Structure;
          NationalInstruments.Verifier.VerifyArgumentIsNotNull(parent, "parent");

           // The history depth and the initialization flag are carried over from the DFIR
           // register.
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.LeftShiftRegister clrLeftShiftRegister = new ILBackEndCompiler.Model.Nodes.LeftShiftRegister(parent, leftShiftRegister.UniqueId, leftShiftRegister.HistoryDepth, leftShiftRegister.IsInitialized);

          // Mapped as a plain node: its terminals are created in DFIR order through
          // CreateAndMapTerminal, not split into outer and inner groups as other border nodes are.
          this.MapNode(leftShiftRegister, clrLeftShiftRegister);
          foreach (Terminal dfirTerminal in leftShiftRegister.Terminals)
          {
             this.CreateAndMapTerminal(dfirTerminal, clrLeftShiftRegister);
          }
       }

       /// <summary>
       /// Instantiate RightShiftRegisters
       /// </summary>
       /// <param name="rightShiftRegister">DFIR RightShiftRegister to instantiate</param>
       protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
       {
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Structure parent = this.GetILNode(rightShiftRegister.ParentStructure) as NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Structure;
          NationalInstruments.Verifier.VerifyArgumentIsNotNull(parent, "parent");

           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.RightShiftRegister clrRightShiftRegister = new ILBackEndCompiler.Model.Nodes.RightShiftRegister(parent, rightShiftRegister.UniqueId);

          // A direct cast is used here, so an unmapped left register makes GetILNode throw, and
          // one mapped to another IL type throws InvalidCastException before the verifier runs.
          NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.LeftShiftRegister associatedLeftShiftRegister = (NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.LeftShiftRegister)this.GetILNode(rightShiftRegister.AssociatedLeftShiftRegister);
        NationalInstruments.Verifier.VerifyArgumentIsNotNull(associatedLeftShiftRegister, "clrLeftShiftRegister");
          // The pairing is made before this register's own terminals are mapped.
          clrRightShiftRegister.AssociateLeftShiftRegister(associatedLeftShiftRegister);

          this.MapBorderNodeAndTerminals(rightShiftRegister, clrRightShiftRegister);
       }

        /// <summary>
        /// Maps the two DFIR directions onto the IL border-node enum; any other value throws
        /// ArgumentException.
        /// </summary>
        private static ILBackEndCompiler.Model.Nodes.BorderNodeDirection TranslateDirection(Direction direction)
        {
            if (direction == Direction.Input)
                return ILBackEndCompiler.Model.Nodes.BorderNodeDirection.Input;
            if (direction == Direction.Output)
                return ILBackEndCompiler.Model.Nodes.BorderNodeDirection.Output;

            throw new ArgumentException("Invalid direction: " + direction.ToString());
        }

       /// <summary>
       /// Instantiate the CLR data items of the virtual instrument
       /// </summary>
       /// <param name="virtualInstrument">DFIR FunctionSpecification to convert to CLR</param>
       [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Labview.ILBackEndCompiler.Model.ParameterDataItem", Justification = "TODO")]
       [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.LabVIEW.ILBackEndCompiler.Model.DataItem", Justification = "TODO")]
       [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.LabVIEW.ILBackEndCompiler.Model.ParameterDataItem", Justification = "TODO")]
       [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Labview.ILBackEndCompiler.Model.DataItem", Justification = "TODO")]
       protected override void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
       {
          // Every DFIR data item yields one IL item. The new objects are not kept here; they are
          // given CurrentVI, and VisitDataAccessor later finds them in CurrentVI.DataItems.
          foreach (DataItem vipu in virtualInstrument.DataItems)
          {
             // Data items on the connector pane become parameters; outputs are passed by
             // reference, and only a pure output is output-only.
             if (vipu.ConnectorPaneConfiguration != DataItemConnectorPaneConfiguration.None)
             {
                // Example: an Output item gets paramsCanBeNull true and output-only true;
                // InputOutput gets true and false; every other connector configuration gets false
                // and false.
                bool paramsCanBeNull = vipu.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.Output ||
                                       vipu.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.InputOutput;
                new ILBackEndCompiler.Model.ParameterDataItem(this.CurrentVI, vipu.Name, vipu.CompiledName, vipu.DataType, vipu.DefaultValue, vipu.BufferSize, vipu.IsLatched, paramsCanBeNull, vipu.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.Output);
             }
             else
             {
                // An item that is not on the connector pane is given only its compiled name, not a
                // separate display name.
                new ILBackEndCompiler.Model.DataItem(this.CurrentVI, vipu.CompiledName, vipu.DataType, vipu.DefaultValue, vipu.BufferSize, vipu.IsLatched);
             }
          }
       }

       /// <summary>
       /// Instantiate CLR WhileLoop
       /// </summary>
       /// <param name="whileLoop">DFIR WhileLoop to instantiate</param>
       protected override void VisitWhileLoop(WhileLoop whileLoop)
       {
          // Same Loop type as the for loop, told apart by the kind string; mapped before VisitLoop
          // so VisitStructure can find it.
          var clrWhileLoop = new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Loop(GetParent(whileLoop), whileLoop.UniqueId, "WhileLoop");
          MapNode(whileLoop, clrWhileLoop);
          VisitLoop(whileLoop);
       }

       /// <summary>
       /// Ignore all wires
       /// </summary>
       /// <param name="wire">Wire to ignore</param>
       protected override void VisitWire(Wire wire)
       {
       }

       /// <summary>
       /// Helper function to get a ILType node for a dfir node
       /// </summary>
       /// <param name="dfirNode">Node in dfir.</param>
       /// <returns>ILTypeFramework element for dfir node.</returns>
       internal Element GetILNode(Node dfirNode)
       {
          // The dictionary indexer throws KeyNotFoundException for a node that has not been mapped
          // yet, which is how a node visited too early shows up.
          return this.DFIRNodeToILNodeMap[dfirNode];
       }

       /// <summary>
       /// Gets the ILTerminal for the specified DFIR Terminal
       /// </summary>
       /// <param name="dfirTerminal">Terminal in DFIR</param>
       /// <returns>Relative ILTypeFramework terminal</returns>
       internal NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Terminal GetILTerminal(Terminal dfirTerminal)
       {
          // Throws KeyNotFoundException for an unmapped terminal; ConnectNode calls it for both
          // ends of every wired input.
          return this.DFIRTerminalToILTerminalMap[dfirTerminal];
       }

       /// <summary>
       /// Connect a dfir node's input terminals to the corresponding output terminals' clr nodes
       /// </summary>
       [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ClumpStarts", Justification = "TODO")]
       [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ClumpEnd", Justification = "TODO")]
       private void ConnectNodes()
       {
          // Connect ClumpStarts and ClumpEnds and connect nodes
          foreach (Node dfirNode in this.DFIRNodeToILNodeMap.Keys)
          {
             // Each ClumpEnd is linked to every order-downstream node, and each of those must map
             // to an IL ClumpStart or the assert fails.
             if (dfirNode is ClumpEnd)
             {
                ILBackEndCompiler.Model.Nodes.ClumpEnd clrClumpEnd = this.GetILNode(dfirNode) as ILBackEndCompiler.Model.Nodes.ClumpEnd;
                foreach (Node outputNode in dfirNode.OrderDownstreamNodes)
                {
                   ILBackEndCompiler.Model.Nodes.ClumpStart clumpStart = this.GetILNode(outputNode) as ILBackEndCompiler.Model.Nodes.ClumpStart;
                   LogicException.Assert(clumpStart != null, "ClumpEnd should only have ClumpStarts downstream");
                   clrClumpEnd.ConnectClumpStartAndEnd(clumpStart);
                }
             }
             else if (!(dfirNode is Wire) && !(dfirNode is Structure) && !(dfirNode is ClumpStart))
             {
                // we ignore structures here because structures are compound things;
                // containing: diagrams, terminals, and tunnels.  because we map (at least)
                // diagrams in a different place, we ignore structures altogether here.
                this.ConnectNode(dfirNode);
             }
          }
       }

       /// <summary>
       /// Convert node's input terminals to CLR nodes and connect them to output terminals
       /// </summary>
       /// <param name="dfirNode">Node to dispatch visitors.</param>
       private void ConnectNode(Node dfirNode)
       {
            // Mapped elements that are not IL nodes give null here and are skipped, so no
            // connections are made for them.
            ILBackEndCompiler.Model.Nodes.Node target = this.GetILNode(dfirNode) as ILBackEndCompiler.Model.Nodes.Node;

          if (target != null)
          {
             foreach (Terminal terminal in dfirNode.Terminals)
             {
                // Only inputs are handled: each wired input pulls from its source, so each
                // connection is made once, from the destination side. Outputs are skipped, and any
                // other direction throws.
                if (terminal.Direction == Direction.Input)
                {
                   // if it's wired, get the output terminals node, and set it as an input terminal on this node
                   if (terminal.IsConnected)
                   {
                      // The connected terminal belongs to an intermediate node, such as a wire;
                      // that node's first input terminal is followed back to the producing output
                      // terminal. Example: if B's input is wired from A's output through W,
                      // ConnectedTerminal lies on W, W's input connects to A's output, and B's IL
                      // input is connected to A's IL output.
                      Node outputNode = terminal.ConnectedTerminal.ParentNode;
                      Terminal outputTerminal = outputNode.Terminals.First(wireTerminal => wireTerminal.Direction == Direction.Input).ConnectedTerminal;
                      Node sourceDfirNode = outputTerminal.ParentNode;
                      Element sourceNode = this.GetILNode(sourceDfirNode);  // the source node
                      NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Terminal sourceTerminal = this.GetILTerminal(outputTerminal);
                      NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Terminal destinationTerminal = this.GetILTerminal(terminal);
                      // The destination IL terminal records the source IL terminal as its input.
                      destinationTerminal.ConnectTerminalAsInput(sourceTerminal);
                   }
                }
                else if (terminal.Direction != Direction.Output)
                {
                   throw new LogicException("Don't know what to do with a terminal of direction " + terminal.Direction.ToString());
                }
             }
          }
       }

       /// <summary>
       /// Maps a DFIR node to a CLR node, asserting all mappings are unique
       /// </summary>
       /// <param name="dfirNode">Node to Map</param>
       /// <param name="clrNode">Target of mapping</param>
       private void MapNode(Node dfirNode, Element clrNode)
       {
          // Add throws ArgumentException if the node is already mapped, so visiting a DFIR node
          // twice stops the build.
          this.DFIRNodeToILNodeMap.Add(dfirNode, clrNode);
       }

       /// <summary>
       /// Map a DFIR node to a CLR node, then map its terminals in reverse order
       /// </summary>
       /// <param name="dfirNode">Node to Map</param>
       /// <param name="clrNode">Node to have its terminals mapped</param>
       private void MapNodeAndTerminals(Node dfirNode, ILBackEndCompiler.Model.Nodes.Node clrNode)
       {
          this.MapNode(dfirNode, clrNode);

          // In reverse order the first output met is the DFIR node's last output, so for a node
          // that uses a return terminal that output becomes the return and any earlier outputs
          // become ordinary outputs; inputs are also created last to first. Example: terminals x
          // in, y in, r out give return r, then input y, then input x.
          foreach (Terminal terminal in Enumerable.Reverse(dfirNode.Terminals))
          {
             this.CreateAndMapTerminal(terminal, clrNode);
          }
       }

       /// <summary>
       /// Map a DFIR BorderNode to a CLR BorderNode, then map its outer and inner terminals
       /// </summary>
       /// <param name="dfirNode">Node to Map</param>
       /// <param name="clrNode">Node to have its terminals mapped</param>
       private void MapBorderNodeAndTerminals(BorderNode dfirNode, ILBackEndCompiler.Model.Nodes.BorderNode clrNode)
       {
          this.MapNode(dfirNode, clrNode);

          // Outer terminals come first, then each diagram's inner terminals in diagram order: a
          // tunnel with one outer and one inner terminal on a three-diagram structure gets four IL
          // terminals, outer first, then diagrams 0, 1 and 2.
          for (int outerTerminalIndex = 0; outerTerminalIndex < dfirNode.GetNumberOfOuterTerminals(); outerTerminalIndex++)
          {
             this.CreateAndMapTerminal(dfirNode.GetOuterTerminal(outerTerminalIndex), clrNode);
          }

          // The diagram count comes from the parent structure, and every diagram gets the same
          // number of inner terminals.
          for (int diagramIndex = 0; diagramIndex < dfirNode.ParentStructure.Diagrams.Count; diagramIndex++)
          {
             for (int innerTerminalIndex = 0; innerTerminalIndex < dfirNode.GetNumberOfInnerTerminalsPerDiagram(); innerTerminalIndex++)
             {
                this.CreateAndMapTerminal(dfirNode.GetInnerTerminal(diagramIndex, innerTerminalIndex), clrNode);
             }
          }
       }

       /// <summary>
       /// Map a DFIR IGrowable node to a CLR node, then map its terminals
       /// </summary>
       /// <param name="dfirNode">Node to Map</param>
       /// <param name="clrNode">Node to have its terminals mapped</param>
       private void MapGrowableNodeAndTerminals(Node dfirNode, ILBackEndCompiler.Model.Nodes.Node clrNode)
       {
          this.MapNode(dfirNode, clrNode);

          // Forward order, unlike MapNodeAndTerminals, so for a node that uses a return terminal
          // the first DFIR output becomes the return.
          foreach (Terminal dfirTerminal in dfirNode.Terminals)
          {
             this.CreateAndMapTerminal(dfirTerminal, clrNode);
          }
       }

       /// <summary>
       /// Create a CLR terminal for a given DFIR terminal
       /// </summary>
       /// <param name="dfirTerminal">Terminal to map</param>
       /// <param name="clrNode">the CLR node</param>
       private void CreateAndMapTerminal(Terminal dfirTerminal, ILBackEndCompiler.Model.Nodes.Node clrNode)
       {
           NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Terminal clrTerminal = null;

          // Each DFIR input gets a new IL input; the IL node's own method decides where that input
          // sits.
          if (dfirTerminal.Direction == Direction.Input)
          {
             clrTerminal = clrNode.CreateInputTerminal(dfirTerminal.DataType);
          }
          else if (dfirTerminal.Direction == Direction.Output)
          {
             // setting up output terminal
             if (clrNode.UsesReturnTerminal && clrNode.ReturnTerminal == null)
             {
                clrTerminal = clrNode.CreateReturnTerminal(dfirTerminal.DataType);
             }
             else
             {
                clrTerminal = clrNode.CreateOutputTerminal(dfirTerminal.DataType);
             }
          }
          else
          {
             // A direction other than Input or Output stops the build.
             throw new LogicException("Don't know what to do with a terminal of direction " + dfirTerminal.Direction.ToString());
          }

          // Add throws if the DFIR terminal already has an IL terminal.
          this.DFIRTerminalToILTerminalMap.Add(dfirTerminal, clrTerminal);
       }

       /// <summary>
       /// Create the CLR node that corresponds to a particular DFIR primitive node.
       /// </summary>
       /// <param name="primitive">DFIR primitive with Resource ID for the primitive.</param>
       ///<param name="parent">The IL element representing the parent</param>
       /// <returns>A node that represents the primitive.</returns>
       [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
           Justification = "TODO")]
       [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
       [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO")]
       internal static ILBackEndCompiler.Model.Nodes.Node CreatePrimitiveOnDiagram(Primitive primitive, Element parent)
       {
          // The IL node class is selected by the primitive's ResourceId; an id with no case
          // reaches the default branch and throws.
          switch (primitive.ResourceId)
          {
              // Math and Numeric
              case 1049: return new Sign(parent, primitive.UniqueId);
              case 1050: return new Add(parent, primitive.UniqueId);
              case 1051: return new Subtract(parent, primitive.UniqueId);
              case 1052: return new Multiply(parent, primitive.UniqueId);
              case 1053: return new Divide(parent, primitive.UniqueId);
              case 1054: return new AbsoluteValue(parent, primitive.UniqueId);
              case 1055: return new RoundToNearest(parent, primitive.UniqueId);
              case 1056: return new QuotientAndRemainder(parent, primitive.UniqueId);
              case 1057: return new Increment(parent, primitive.UniqueId);
              case 1058: return new Decrement(parent, primitive.UniqueId);
              case 1059: return new Reciprocal(parent, primitive.UniqueId);
              case 1060: return new SquareRoot(parent, primitive.UniqueId);
              case 1061: return new And(parent, primitive.UniqueId);
              case 1062: return new Or(parent, primitive.UniqueId);
              case 1063: return new ExclusiveOr(parent, primitive.UniqueId);   // Xor
              case 1064: return new Not(parent, primitive.UniqueId);
              case 1069: return new ILBackEndCompiler.Model.Nodes.Primitives.Negate(parent, primitive.UniqueId);
              case 1070:
                {
                    // Some ids build no dedicated primitive node; instead an IL MethodCall wraps a
                    // reflected method, here RandomVi.Invoke, through BuiltinMethodInfo.
                    var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(RandomVi).GetMethod("Invoke"));
                    return new ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                }
              case 1071: return new NotAnd(parent, primitive.UniqueId);
              case 1072: return new NotOr(parent, primitive.UniqueId);
              case 1073: return new NotExclusiveOr(parent, primitive.UniqueId);   // Nxor
              case 1074: return new ScaleByPowerOf2(parent, primitive.UniqueId);
              case 1075: return new RoundTowardMinusInfinity(parent, primitive.UniqueId);
              case 1076: return new RoundTowardPlusInfinity(parent, primitive.UniqueId);
              case 1080: return new Implies(parent, primitive.UniqueId);
              case 1081: return new LogicalShift(parent, primitive.UniqueId);
              case 1082: return new Rotate(parent, primitive.UniqueId);
              case 1102: return new IsEqual(parent, primitive.UniqueId);
              case 1103: return new IsGreaterOrEqual(parent, primitive.UniqueId);
              case 1104: return new IsLessOrEqual(parent, primitive.UniqueId);
              case 1105: return new IsNotEqual(parent, primitive.UniqueId);
              // The primitive is cast to MaxAndMinPrimitive to read CompareAggregates; an object
              // of another type throws InvalidCastException.
              case 1108: return new MaxAndMin(parent, primitive.UniqueId, ( ( MaxAndMinPrimitive ) primitive ).CompareAggregates);
              case 1110: return new IsGreater(parent, primitive.UniqueId);
              case 1111: return new IsLess(parent, primitive.UniqueId);
              case 1112: return new IsEmptyStringOrPath(parent, primitive.UniqueId);
              case 1113: return new IsEqualToZero(parent, primitive.UniqueId);
              case 1114: return new IsGreaterOrEqualTo0(parent, primitive.UniqueId);
              case 1115: return new IsLessOrEqualTo0(parent, primitive.UniqueId);
              case 1116: return new IsNotEqualToZero(parent, primitive.UniqueId);
              case 1117: return new IsGreaterThan0(parent, primitive.UniqueId);
              case 1118: return new IsLessThan0(parent, primitive.UniqueId);
              case 1119: return new IsDecimalDigit(parent, primitive.UniqueId);
              case 1120: return new Sort1DArray(parent, primitive.UniqueId);
              case 1123: return new IsHexDigit(parent, primitive.UniqueId);
              case 1124: return new IsPrintable(parent, primitive.UniqueId);
              case 1125: return new IsWhiteSpace(parent, primitive.UniqueId);
              case 1127:
                {
                    // The cast primitive supplies the aggregate-compare flag and whether the high
                    // and low limits are included.
                    var irc = ( InRangeAndCoercePrimitive ) primitive;
                    return new InRangeAndCoerce(parent, primitive.UniqueId, irc.CompareAggregates, irc.IncludeHigh, irc.IncludeLow);
                }

              case 1128:
                {
                    // The method is looked up on double by name; GetMethod with a bare name needs
                    // that name to be unambiguous on the type, or reflection throws.
                    var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(double).GetMethod("IsNaN"));

                    return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                }

              case 1129: return new IsOctalDigit(parent, primitive.UniqueId);
              // These ids all share the NumericConversion node, as does one more id below; the id
              // itself is not passed to the node.
              case 1140:
              case 1141:
              case 1142:
              case 1143:
              case 1144:
              case 1145:
              case 1146:
              case 1147:
              case 1155:
              case 1156: return new NumericConversion(parent, primitive.UniqueId);
              case 1150: return new MantissaAndExponent(parent, primitive.UniqueId);
              case 1162: return new SwapBytes(parent, primitive.UniqueId);
              case 1163: return new SwapWords(parent, primitive.UniqueId);
              case 1167: return new NumericConversion(parent, primitive.UniqueId);
              case 1170: return new SplitNumber(parent, primitive.UniqueId);
              case 1171: return new JoinNumbers(parent, primitive.UniqueId);
              case 1180: return new NumberToDecimalString(parent, primitive.UniqueId);
              case 1181: return new NumberToHexadecimalString(parent, primitive.UniqueId);
              case 1182: return new NumberToOctalString(parent, primitive.UniqueId);
              case 1188: return new ToUpperCase(parent, primitive.UniqueId);
              case 1189: return new ToLowerCase(parent, primitive.UniqueId);

              // Trigonometrics
              case 1200:
                  {
                      // System.Math methods are wrapped as MethodCall nodes after being found by
                      // name.
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Sin"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1201:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Cos"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1202:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Tan"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1203:
                  {
                      // Functions that System.Math lacks are taken from the Trig class and wrapped
                      // the same way.
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Sec"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1204:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Csc"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1205:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Cot"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1206:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Asin"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1207:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Acos"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1208:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Atan"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1209: return new NaturalLogarithm(parent, primitive.UniqueId);
              case 1210: return new LogarithmBase10(parent, primitive.UniqueId);
              case 1211: return new Exponential(parent, primitive.UniqueId);
              case 1212: return new PowerOf10(parent, primitive.UniqueId);
              case 1213: return new PowerOfX(parent, primitive.UniqueId);

              case 1214:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Sinh"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1215:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Cosh"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1216:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Tanh"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1217:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Asinh"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1218:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Acosh"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1219:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Atanh"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1220: return new SineAndCosine(parent, primitive.UniqueId);
              case 1221: return new NaturalLogArgPlus1(parent, primitive.UniqueId);
              case 1222: return new ExponentialArgMinus1(parent, primitive.UniqueId);
              case 1223: return new PowerOf2(parent, primitive.UniqueId);
              case 1224: return new LogarithmBaseX(parent, primitive.UniqueId);
              case 1225: return new LogarithmBase2(parent, primitive.UniqueId);

              case 1227:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Sinc"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 1228:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(System.Math).GetMethod("Atan2"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              // Timing nodes are dedicated primitive classes, built from the parent and id only.
              case 1300: return new TickCount(parent, primitive.UniqueId);
              case 1302: return new Wait(parent, primitive.UniqueId);

              // strings
              case 1502: return new StringLength(parent, primitive.UniqueId);
              case 1503: return new StringSubset(parent, primitive.UniqueId);
              case 1505: return new NumberToExponentialString(parent, primitive.UniqueId);
              case 1506: return new NumberToFractionalString(parent, primitive.UniqueId);
              case 1516: return new Select(parent, primitive.UniqueId);
              case 1534: return new ScanValue(parent, primitive.UniqueId);
              case 1535: return new MatchPattern(parent, primitive.UniqueId);
              case 1536: return new RotateString(parent, primitive.UniqueId);
              case 1537: return new ReverseString(parent, primitive.UniqueId);

              // Time & Data
              case 1600: return new GetDateOrTimeString(parent, primitive.UniqueId);

              case 1606: return new RotateLeftWithCarry(parent, primitive.UniqueId);
              case 1607: return new RotateRightWithCarry(parent, primitive.UniqueId);
              case 1809: return new ArraySize(parent, primitive.UniqueId);
              case 1814: return new NumberToBooleanArray(parent, primitive.UniqueId);
              case 1815: return new BooleanArrayToNumber(parent, primitive.UniqueId);
              case 1900: return new Reverse1DArray(parent, primitive.UniqueId);
              case 1901: return new Search1DArray(parent, primitive.UniqueId);
              case 1902: return new Transpose2DArray(parent, primitive.UniqueId);
              case 1903: return new AddArrayElements(parent, primitive.UniqueId);
              case 1904: return new MultiplyArrayElements(parent, primitive.UniqueId);
              case 1905: return new Interpolate1DArray(parent, primitive.UniqueId);
              case 1906: return new Rotate1DArray(parent, primitive.UniqueId);
              case 1907: return new ArrayMaxAndMin(parent, primitive.UniqueId);
              case 1908: return new Split1DArray(parent, primitive.UniqueId);
              case 1909: return new Threshold1DArray(parent, primitive.UniqueId);
              case 1910: return new OrArrayElements(parent, primitive.UniqueId);
              case 1911: return new AndArrayElements(parent, primitive.UniqueId);
              case 3913: return new ReplaceSubstring(parent, primitive.UniqueId);
              case 3914: return new SearchAndReplaceString(parent, primitive.UniqueId);
              case 8016: return new ToMoreSpecificClass(parent, primitive.UniqueId);

              // These ids also wrap Trig methods as MethodCall nodes.
              case 23050:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Acsc"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 23051:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Asec"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 23052:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Acot"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 23053:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Csch"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 23054:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Sech"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 23055:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Coth"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 23056:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Acsch"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 23057:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Asech"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 23058:
                  {
                      var corMethod = BuiltinMethodInfo.FromMethodInfo(typeof(Trig).GetMethod("Acoth"));
                      return new NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.MethodCall(parent, primitive.UniqueId, corMethod);
                  }

              case 23059: return new Square(parent, primitive.UniqueId);
              case 23062: return new YthRootOfX(parent, primitive.UniqueId);
              case 23063: return new IsEmptyArray(parent, primitive.UniqueId);

              default:
                  // Every listed case returns a newly created node, so this method returns null
                  // for no id; unlisted ids throw here instead.
                  throw new NotImplementedException("Primitive not implemented");
          }
       }

       /// <summary>
       /// Names of the methods declared on System.Object, reserved for the generated class
       /// </summary>
       private static readonly string[] _predefinedNames = typeof(object).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Select(m => m.Name).ToArray();
    }
}
