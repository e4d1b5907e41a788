using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Helper class that allows for specialized resize behaviors for RoundSwitch area.
    /// We want to resize in a way that regains the contents ratio of the element.
    /// When we resize, we want to work out whether we want to use the width or the height to calculate the rescaled contents.
    /// This calculation gives us the whole new bounds.
    /// Once we know the whole bounds, we keep whatever axis didn't change during the resize operation and calculate the other one accordingly.
    /// NOTE: whenever we are resizing, we are doing so from the top left reference,
    /// so the top and left will actually always remain the same and only the width and height will be changing.
    /// </summary>
    public class RoundSwitchResizeAdornerHelper : ResizeAdornerHelper
    {
        #region Constructor
        /// <summary>
        /// Initializes an instance of the <see cref="RoundSwitchResizeAdornerHelper"/> class.
        /// </summary>
        /// <param name="designer">The <see cref="DesignerEditControlViewModel"/> for this adorner</param>
        /// <param name="viewModel">The <see cref="VisualViewModel"/> being resized.</param>
        public RoundSwitchResizeAdornerHelper(DesignerEditControlViewModel designer, VisualViewModel viewModel)
            : base(designer, viewModel)
        {
            // The cast in RoundSwitchView requires this view model to be a BooleanSwitchViewModel;
            // any other type throws InvalidCastException on the first resize.
            m_viewModel = viewModel;
        }
        #endregion

        #region Private Members

        private readonly VisualViewModel m_viewModel;
        private RoundSwitch RoundSwitchView => ((BooleanSwitchViewModel)m_viewModel).ProxiedElement as RoundSwitch;

        /// <summary>
        /// Width-to-height scale applied to the space beyond the contents: each extra unit of
        /// height above the tallest content allows this many extra units of width.
        /// </summary>
        private const double RoundSwitchRatio = 1.0638297872340425;

        #endregion

        #region Methods
        /// <summary>
        /// Convert a point from the input to the calculated value, providing a specialized resize logic.
        /// </summary>
        /// <param name="rect">The rect given by mouse deltas X and Y.</param>
        /// <param name="direction">The ResizeDirection.</param>
        /// <returns>The converted point.</returns>
        public override SMRect ConvertBounds(SMRect rect, ResizeDirections direction)
        {
            // Read before CalculateBounds so the old far edges can be compared with the new ones.
            SMRect oldBounds = this.m_viewModel.Bounds;

            SMRect calculatedRect = CalculateBounds(rect, direction);

            // Dragging the top-left corner must keep the bottom-right corner fixed; for example,
            // old X 10 and Width 50 give a right edge of 60, so if the new rect ends at 64, X
            // moves back by 4.
            if (direction == ResizeDirections.NorthWest)
            {
                var startY = oldBounds.Y + oldBounds.Height;
                var startX = oldBounds.X + oldBounds.Width;

                var resizedY = calculatedRect.Y + calculatedRect.Height;
                var resizedX = calculatedRect.X + calculatedRect.Width;

                var deltaY = resizedY - startY;
                var deltaX = resizedX - startX;

                calculatedRect.X -= deltaX;
                calculatedRect.Y -= deltaY;
            }
            else if (direction == ResizeDirections.North || direction == ResizeDirections.NorthEast)
            {
                // Only the bottom edge is held for North and NorthEast; X is reset so the left
                // edge stays where it was.
                var startY = oldBounds.Y + oldBounds.Height;
                var resizedY = calculatedRect.Y + calculatedRect.Height;

                var deltaY = resizedY - startY;

                calculatedRect.X = oldBounds.X;
                calculatedRect.Y -= deltaY;
            }
            else if (direction == ResizeDirections.SouthEast || direction == ResizeDirections.East || direction == ResizeDirections.South)
            {
                //Do Nothing
            }
            else if (direction == ResizeDirections.SouthWest || direction == ResizeDirections.West)
            {
                //Y axis is not changing, no alignment needed
                var startX = oldBounds.X + oldBounds.Width;
                // The right edge is held fixed for West and SouthWest by shifting X back by
                // however far the recomputed width moved it.
                var resizedX = calculatedRect.X + calculatedRect.Width;

                var deltaX = resizedX - startX;

                calculatedRect.X -= deltaX;
                //return a bounds with calculatedRect.x as the X and oldBounds.y as the Y
                //location is always the top left of the bounds, while position is the draw center point
                calculatedRect.Y = oldBounds.Y;
            }

            // East, South and SouthEast leave the top-left unchanged, so the recomputed size only
            // extends right and down.
            return calculatedRect;
        }

        /// <summary>
        /// Given a newValue and direction, calculates the bounds for the resize operation.
        /// A New value is given from user resizing that have the RoundSwitch in the desired ratio.
        /// RoundSwitch.
        /// </summary>
        /// <param name="newValue">A SMRect given by the adorner mouse deltas.</param>
        /// <param name="direction">The direction of the resize operation.</param>
        /// <returns>The calculated new rect, considering the RoundSwitch bounds.</returns>
        private SMRect CalculateBounds(SMRect newValue, ResizeDirections direction)
        {
            // SMRect is assigned by value here, so changing calculatedRect leaves newValue
            // unchanged.
            SMRect calculatedRect = newValue;
            float calculatedWidth = newValue.Width;
            float calculatedHeight = newValue.Height;

            BooleanResizeHelper.GetContentElements(RoundSwitchView, out FrameworkElement firstContentElement, out FrameworkElement secondContentElement);

            // Without both content elements no proportion can be computed, so the user's rectangle
            // is passed through unchanged.
            if (firstContentElement == null || secondContentElement == null)
            {
                return newValue;
            }

            // The contents sit side by side: the widths add up, and the height is the taller of
            // the two.
            double originalContentsWidth = firstContentElement.ActualWidth + secondContentElement.ActualWidth;
            double originalMaxContentsHeight = Math.Max(firstContentElement.ActualHeight, secondContentElement.ActualHeight);

            // We want to update the smaller side to retain the user optimized content predicate
            // These represent the calculated height and width considering ratio and the user's proposed action, one of which will be used.
            var calculatedHeightRatio = (float)(((calculatedWidth - originalContentsWidth) / RoundSwitchRatio) + originalMaxContentsHeight);
            // Each value is the partner of the other side, derived from the proposed size. For
            // example, contents 40 wide and 20 high with a proposed height of 67 give
            // (67-20)*1.0638... + 40 = 90 as the matching width.
            var calculatedWidthRatio = (float)(((calculatedHeight - originalMaxContentsHeight) * RoundSwitchRatio) + originalContentsWidth);

            // The proposed width is narrower than the height requires. On a pure East or West
            // drag, width is what the user moved, so the height follows it; otherwise the width is
            // widened to match.
            if (calculatedWidthRatio > calculatedWidth)
            {
                //Not valid, more width than the actual width
                if ((ResizeDirections.West | ResizeDirections.East).HasFlag(direction))
                {
                    // Clamped so the derived side never drops below the view model's minimum size.
                    calculatedRect.Height = Math.Max(calculatedHeightRatio, m_viewModel.MinimumSize.Height);
                    calculatedRect.Width = calculatedWidth;
                }
                else
                {
                    calculatedRect.Width = Math.Max(calculatedWidthRatio, m_viewModel.MinimumSize.Width);
                    calculatedRect.Height = calculatedHeight;
                }
            }
            else if (calculatedHeightRatio > calculatedHeight)
            {
                //Not valid, more height than the actual height
                if ((ResizeDirections.North | ResizeDirections.South).HasFlag(direction))
                {
                    calculatedRect.Width = Math.Max(calculatedWidthRatio, m_viewModel.MinimumSize.Width);
                    calculatedRect.Height = calculatedHeight;
                }
                else
                {
                    calculatedRect.Height = Math.Max(calculatedHeightRatio, m_viewModel.MinimumSize.Height);
                    calculatedRect.Width = calculatedWidth;
                }
            }
            else
            {
                // Both ratios fit within the proposed size, so it is kept as given.
                calculatedRect.Height = calculatedHeight;
                calculatedRect.Width = calculatedWidth;
            }

            return calculatedRect;
        }
        #endregion

        /// <summary>
        /// Helper method, Enables Test Access on this class.
        /// </summary>
        /// <param name="newValue"> The new value to convert bounds.</param>
        /// <param name="direction"> The direction to convert bounds.</param>
        /// <returns> The converter bounds.</returns>
        internal SMRect TestResizeAdornerConvertBounds(SMRect newValue, ResizeDirections direction)
        {
            return this.ConvertBounds(newValue, direction);
        }
    }
}
