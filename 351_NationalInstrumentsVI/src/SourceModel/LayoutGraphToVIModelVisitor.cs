using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.AutoLayout;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Visitor to handle customizations of VI Source Model elements for AutoLayout & DiagramTidying
   /// </summary>
   public class LayoutGraphToVIModelVisitor : VIModelBaseVisitorForAutoLayout
   {
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="layoutVisitor">Layout visitor which is constructing the AutoLayout from the source model</param>
      public LayoutGraphToVIModelVisitor(ISourceModelAutoLayoutBaseVisitor layoutVisitor)
         : base(layoutVisitor)
      {
      }

      /// <inheritdoc/>
      public override void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel)
      {
         // Unbundling: Since the outer tunnel is not added to Layout, this visitor will not be called. Ideally, outer tunnel should be added in Layout Graph
      }

      /// <inheritdoc/>
      public override void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel)
      {
         // Unbundling: Since the outer tunnel is not added to Layout, this visitor will not be called. Ideally, outer tunnel should be added in Layout Graph
      }

      /// <inheritdoc/>
      public override void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
      {
         VisitNode(unbundleBundleReadPoser);
         var layoutNode = GetLayoutNode(unbundleBundleReadPoser);
         var outerTunnel = unbundleBundleReadPoser.PairedReadPoserOuterTunnel;
         // Bounds are written back only inside an in-place element structure; outerTunnel is not
         // null-checked, so a read poser without a paired outer tunnel throws here.
         var inplaceStructure = outerTunnel.Owner as InPlaceElementStructure;
         if (inplaceStructure != null)
         {
            // X and size are kept. Y follows the laid-out inner node and is offset by the top
            // border, so the outer tunnel lines up with it.
            var newOuterTunnelBounds =
               new SMRect(
                  outerTunnel.Bounds.X,
                  layoutNode.Bounds.Y + inplaceStructure.OuterBorderThickness.Top,
                  outerTunnel.Bounds.Width,
                  outerTunnel.Bounds.Height);
            outerTunnel.Bounds = newOuterTunnelBounds;
         }
      }

      /// <inheritdoc/>
      public override void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser)
      {
         VisitNode(unbundleBundleWritePoser);
         var layoutNode = GetLayoutNode(unbundleBundleWritePoser);
         var outerTunnel = unbundleBundleWritePoser.PairedWritePoserOuterTunnel;
         var inplaceStructure = outerTunnel.Owner as InPlaceElementStructure;
         if (inplaceStructure != null)
         {
            // Must come before the tunnel is placed, because the node is moved back to the right
            // edge and the tunnel then lines up with it.
            EnsureWritePoserNodeBounds(unbundleBundleWritePoser, inplaceStructure);

            var newOuterTunnelBounds =
               new SMRect(
                  inplaceStructure.Width - inplaceStructure.OuterBorderThickness.Right,
                  layoutNode.Bounds.Y + inplaceStructure.OuterBorderThickness.Top,
                  outerTunnel.Bounds.Width,
                  outerTunnel.Bounds.Height);
            outerTunnel.Bounds = newOuterTunnelBounds;
         }
      }

      #region Helper Methods

      /// <summary>
      /// Helper method to ensure that write poser bounds are preserved.
      /// </summary>
      /// <param name="unbundleBundleWritePoser">Unbundle by name write poser</param>
      /// <param name="inplace">InplaceStructure containing the unbundle writer poser node</param>
      private static void EnsureWritePoserNodeBounds(UnbundleBundleWritePoser unbundleBundleWritePoser, InPlaceElementStructure inplace)
      {
         // Example: width 200 with left and right thickness 8 give 184, so the right edge of the
         // node must be at 184.
         var newLeft = inplace.Width - inplace.OuterBorderThickness.Left - inplace.OuterBorderThickness.Right;
         if (unbundleBundleWritePoser.Left + unbundleBundleWritePoser.Width != newLeft)
         {
            // It means the Layout Visitor (UnbundleBundleWritePoser or UnbundleBundleWritePoserOuterTunnel) has moved the Node while setting up the affinity.
            // Ensure that the node bounds are set back to their default location.
            unbundleBundleWritePoser.Left = newLeft - unbundleBundleWritePoser.Width;
         }
      }
      #endregion
   }
}
