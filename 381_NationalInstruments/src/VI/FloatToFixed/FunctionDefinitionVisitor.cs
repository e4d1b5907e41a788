/*
 * Walks the source model of a function definition and funnels its many element kinds into six
 * abstract callbacks that derived classes implement. VisitFunctionDefinition enters at a root
 * diagram. From there each diagram visits its nodes and each structure visits its nested diagrams
 * and border nodes, so the walk goes down through AcceptVisitor calls. Most other Visit methods
 * forward up a chain of more general kinds, such as tunnel to border node to wireable to
 * connectable to content. That chain ends in the empty VisitElement, so those elements produce no
 * callback unless a derived class overrides an entry point.
 */
using System.Linq;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using PropertyNode = NationalInstruments.MocCommon.SourceModel.PropertyNode;

namespace NationalInstruments.VI.FloatToFixed
{
  public abstract class FunctionDefinitionVisitor : IFunctionDefinitionVisitor
  {
    /// <summary>
    /// Called by VisitLiteral and VisitConfigurableNode, which are the only places in this class
    /// that route here.
    /// </summary>
    public abstract void VisitNode(NationalInstruments.SourceModel.Node node);
    public abstract void VisitWire(NationalInstruments.SourceModel.Wire wire);
    public abstract void VisitMethodCall(MocCommonMethodCall callStatic);
    public abstract void VisitDataAccessor(DataAccessor dataAccessor);
    public abstract void VisitDataItem(DataItem dataItem);
    public abstract void VisitPropertyNode(PropertyNode propertyNode);

    /// <summary>
    /// Only the first RootDiagram among the components is walked, and a definition without one is
    /// skipped silently. It is virtual, so a derived class can replace the entry point.
    /// </summary>
    public virtual void VisitFunctionDefinition(FunctionDefinition functionDefinition)
    {
      var rootDiagram = functionDefinition
        .Components
        .OfType<RootDiagram>()
        .FirstOrDefault();
      if (rootDiagram == null)
      {
        return;
      }
      rootDiagram.AcceptVisitor(this);
    }

    /// <summary>
    /// A literal whose LiteralModel is null yields no callback at all.
    /// </summary>
    public void VisitLiteral(ILiteralModel literal)
    {
      if (literal.LiteralModel != null)
      {
        VisitNode(literal.LiteralModel);
      }
    }

    public ElementVisitorBaseCalling BaseCalling
    {
      get { return ElementVisitorBaseCalling.None; }
    }

    /// <summary>
    /// End of the forwarding chains and does nothing, so source files, definitions, terminals, wire
    /// joints, icons and decorations are all ignored by default.
    /// </summary>
    public void VisitElement(Element element)
    {
    }
    
    public void VisitContent(Content content)
    {
      VisitElement(content);
    }
    
    public void VisitSourceFile(SourceFileBase sourceFile)
    {
      VisitElement(sourceFile);
    }
    
    public void VisitDefinition(Definition definition)
    {
      VisitContent(definition);
    }
    
    /// <summary>
    /// Nested diagrams are visited before border nodes, so a derived visitor sees the nodes inside
    /// a structure before the structure's own border nodes.
    /// </summary>
    public void VisitStructure(NationalInstruments.SourceModel.Structure structure)
    {
      foreach (var nestedDiagram in structure.NestedDiagrams)
      {
        nestedDiagram.AcceptVisitor(this);
      }
      foreach (var borderNode in structure.BorderNodes)
      {
        borderNode.AcceptVisitor(this);
      }
    }
    
    public void VisitSimpleStructure(SimpleStructure simpleStructure)
    {
      VisitStructure(simpleStructure);
    }
    
    /// <summary>
    /// Only diagram.Nodes is enumerated; nothing in this class enumerates a diagram's wires.
    /// </summary>
    public void VisitDiagram(NationalInstruments.SourceModel.Diagram diagram)
    {
      foreach (var node in diagram.Nodes)
      {
        node.AcceptVisitor(this);
      }
    }
    
    public void VisitRootDiagram(RootDiagram rootDiagram)
    {
      VisitDiagram(rootDiagram);
    }
    
    public void VisitNestedDiagram(NestedDiagram nestedDiagram)
    {
      VisitDiagram(nestedDiagram);
    }
    
    public void VisitConnectable(Connectable connectable)
    {
      VisitContent(connectable);
    }
    
    public void VisitWireable(Wireable wireable)
    {
      VisitConnectable(wireable);
    }
    
    /// <summary>
    /// Virtual, so a derived class can handle border nodes itself. The default forwards through
    /// VisitWireable and ends at the empty VisitElement, which is also where tunnels and simple
    /// tunnels end up.
    /// </summary>
    public virtual void VisitBorderNode(NationalInstruments.SourceModel.BorderNode borderNode)
    {
      VisitWireable(borderNode);
    }
    
    public void VisitTunnel(NationalInstruments.SourceModel.Tunnel tunnel)
    {
      VisitBorderNode(tunnel);
    }
    
    public void VisitSimpleTunnel(SimpleTunnel simpleTunnel)
    {
      VisitTunnel(simpleTunnel);
    }
    
    /// <summary>
    /// Wire segments are dropped here without reaching VisitElement or VisitWire, unlike manhattan
    /// wires, which do reach VisitWire.
    /// </summary>
    public void VisitWireSegment(WireSegment wireSegment)
    {
    }
    
    public void VisitWireJoint(WireJoint wireJoint)
    {
      VisitElement(wireJoint);
    }
    
    public void VisitManhattanWire(ManhattanWire manhattanWire)
    {
      VisitWire(manhattanWire);
    }
    
    public void VisitManhattanWireJoint(ManhattanWireJoint manhattanWireJoint)
    {
      VisitWireJoint(manhattanWireJoint);
    }
    
    public void VisitConfigurableNode(ConfigurableNode configurableNode)
    {
      VisitNode(configurableNode);
    }

    public void VisitTerminal(NationalInstruments.SourceModel.Terminal terminal)
    {
      VisitContent(terminal);
    }
    
    public void VisitWireTerminal(WireTerminal wireTerminal)
    {
      VisitTerminal(wireTerminal);
    }
    
    public void VisitWireableTerminal(WireableTerminal wireableTerminal)
    {
      VisitTerminal(wireableTerminal);
    }
    
    public void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal)
    {
      VisitWireableTerminal(borderNodeTerminal);
    }
    
    public void VisitNodeTerminal(NodeTerminal nodeTerminal)
    {
      VisitWireableTerminal(nodeTerminal);
    }
    
    public void VisitConfigurableTerminal(ConfigurableTerminal configurableTerminal)
    {
      VisitNodeTerminal(configurableTerminal);
    }
    
    public void VisitMergeScript(MergeScript mergeScript)
    {
      // A merge script is no element here (nothing to forward to VisitElement), as in the element visitors.
    }
    
    public void VisitTargetScope(ITargetScope scope)
    {
    }
    
    public void VisitIcon(Icon icon)
    {
      VisitContent(icon);
    }
    
    public void VisitDiagramDecoration(DiagramDecoration decoration)
    {
      VisitContent(decoration);
    }
  }
}
