using NationalInstruments.AutoLayout;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Panel to AutoLayout visitor for VI Source Model
   /// </summary>
   public class AutoLayoutToVIModelVisitor : AutoLayoutToSourceModelMapperVisitor, ISourceModelAutoLayoutBaseVisitor
   {
      /// <summary>
      /// Created once in the constructor with this visitor as its owner, so node and border node
      /// visits in the layout-to-model direction always go through the VI-specific handling.
      /// </summary>
      private LayoutGraphToVIModelVisitor LayoutGraphToVIModelVisitor
      {
         get;
         set;
      }

      /// <summary>
      /// Gets the Source Model Auto Layout Context for this visitor
      /// </summary>
      public SourceModelDiagramAutoLayoutContext AutoLayoutContext
      {
         get
         {
            // Null when the context set by the base class is not a source model diagram context;
            // the helpers that read NodeMapping through this property then throw.
            return Context as SourceModelDiagramAutoLayoutContext;
         }
      }

      /// <summary>
      /// Constructor
      /// </summary>
      public AutoLayoutToVIModelVisitor()
      {
         // The inner visitor calls back into BaseVisit on this instance, so it must be built after
         // this object exists and cannot be shared between instances.
         LayoutGraphToVIModelVisitor = new LayoutGraphToVIModelVisitor(this);
      }

      /// <inheritdoc/>
      public override void VisitNode(Node node)
      {
         // Dispatch to the VI visitor first; it falls back to BaseVisit for element types it does
         // not customize, which keeps the default mapping reachable without recursion.
         node.AcceptVisitor(LayoutGraphToVIModelVisitor);
      }

      /// <inheritdoc/>
      public override void VisitBorderNode(BorderNode borderNode)
      {
         borderNode.AcceptVisitor(LayoutGraphToVIModelVisitor);
      }

      #region ISourceModelAutoLayoutBaseVisitor Implementation

      /// <inheritdoc/>
      public void BaseVisit(Node node)
      {
         // Base class implementation
         base.VisitNode(node);
      }

      /// <inheritdoc/>
      public void BaseVisit(BorderNode borderNode)
      {
         // Base class implementation
         base.VisitBorderNode(borderNode);
      }

      #endregion
   }
}
