using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Helper class for the arranging of clusters.
    /// </summary>
    public static class ClusterArrangeHelper
    {
        #region Constants

        /// <summary>
        /// The LeftMargin used when a cluster contains any text labels. 
        /// </summary>
        public static readonly int LeftMargin = 4;

        /// <summary>
        /// The LeftMargin used when a cluster contains only static text. 
        /// </summary>
        public static readonly int ConstantsLeftMargin = 2;

        /// <summary>
        /// The TopMargin used when a cluster contains any text labels. 
        /// </summary>
        public static readonly int TopMargin = 4;

        /// <summary>
        /// The TopMargin used when a cluster contains only static text. 
        /// </summary>
        public static readonly int ConstantsTopMargin = 2;
        /// <summary>
        /// The RightMargin used when a cluster contains any text labels. 
        /// </summary>
        public static readonly int RightMargin = 4;

        /// <summary>
        /// The RightMargin used when a cluster contains only static text. 
        /// </summary>
        public static readonly int ConstantsRightMargin = 2;

        /// <summary>
        /// The BottomMargin used when a cluster contains any text labels. 
        /// </summary>
        public static readonly int BottomMargin = 4;

        /// <summary>
        /// The BottomMargin used when a cluster contains only static text. 
        /// </summary>
        public static readonly int ConstantsBottomMargin = 2;

        /// <summary>
        /// The HorizontalSpacing used when a cluster contains any text labels. 
        /// </summary>
        public static readonly int HorizontalSpacing = 8;

        /// <summary>
        /// The HorizontalSpacing used when a cluster contains only static text. 
        /// </summary>
        public static readonly int ConstantsHorizontalSpacing = 4;

        /// <summary>
        /// The VerticalSpacing used when a cluster contains any text labels. 
        /// </summary>
        public static readonly int VerticalSpacing = 8;

        /// <summary>
        /// The VerticalSpacing used when a cluster contains only static text. 
        /// </summary>
        public static readonly int ConstantsVerticalSpacing = 4;

        /// <summary>
        /// The WidthOffset used when a cluster contains any text labels. 
        /// </summary>
        public static readonly int WidthOffset = 8;

        /// <summary>
        /// The WidthOffset used when a cluster contains only static text. 
        /// </summary>
        public static readonly int ConstantsWidthOffset = 17;

        /// <summary>
        /// The HeightOffset used when a cluster contains any text labels. 
        /// </summary>
        public static readonly int HeightOffset = 8;

        /// <summary>
        /// The HeightOffset used when a cluster contains only static text. 
        /// </summary>
        public static readonly int ConstantsHeightOffset = 10;
        #endregion

        #region ArrangeCluster members
        /// <summary>
        /// Arranges the specified cluster.
        /// </summary>
        /// <param name="cluster">The cluster.</param>
        /// <param name="isLiteral">Custom function to determine whether a view element is a literal so that appropriate spacing can be applied.</param>
        /// <returns>true for anchoring labels.</returns>
        public static bool ArrangeCluster(IClusterModel cluster, Predicate<IViewElement> isLiteral)
        {
            // Uses the cluster's own stored arrangement mode.
            return ArrangeCluster(cluster, cluster.AutoArrange, isLiteral);
        }

        /// <summary>
        /// Arranges the specified cluster.
        /// </summary>
        /// <param name="cluster">The cluster.</param>
        /// <param name="autoArrange">Specifies the arrangement method to use. This is used for scripting.</param>
        /// <param name="isLiteral">Custom function to determine whether a view element is a literal so that appropriate spacing can be applied.</param>
        /// <returns>true for anchoring labels.</returns>
        public static bool ArrangeCluster(IClusterModel cluster, ClusterAutoArrange autoArrange,
            Predicate<IViewElement> isLiteral)
        {
            bool isClusterAllLiterals = GetChildrenForArrangement(cluster, autoArrange).All(x => isLiteral(x));

            // The defaults apply when the cluster has text labels. The Constants values replace
            // them below.
            int lm, tm, rm, bm, hs, vs, ho, wo;
            lm = LeftMargin;
            tm = TopMargin;
            rm = RightMargin;
            bm = BottomMargin;
            hs = HorizontalSpacing;
            vs = VerticalSpacing;
            ho = HeightOffset;
            wo = WidthOffset;

            if (isClusterAllLiterals)
            {
                lm = ConstantsLeftMargin;
                tm = ConstantsTopMargin;
                rm = ConstantsRightMargin;
                bm = ConstantsBottomMargin;
                hs = ConstantsHorizontalSpacing;
                vs = ConstantsVerticalSpacing;
                ho = ConstantsHeightOffset;
                wo = ConstantsWidthOffset;
            }
            // Children that are clusters with arrangement on are arranged recursively with their
            // own stored mode and this same predicate.
            return ArrangeCluster(cluster, autoArrange, lm, tm, rm, bm, hs, vs, ho, wo, isLiteral);
        }

        /// <summary>
        /// Arranges the specified cluster.
        /// </summary>
        /// <param name="cluster">The cluster.</param>
        /// <param name="autoArrange">Specifies the arrangement method to use. This is used for scripting.</param>
        /// <param name="leftMargin">The left margin.</param>
        /// <param name="topMargin">The top margin.</param>
        /// <param name="rightMargin">The right margin.</param>
        /// <param name="bottomMargin">The bottom margin.</param>
        /// <param name="horizontalSpacing">The horizontal spacing.</param>
        /// <param name="verticalSpacing">The vertical spacing.</param>
        /// <param name="heightOffset">The height offset.</param>
        /// <param name="widthOffset">The width offset.</param>
        /// <param name="isLiteral">Custom function to determine whether a view element is a literal so that appropriate spacing can be applied.</param>
        /// <returns>true for anchoring labels.</returns>
        public static bool ArrangeCluster(IClusterModel cluster, ClusterAutoArrange autoArrange, int leftMargin, int topMargin, int rightMargin, int bottomMargin, int horizontalSpacing, int verticalSpacing, int heightOffset, int widthOffset, Predicate<IViewElement> isLiteral)
        {
            // Starts empty. If no branch adds size, the empty-cluster default below applies.
            SMRect finalRect = new SMRect();
            switch (autoArrange)
            {
                case ClusterAutoArrange.Horizontally:
                    {
                        if (cluster.CanArrangeHorizontalAndVertical)
                        {
                            // Loop through our children and assigns them increasing coordinates.
                            // Also adjust required height if any child is extending past the bottom.
                            SMPoint point = new SMPoint(leftMargin, topMargin);
                            foreach (IViewElement child in GetChildrenForArrangement(cluster, autoArrange))
                            {
                                // Only set if location is applicable.
                                if (cluster.ShouldSetChildPosition(child))
                                {
                                    IClusterModel childCluster = child as IClusterModel;
                                    if (childCluster != null)
                                    {
                                        // Nested clusters are packed first, so their bounds are
                                        // final before they are placed here.
                                        if (childCluster.AutoArrange != ClusterAutoArrange.None)
                                        {
                                            // Recurse to get child models correctly packed.
                                            ArrangeCluster(childCluster, isLiteral);
                                        }
                                    }

                                    SMRect bounds = cluster.SetChildPositionAndFindBoundingRect(child, point);

                                    // For example, with a left margin of 4, spacing of 8 and two
                                    // children 20 wide, the cursor goes 4, 32, 60.
                                    point.X = point.X + bounds.Width + horizontalSpacing;

                                    // Height tracks the tallest child, including the bottom
                                    // margin.
                                    if (finalRect.Height < (point.Y + bounds.Height + bottomMargin))
                                    {
                                        finalRect.Height = point.Y + bounds.Height + bottomMargin;
                                    }
                                }
                            }

                            // Removes the spacing added after the last child. In the example above
                            // the width is 60 - 8 + 4 = 56. If no child was placed, the width
                            // equals the right margin minus the spacing.
                            finalRect.Width = point.X - horizontalSpacing + rightMargin;
                        }

                        break;
                    }
                case ClusterAutoArrange.Vertically:
                    {
                        // Vertical stacking mirrors the horizontal case, with the axes swapped.
                        SMPoint point = new SMPoint(leftMargin, topMargin);

                        if (cluster.CanArrangeHorizontalAndVertical)
                        {
                            // Loop through our children and assigns them increasing coordinates.
                            // Also adjust required width if any child is extending past the right side.
                            foreach (IViewElement child in GetChildrenForArrangement(cluster, autoArrange))
                            {
                                // Only set if location is applicable.
                                if (cluster.ShouldSetChildPosition(child))
                                {
                                    IClusterModel childCluster = child as IClusterModel;
                                    if (childCluster != null)
                                    {
                                        if (childCluster.AutoArrange != ClusterAutoArrange.None)
                                        {
                                            // Recurse to get child models correctly packed.
                                            ArrangeCluster(childCluster, isLiteral);
                                        }
                                    }

                                    SMRect bounds = cluster.SetChildPositionAndFindBoundingRect(child, point);

                                    point.Y = point.Y + bounds.Height + verticalSpacing;

                                    if (finalRect.Width < (point.X + bounds.Width + rightMargin))
                                    {
                                        finalRect.Width = point.X + bounds.Width + rightMargin;
                                    }
                                }
                            }

                            // Removes the trailing spacing after the last child and adds the
                            // bottom margin.
                            finalRect.Height = point.Y - verticalSpacing + bottomMargin;
                        }

                        break;
                    }
                case ClusterAutoArrange.SizeToFit:
                    {
                        // The bounds are seeded from an existing child, because a default empty
                        // rect unioned with children would stretch the result to include the
                        // origin.
                        finalRect = InitializeClusterBoundsForSizeToFit(cluster, isLiteral);

                        foreach (IViewElement viewElement in cluster.ViewElements)
                        {
                            // Visual models count only if they are visible visual children. Other
                            // elements go on to the label and literal checks.
                            if (viewElement is VisualModel visual && !(visual.IsVisualChild && viewElement.Visible))
                                continue;

                            if (viewElement is DiagramLabel)
                            {
                                // Don't contribute to bounds unless visible.
                                if (!viewElement.Visible)
                                    continue;
                            }

                            // Nested clusters are resized before their bounds are read.
                            if (viewElement is IClusterModel childCluster)
                            {
                                if (childCluster.AutoArrange != ClusterAutoArrange.None)
                                {
                                    ArrangeCluster(childCluster, isLiteral);
                                }
                            }

                            SMRect viewElementRect = viewElement.Bounds;
                            finalRect.Union(viewElementRect);
                        }

                        // The rect is shifted by the margin only when something was measured. An
                        // empty rect stays at the origin.
                        if (finalRect.Width != 0 && finalRect.Height != 0)
                        {
                            finalRect.X -= leftMargin;
                            finalRect.Y -= topMargin;
                        }

                        // The margins are added to the size even when it is empty, so the
                        // zero-size default below does not fire for SizeToFit while any margin is
                        // nonzero.
                        finalRect.Width += leftMargin + rightMargin;
                        finalRect.Height += topMargin + bottomMargin;
                        break;
                    }
            }

            // With None, nothing is resized and false is returned.
            if (autoArrange != ClusterAutoArrange.None)
            {
                // If we had no children resize to a cluster to a small default
                if (finalRect.Width == 0 && finalRect.Height == 0)
                {
                    // Fixed default size for a cluster with nothing to arrange.
                    cluster.Width = 104;
                    cluster.Height = 88;
                }
                else
                {
                    // The offsets add room for the cluster's own frame around the content.
                    finalRect.Width += widthOffset;
                    finalRect.Height += heightOffset;

                    // If centered increase the size of the Cluster to encompass the left children.
                    if (cluster.ViewAlignment == ViewAlignment.Center)
                    {
                        if (autoArrange == ClusterAutoArrange.Horizontally ||
                            autoArrange == ClusterAutoArrange.Vertically)
                        {
                            // Shifts the cluster by half its change in width so that centered content
                            // stays in place.
                            finalRect.X += (cluster.Bounds.Width - finalRect.Width) / 2;
                        }
                    }

                    // The size is clamped to the maximum, so content may overflow a capped
                    // cluster.
                    cluster.Width = Math.Min(cluster.MaximumSize.Width, finalRect.Width);
                    cluster.Height = Math.Min(cluster.MaximumSize.Height, finalRect.Height);

                    float x = finalRect.Left;
                    float y = finalRect.Top;

                    // In SizeToFit the cluster moves to where its content begins. The children are
                    // then moved back by the same amount below, so their absolute positions stay
                    // unchanged.
                    cluster.Left += x;
                    cluster.Top += y;

                    // Adjust the relative position of our children.
                    if (autoArrange == ClusterAutoArrange.SizeToFit)
                    {
                        foreach (IViewElement child in cluster.ViewElements)
                        {
                            // Only set if location is applicable.
                            if (cluster.ShouldSetChildPosition(child))
                            {
                                child.Left -= x;
                                child.Top -= y;
                            }
                        }
                    }
                }

                // The label is repositioned because the cluster's bounds may have moved.
                if (cluster is ClusterModel clusterModel)
                {
                    if (clusterModel.ToPanelControl().Label is LabelModel label)
                    {
                        LabelModel.UpdateLabelPosition(label);
                    }
                }

                return true;
            }

            return false;
        }

        private static IEnumerable<IViewElement> GetChildrenForArrangement(this IClusterModel cluster, ClusterAutoArrange autoArrange)
        {
            // Data-order children come first. The remaining view elements, excluding the cluster's
            // own label, are sorted by position so that manual placement is kept in the
            // arrangement order.
            if (cluster is ClusterModel)
            {
                var descendants = cluster.ChildrenInDataOrder;
                var allOtherChildren = cluster.ViewElements.Except(cluster.ChildrenInDataOrder).Where(x => !(x is LabelModel));

                IEnumerable<IViewElement> ordered;
                switch (autoArrange)
                {
                    case ClusterAutoArrange.Horizontally:
                        ordered = allOtherChildren.OrderBy(x => x.Left).ThenBy(x => x.Top);
                        break;
                    case ClusterAutoArrange.Vertically:
                        ordered = allOtherChildren.OrderBy(x => x.Top).ThenBy(x => x.Left);
                        break;
                    default:
                        ordered = allOtherChildren;
                        break;
                }

                return descendants.Concat(ordered);
            }

            // Other cluster types arrange only their data-order children.
            return cluster.ChildrenInDataOrder;
        }

        /// <summary>
        /// Given a cluster returns the correct ClusterInitialBounds in order to contain all of the cluster's children properly.
        /// </summary>
        /// <param name="cluster">The cluster.</param>
        /// <param name="isLiteral">Custom function to determine whether a view element is a literal so that appropriate spacing can be applied.</param>
        /// <returns>The proper bounds for the given cluster.</returns>
        private static SMRect InitializeClusterBoundsForSizeToFit(IClusterModel cluster, Predicate<IViewElement> isLiteral)
        {
            // Check that there's anything visible inside there
            IViewElement anyVisChild = cluster.ViewElements.FirstOrDefault(v => v is VisualModel visualModel && visualModel.IsVisualChild && v.Visible);
            // The first visible visual child seeds the union.
            if (anyVisChild != null)
            {
                return anyVisChild.Bounds;
            }

            // There's no visible children.
            // But maybe it has literals, which are the only non-controls supposed to produce the same kind of box we'd have with a control
            // (labels are handled as a separate case)
            IViewElement anyLiteral = cluster.ViewElements.FirstOrDefault(v => isLiteral(v) || IsVisibleDiagramLabel(v));
            // Literals and visible diagram labels are the fallback seeds when no visual child
            // exists.
            if (anyLiteral != null)
            {
                return anyLiteral.Bounds;
            }

            // An empty rect means there is nothing to fit.
            return new SMRect();
        }

        private static bool IsVisibleDiagramLabel(IViewElement viewElement)
        {
            return (viewElement is DiagramLabel && viewElement.Visible);
        }
        #endregion
    }
}
