using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Structure = NationalInstruments.Dfir.Structure;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// MOC visitor for reflecting messages
  /// </summary>
  public sealed class MocMessagesReflectorVisitor : NodeVisitor
  {
    private Action<DfirElement, IEnumerable<DfirMessage>> _reflect;

    /// <summary>
    /// Reflects all messages using the specified action.
    /// Such action normally tells the corresponding ModelReference
    /// to reflects the messages it gets in its parameters
    /// </summary>
    public void ReflectMessages(DfirRoot dfirRoot, Action<DfirElement, IEnumerable<DfirMessage>> reflectionAction)
    {
      DfirGraph = dfirRoot;
      _reflect = reflectionAction;

      // Reset on each call so that a visitor reused after an earlier pass starts outside any
      // disabled diagram.
      IsInsideDisabledDiagram = false;

      // Launch visitation
      dfirRoot.AcceptVisitor(this);
    }

    /// <summary>
    /// Dfir that the visitor is visiting
    /// </summary>
    private DfirRoot DfirGraph
    {
      get;
      set;
    }

    /// <summary>
    /// Structure marking the visitation of disable diagrams
    /// </summary>
    private bool IsInsideDisabledDiagram
    {
      get;
      set;
    }

    /// <summary>
    /// Reflects messages for all the data items in the Dfir Root
    /// </summary>
    private void ReflectDataItemMessagesToDfirRoot()
    {
      foreach (var dataItem in DfirGraph.DataItems)
      {
        _reflect(dataItem, dataItem.GetDfirMessages());
      }
    }

    /// <summary>
    /// Diagrams and structures pass false for visitTerminals because their border nodes are visited
    /// on their own. Only plain nodes reflect their owned terminals here.
    /// </summary>
    private void ReflectNodeOrTerminalsMessages(Node node, bool visitTerminals, bool filterAndReplaceErrors)
    {
      // Reflect terminal messages
      if (visitTerminals)
      {
        foreach (var terminal in node.OwnedTerminals)
        {
          ReflectTerminalsMessages(terminal, filterAndReplaceErrors);
        }

      }

      // Reflect node messages
      if (filterAndReplaceErrors)
      {
        // Filtering and replacing error messages for nodes
        var newList = new List<DfirMessage>();

        // Make all message that comes from disable structures impacted by Enable Structures behavior
        foreach (var message in node.GetDfirMessages())
        {
          newList.Add(new DfirMessage(message, true));
        }
        _reflect(node, newList);
      }
      else
      {
        _reflect(node, node.GetDfirMessages());
      }
    }

    /// <summary>
    /// Visit all owned terminals from nodes
    /// </summary>
    private void ReflectTerminalsMessages(Terminal terminal, bool filterAndReplaceErrors)
    {
      // Reflect node messages
      if (filterAndReplaceErrors)
      {
        // Filtering and replacing error messages
        var newList = new List<DfirMessage>();
     
        // Make all message that comes from disable structures impacted by Enable Structures behavior
        foreach (var message in terminal.GetDfirMessages())
        {
          newList.Add(new DfirMessage(message, true));
        }

        _reflect(terminal, newList);
      }
      else
      {
        _reflect(terminal, terminal.GetDfirMessages());
      }
    }

    private void ReflectNonDiagramMessages(DfirRoot dfirRoot)
    {
      foreach (var borderNode in dfirRoot.GetAllNonDiagramNodes())
      {
        _reflect(borderNode, borderNode.GetDfirMessages());
      }
    }

    /// <summary>
    /// Child nodes are reflected before the diagram's own messages, so the reflection action sees
    /// the innermost elements first.
    /// </summary>
    protected override void VisitDiagram(Diagram diagram)
    {
      // Visit Nodes
      foreach (var node in diagram.Nodes)
      {
        node.AcceptVisitor(this);
      }

      // Reflect Diagram messages
      ReflectNodeOrTerminalsMessages(diagram, false, IsInsideDisabledDiagram);
    }

    protected override void VisitNode(Node node)
    {
      ReflectNodeOrTerminalsMessages(node, true, IsInsideDisabledDiagram);
    }

    protected override void VisitStructure(Structure structure)
    {
      // Visit Border Nodes from structures
      foreach (var borderNode in structure.BorderNodes)
      {
        borderNode.AcceptVisitor(this);
      }

      // Visit the diagrams of the structure
      foreach (var diagram in structure.Diagrams)
      {
        diagram.AcceptVisitor(this);
      }

      // Reflect structure and border node messages
      ReflectNodeOrTerminalsMessages(structure, false, IsInsideDisabledDiagram);
    }

    /// <summary>
    /// Data items are reflected before the graph is walked, and non-diagram nodes after it. Neither
    /// of them is reached through the structure walk.
    /// </summary>
    protected override void VisitDfirRoot(DfirRoot dfirRoot)
    {
      // Reflect messages for the data item
      ReflectDataItemMessagesToDfirRoot();

      // Visit structure
      VisitStructure(dfirRoot);

      //nondiagram
      ReflectNonDiagramMessages(dfirRoot);
    }

    /// <summary>
    /// Border node terminals are reflected before any frame diagram is visited, so this pass reads
    /// the disabled state inherited from the parent and never the state set for a single frame
    /// further down.
    /// </summary>
    protected override void VisitDisableStructure(DisableStructure disableStructure)
    {
      // Visit Border Nodes from structures
      foreach (var borderNode in disableStructure.BorderNodes)
      {
        // Visit terminals
        for (int i = 0; i < disableStructure.Diagrams.Count; ++i)
        {
          for (int j = 0; j < borderNode.InnerTerminalsPerDiagramCount; ++j)
          {
            // Filter inner tunnel based on active diagram
            DisableFrame activeFrame = disableStructure.ActiveFrame;
            // Only the inner terminals of the active frame keep the inherited disabled state.
            // Every other frame's terminals are always marked as disabled. With no active frame,
            // all of them are marked.
            if ((activeFrame != null) && (i == activeFrame.FrameIndex))
            {
              var innerTerminal = borderNode.GetInnerTerminal(disableStructure.ActiveFrame.FrameIndex, j);

              ReflectTerminalsMessages(innerTerminal, IsInsideDisabledDiagram);
            }
            else
            {
              var innerTerminal = borderNode.GetInnerTerminal(i, j);

              ReflectTerminalsMessages(innerTerminal, true);
            }
          }
        }

        for (int i = 0; i < borderNode.OuterTerminalsCount; ++i)
        {
          var outerTerminal = borderNode.GetOuterTerminal(i);

          ReflectTerminalsMessages(outerTerminal, IsInsideDisabledDiagram);
        }

        // Reflect border node messages
        // Don't reflect messages for the disable structure = no visit to border node
        ReflectNodeOrTerminalsMessages(borderNode, false, IsInsideDisabledDiagram);
      }

      // Visit the active diagrams of the structure
      bool isInsideDisabledDiagram = IsInsideDisabledDiagram;
      foreach (var disableFrame in disableStructure.Frames)
      {
        var currentDiagram = disableFrame.Diagram;

        DisableFrame activeFrame = disableStructure.ActiveFrame;
        // The active frame's diagram keeps the parent's state, so an active frame inside a
        // disabled frame is still reported as disabled.
        if ((activeFrame != null) && (disableFrame.FrameIndex == activeFrame.FrameIndex))
        {
          currentDiagram.AcceptVisitor(this);
        }
        else
        {
          IsInsideDisabledDiagram = true;
          currentDiagram.AcceptVisitor(this);
        }

        // Restored after every frame, including the active one, so the structure's own messages
        // below use the state of the enclosing diagram.
        IsInsideDisabledDiagram = isInsideDisabledDiagram;

      }

      // Reflect structure messages
      ReflectNodeOrTerminalsMessages(disableStructure, false, IsInsideDisabledDiagram);
    }
  }
}
