using NationalInstruments.AutoLayout;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;
using System.Windows;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Visitor to handle customizations of VI Source Model elements for AutoLayout & DiagramTidying
   /// </summary>
   public class VIModelBaseVisitorForAutoLayout : VirtualInstrumentVisitor
   {
      /// <summary>
      /// Store the visitor that performs auto layout.
      /// </summary>
      protected ISourceModelAutoLayoutBaseVisitor LayoutVisitor
      {
         get;
         private set;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="layoutVisitor">The visitor object that uses this visitor.</param>
      public VIModelBaseVisitorForAutoLayout(ISourceModelAutoLayoutBaseVisitor layoutVisitor)
      {
         // The layout visitor supplies both the base-class fallback through BaseVisit and the
         // AutoLayoutContext that holds the node and terminal maps.
         LayoutVisitor = layoutVisitor;
      }

      /// <inheritdoc/>
      public override void VisitElement(Element element)
      {
         // No generic default action
      }

      /// <inheritdoc/>
      public override void VisitNode(Node node)
      {
         // Runs the layout visitor's base-class behaviour rather than its override, which would
         // dispatch back here and recurse without end.
         LayoutVisitor.BaseVisit(node);
      }

      /// <inheritdoc/>
      public override void VisitBorderNode(BorderNode borderNode)
      {
         LayoutVisitor.BaseVisit(borderNode);
      }

      /// <summary>
      /// Helper method to get a Layout node from auto layout context
      /// </summary>
      /// <param name="node">Source Model Element</param>
      /// <returns>Corresponding Layout Node element</returns>
      protected TerminalNode GetLayoutNode(BorderNode node)
      {
         TerminalNode layoutNode = null;
         // TryGetValue leaves layoutNode null when the element was never mapped, so callers must
         // check for null before they use the result.
         LayoutVisitor.AutoLayoutContext.NodeMapping.TryGetValue(node, out layoutNode);
         return layoutNode;
      }

      /// <summary>
      /// Helper method to get a Layout node from auto layout context
      /// </summary>
      /// <param name="node">Source Model Element</param>
      /// <returns>Corresponding Layout Node element</returns>
      protected TerminalNode GetLayoutNode(Node node)
      {
         // Same lookup for plain nodes; an element with no layout counterpart gives null rather
         // than an exception.
         TerminalNode layoutNode = null;
         LayoutVisitor.AutoLayoutContext.NodeMapping.TryGetValue(node, out layoutNode);
         return layoutNode;
      }


   }
}
