/*
 * Provides size helpers for visual models that add up the two sides of margin, border and padding.
 * It also gives a bounding width that takes in visible follower controls and a visible label.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public static class VisualModelExtensions
    {
        public static float GetHorizontalMargin(this VisualModel visualModel)
        {
            return visualModel.Margin.Left + visualModel.Margin.Right;
        }

        public static float GetHorizontalBorderThickness(this VisualModel visualModel)
        {
            return visualModel.BorderThickness.Left + visualModel.BorderThickness.Right;
        }

        public static float GetHorizontalPadding(this VisualModel visualModel)
        {
            return visualModel.Padding.Left + visualModel.Padding.Right;
        }

        public static float GetAvailableWidthForChildren(this VisualModel visualModel)
        {
            // Example: width 100, borders 1 and 1, and padding 4 and 4 give 90; margin plays no
            // part.
            return visualModel.Width - visualModel.GetHorizontalBorderThickness() - visualModel.GetHorizontalPadding();
        }

        public static float GetWidthIncludingMargin(this VisualModel visualModel)
        {
            return visualModel.Width + visualModel.GetHorizontalMargin();
        }

        public static float GetHeightIncludingMargin(this VisualModel visualModel)
        {
            return visualModel.Height + visualModel.Margin.Top + visualModel.Margin.Bottom;
        }

        /// <summary>
        /// Gets the width of the bounding rectangle of this control, including labels
        /// and associated models.
        /// </summary>
        internal static float GetTotalVisibleBoundingWidth(this VisualModel model)
        {
            SMRect boundingRectangle = model.Bounds;

            // Expand the bounding rectangle to include all our associated models
            var leader = model as ILeaderControl;
            if (leader != null)
            {
                // Hidden followers are skipped, so they never widen the result.
                foreach (var associatedModel in leader.FollowerControls)
                {
                    if (associatedModel.Visible)
                    {
                        boundingRectangle.Union(associatedModel.Bounds);
                    }
                }
            }

            // When the model is not a panel control or has no label, the null-conditional call
            // yields null and the pattern is false.
            if (model.ToPanelControl()?.Label is LabelModel label && label.Visible)
            {
                boundingRectangle.Union(label.Bounds);
            }

            // Only the union's width is returned. Example: a model spanning 10 to 60 with a
            // visible label spanning 0 to 40 gives 60.
            return boundingRectangle.Width;
        }
    }
}
