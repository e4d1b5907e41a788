namespace NationalInstruments.VI.Compiler
{
  using Dfir;
  using NationalInstruments.Compiler;

  /// <summary>
  /// Implementation of SetNodeClumpStartVisitor.
  /// </summary>
  public class SetNodeClumpStartVisitor : NodeVisitor, ISetNodeClumpStart
  {
    #region Private Variables
    /// <summary>
    /// A fresh token is made on every call to SetNodeClumpStartAttributes, so values set by an
    /// earlier pass are not read by a later one.
    /// </summary>
    private AttributeToken<bool> _nodeShouldStartClumpAttribute;
    #endregion

    /// <summary>
    /// Visits the graph and sets on each node whether it should start a clump.
    /// </summary>
    /// <param name="dfirRoot">
    ///   <see cref="T:NationalInstruments.Dfir.DfirRoot"/>
    /// </param>
    /// <exception cref="T:System.ArgumentNullException">
    ///   <para>
    ///     <paramref name="dfirRoot" /> is null.</para>
    /// </exception>
    public AttributeToken<bool> SetNodeClumpStartAttributes(DfirRoot dfirRoot)
    {
      Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");
      // The token must exist before the visit, because every Visit override reads or writes
      // through it.
      _nodeShouldStartClumpAttribute = dfirRoot.CreateAttributeToken<bool>();
      dfirRoot.AcceptVisitor(this);
      return _nodeShouldStartClumpAttribute;
    }

    /// <summary>
    /// Visit an instance of <see cref="T:NationalInstruments.Dfir.Diagram"/>.
    /// </summary>
    /// <param name="diagram"><see cref="NationalInstruments.Dfir.Diagram"/></param>
    protected override void VisitDiagram(Diagram diagram)
    {
      Verifier.VerifyArgumentIsNotNull(diagram, "diagram");
      // The base visit runs first, so the value read next already holds whatever the base set on
      // the diagram.
      base.VisitDiagram(diagram);

      // The diagram starts from its current value and can only be raised to true by its nodes,
      // never lowered.
      var diagramAttr = diagram.GetAttribute(_nodeShouldStartClumpAttribute);

      // If any child node starts a clump, the diagram containing it is marked as starting one too.
      foreach (var node in diagram.Nodes)
      {
        node.AcceptVisitor(this);
        if (node.GetAttribute(_nodeShouldStartClumpAttribute))
        {
          diagramAttr = true;
        }
      }

      diagram.SetAttribute(_nodeShouldStartClumpAttribute, diagramAttr);
    }

    /// <summary>
    /// Visit an instance of <see cref="T:NationalInstruments.Dfir.Loop"/>.
    /// </summary>
    /// <remarks>
    /// Because we don't yet know whether or not the loop will yield, every loop must be conservatively treated as a
    /// yielding structure.
    /// </remarks>
    /// <param name="loop"><see cref="NationalInstruments.Dfir.Loop"/></param>
    protected override void VisitLoop(Loop loop)
    {
      Verifier.VerifyArgumentIsNotNull(loop, "loop");
      // The loop's contents are visited first; the loop is then forced to true whatever its
      // children report.
      base.VisitLoop(loop);
      loop.SetAttribute(_nodeShouldStartClumpAttribute, true);
    }

    /// <summary>
    /// Visit an instance of <see cref="T:NationalInstruments.Dfir.MethodCall"/>.
    /// </summary>
    /// <param name="methodCall"><see cref="NationalInstruments.Dfir.MethodCall"/></param>
    protected override void VisitMethodCall(MethodCall methodCall)
    {
      Verifier.VerifyArgumentIsNotNull(methodCall, "methodCall");
      // Method calls are always marked and their contents are not visited.
      methodCall.SetAttribute(_nodeShouldStartClumpAttribute, true);
    }

    /// <summary>
    /// Visit an instance of <see cref="T:NationalInstruments.Dfir.Node"/>.
    /// </summary>
    /// <param name="node"><see cref="NationalInstruments.Dfir.Node"/></param>
    protected override void VisitNode(Node node)
    {
      Verifier.VerifyArgumentIsNotNull(node, "node");
      // Nodes with no more specific override start a clump only when they yield.
      node.SetAttribute(_nodeShouldStartClumpAttribute, node.IsYielding);
    }

    /// <summary>
    /// Visit an instance of <see cref="T:NationalInstruments.Dfir.Structure"/>.
    /// </summary>
    /// <param name="structure"><see cref="NationalInstruments.Dfir.Structure"/></param>
    protected override void VisitStructure(Structure structure)
    {
      Verifier.VerifyArgumentIsNotNull(structure, "structure");
      // Like diagrams, a structure becomes true when any border node or inner diagram is true.
      base.VisitStructure(structure);

      var structureAttr = structure.GetAttribute(_nodeShouldStartClumpAttribute);

      foreach (var borderNode in structure.BorderNodes)
      {
        // Border nodes and diagrams are visited as Nodes so the overrides above apply to them.
        var node = (Node)borderNode;
        node.AcceptVisitor(this);
        if (node.GetAttribute(_nodeShouldStartClumpAttribute))
        {
          structureAttr = true;
        }
      }

      foreach (var diagram in structure.Diagrams)
      {
        var node = (Node)diagram;
        node.AcceptVisitor(this);
        if (node.GetAttribute(_nodeShouldStartClumpAttribute))
        {
          structureAttr = true;
        }
      }

      structure.SetAttribute(_nodeShouldStartClumpAttribute, structureAttr);
    }
  }
}
