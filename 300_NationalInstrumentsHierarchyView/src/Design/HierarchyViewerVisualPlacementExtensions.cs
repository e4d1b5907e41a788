using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HierarchyViewer.Design
{   
    /// <summary>
    /// Provides visual placement helpers for the hierarchy viewer target
    /// </summary>
    public static class HierarchyViewerVisualPlacementExtensions
    {
        /// <summary>
        /// Amount of space to leave outside viewport bounds when centering nodes
        /// </summary>
        public const Single OffsetMultiplierFromBorder = 0.1f;

        /// <summary>
        /// Amount of space to leave outside viewport bounds when centering nodes
        /// </summary>
        public const Single MinimumOffsetFromBorder = 30f;

        /// <summary>
        /// Center content on maximized viewport
        /// </summary>
        /// <param name="editor">The document edit control to center</param>
        /// <param name="diagram">The diagram</param>
        public static void TryCenterRootNodes(this DocumentEditControl editor, Diagram diagram)
        {
            // Nothing to center without an editor or without nodes.
            if (editor == null || !diagram.Nodes.Any()) return;

            MoveDiagramContentPositionToTopCenter(diagram, editor.Designer);
        }

        private static void MoveDiagramContentPositionToTopCenter(Diagram diagram, DesignerEditControl designer)
        {
            // From is the model top-left of the root nodes. To is where that point should land in
            // viewport coordinates.
            var targetUIPositionToCenterNodes = diagram.FindTargetUIPositionToCenterTopNodes(designer.ViewportContentSize);

            var designerAsUIPosition = new UIPosition(designer, targetUIPositionToCenterNodes.To);
            // Moves the view so the model point From appears at the UI point To in the designer.
            designer.MoveModelPositionToUIPosition((Point)targetUIPositionToCenterNodes.From, DesignerNodeHelpers.GetModelForVisual(designer.EditPanel), designerAsUIPosition);
        }

        /// <summary>
        /// Finds mapping between the top left most root node and the desired top middle of viewport. If centering nodes is not possible, maps the top left most root node to Top Left of viewport.
        /// </summary>
        /// <param name="diagram"> The diagram.</param>
        /// <param name="viewportSize"> Size of the viewport.</param>
        /// <returns> The mapping from the top left of the root nodes to the target position.</returns>
        internal static Mapping<SMPoint> FindTargetUIPositionToCenterTopNodes(this Diagram diagram, Size viewportSize)
        {
            var containingBoundsOfRootNodes = GetContainingBoundsOfRootNodes(diagram);
            // Zero-sized bounds also come back when there are no root nodes. The empty mapping
            // leaves nothing to move.
            if (containingBoundsOfRootNodes.Width == 0 && containingBoundsOfRootNodes.Height == 0)
            {
                return new Mapping<SMPoint>(SMPoint.Empty, SMPoint.Empty);
            }

            // Root span 200 in a 1000-wide viewport: 1000/2 - 200/2 = 400, border offset max(100,
            // 30) = 100, so x = 400.
            var xValue = CenterBoundsOnSpan(containingBoundsOfRootNodes.Left, containingBoundsOfRootNodes.Right, (Single)viewportSize.Width);
            // The top always sits at the border offset. A height of 200 gives max(20, 30) = 30.
            var yValue = EnsureOffsetOnView(0, (Single)viewportSize.Height);

            var desiredCenter = new SMPoint(xValue, yValue);

            return new Mapping<SMPoint>(containingBoundsOfRootNodes.TopLeft(), desiredCenter);
        }

        private static Single CenterBoundsOnSpan(Single minValue, Single maxValue, Single viewSpan)
        {
            var xValue = 0f;
            // A span as wide as the viewport or wider is not centered. It starts at 0 and is
            // pushed to the border offset.
            if (maxValue - minValue < viewSpan)
            {
                xValue = viewSpan / 2 - (maxValue - minValue) / 2;
            }

            return EnsureOffsetOnView(xValue, viewSpan);
        }

        private static Single EnsureOffsetOnView(Single position, Single viewportSize)
        {
            // The margin is 10% of the viewport span, but never less than 30. Below a span of 300,
            // the 30 applies.
            var offset = Math.Max(OffsetMultiplierFromBorder * viewportSize, MinimumOffsetFromBorder);

            // Positions are only raised to the margin, never lowered.
            return Math.Max(position, offset);
        }

        private static SMRect GetContainingBoundsOfRootNodes(Diagram diagram)
        {
            // Root nodes are the nodes whose Bounds.Y equals the smallest Y exactly. A node
            // slightly lower is not in this group.
            var rootNodes = diagram.Nodes.GroupBy(n => n.Bounds.Y).OrderBy(g => g.Key).FirstOrDefault();
            if (rootNodes == null || !rootNodes.Any())
            {
                return SMRect.Zero;
            }

            // Seeded with the opposite extremes so the first node sets all four edges.
            var left = float.MaxValue;
            var right = float.MinValue;
            var top = float.MaxValue;
            var bottom = float.MinValue;
            foreach (var node in rootNodes)
            {
                left = Math.Min(left, node.Bounds.X);
                right = Math.Max(right, node.Bounds.Right);
                top = Math.Min(top, node.Bounds.Y);
                bottom = Math.Max(bottom, node.Bounds.Bottom);
            }

            return new SMRect(left, top, right - left, bottom - top);
        }
    }
}
