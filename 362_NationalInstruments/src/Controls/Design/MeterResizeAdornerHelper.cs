using System;

using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Helper class that gets and sets the grow direction and bounds of a live resize adorner for the Meter.
    /// </summary>
    public class MeterResizeAdornerHelper : ResizeAdornerHelper
    {
        /// <summary>
        /// Size in screen pixels of the Meter lip.
        /// </summary>
        public const float MeterLipSize = 30;

        /// <summary>
        /// Held separately so bounds and minimum size of the meter can be read during a drag.
        /// </summary>
        private readonly VisualViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeterResizeAdornerHelper"/> class.
        /// </summary>
        /// <param name="designer">The designer edit control view model.</param>
        /// <param name="viewModel">The meter view model to attach to the resize adorner created for users to size during design time.</param>
        public MeterResizeAdornerHelper(DesignerEditControlViewModel designer, VisualViewModel viewModel) : base(designer, viewModel)
        {
            _viewModel = viewModel;
        }
        
        /// <inheritdoc />
        public override SMRect ConvertBounds(SMRect rect, ResizeDirections direction)
        {
            // Read before any change so the unmoved edges can be kept fixed below.
            var oldBounds = _viewModel.Bounds;
            var newBounds = CalculateBounds(rect, direction);

            // CalculateBounds may grow width or height beyond the dragged rectangle; for top-left
            // drags the excess is shifted so the bottom and right edges stay where they were.
            // Example: old bottom 100, new Y 20 with height 90 gives 10 excess, so Y becomes 10.
            if (direction == ResizeDirections.TopLeft)
            {
                float oldBottom = oldBounds.Y + oldBounds.Height;
                float oldRight = oldBounds.X + oldBounds.Width;

                float newBottom = newBounds.Y + newBounds.Height - oldBottom;
                float newRight = newBounds.X + newBounds.Width - oldRight;

                newBounds.X -= newRight;
                newBounds.Y -= newBottom;
            }
            else if (direction == ResizeDirections.TopRight || direction == ResizeDirections.Top)
            {
                // Top-side drags keep the bottom edge and the left edge fixed; only the top moves.
                float oldBottom = oldBounds.Y + oldBounds.Height;
                float newBottom = newBounds.Y + newBounds.Height - oldBottom;

                newBounds.X = oldBounds.X;
                newBounds.Y -= newBottom;
            }
            else if (direction == ResizeDirections.BottomRight || direction == ResizeDirections.Right || direction == ResizeDirections.Bottom)
            {
                // Bottom and right drags grow away from the origin, so no shift is needed.
                return newBounds;
            }
            else if (direction == ResizeDirections.BottomLeft || direction == ResizeDirections.Left)
            {
                // Left-side drags keep the right edge and the top fixed.
                float oldRight = oldBounds.X + oldBounds.Width;
                float newRight = newBounds.X + newBounds.Width - oldRight;
                newBounds.X -= newRight;
                newBounds.Y = oldBounds.Y;
                return newBounds;
            }
            
            return newBounds;
        }
        
        /// <summary>
        /// Keeps the meter shape: height must be at least half the width plus the lip, and width at
        /// most twice the height minus the lip. Example: width 200 needs height of at least 130;
        /// height 130 allows width up to 200.
        /// </summary>
        private SMRect CalculateBounds(SMRect newValue, ResizeDirections direction)
        {
            var newBounds = newValue;
            var newWidth = newValue.Width;
            var newHeight = newValue.Height;

            var minHeight = (newWidth / 2f) + MeterLipSize;
            var minWidth = ((newHeight - MeterLipSize) * 2f);

            if (minWidth > newWidth)
            {
                // When only the width was dragged, the height is grown to fit instead of clamping
                // the width.
                if ((ResizeDirections.Left | ResizeDirections.Right).HasFlag(direction))
                {
                    newBounds.Height = Math.Max(minHeight, _viewModel.MinimumSize.Height);
                    newBounds.Width = newWidth;
                }
                else
                {
                    newBounds.Width = Math.Max(minWidth, _viewModel.MinimumSize.Width);
                    newBounds.Height = newHeight;
                }
            }
            else if (minHeight > newHeight)
            {
                // When only the height was dragged, the width is adjusted to fit instead of
                // clamping the height.
                if ((ResizeDirections.Top | ResizeDirections.Bottom).HasFlag(direction))
                {
                    newBounds.Width = Math.Max(minWidth, _viewModel.MinimumSize.Width);
                    newBounds.Height = newHeight;
                }
                else
                {
                    newBounds.Height = Math.Max(minHeight, _viewModel.MinimumSize.Height);
                    newBounds.Width = newWidth;
                }
            }
            else
            {
                newBounds.Height = newHeight;
                newBounds.Width = newWidth;
            }
            return newBounds;
        }
        
        /// <summary>
        /// Gets the converted bounds meatching the expression in ConvertBounds.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="direction">The direction.</param>
        /// <returns>The converted rect.</returns>
        internal SMRect TestResizeAdornerConvertBounds(SMRect newValue, ResizeDirections direction)
        {
            return ConvertBounds(newValue, direction);
        }
    }
}
