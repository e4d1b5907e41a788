/*
 * Keeps the resize offset for a linear numeric pointer from shrinking its frame below the minimum
 * size reported by its view model. Each drag arrives with a raw offset and a resize direction. The
 * helper clamps only the axes that direction moves, then rounds both axes to two decimals. The
 * current rect comes from the view model's bounds, while the limits are checked against the frame
 * element's actual width and height.
 */
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System;
using System.Windows;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public class LinearNumericPointerResizeAdornerHelper : ResizeAdornerHelper
    {
        /// <summary>
        /// The view model and frame are kept so CoerceOffset can read the minimum size from the one
        /// and the current dimensions from the other.
        /// </summary>
        public LinearNumericPointerResizeAdornerHelper(DesignerEditControlViewModel designer, VisualViewModel viewModel, FrameworkElement frame) : base(designer, viewModel)
        {
            this.ViewModel = viewModel;
            this.Frame = frame;
        }
      
        /// <summary>
        /// Element whose Width and Height are the baseline for every clamp; replacing it changes
        /// what sizes the limits compare against.
        /// </summary>
        public FrameworkElement Frame { get; set; }

        /// <summary>
        /// Must be a LinearNumericPointerViewModel at coercion time, because CoerceOffset casts it
        /// to get the minimum size.
        /// </summary>
        public VisualViewModel ViewModel { get; set; }
        
        /// <summary>
        /// Gets the current rect for the element's position.
        /// </summary>
        public override NationalInstruments.Core.SMRect GetCurrentRect()
        {
            return ViewModel.Bounds;
        }

        protected override NationalInstruments.Core.SMPoint CoerceOffset(NationalInstruments.Core.SMPoint offset, ResizeDirections directions)
        {
            NationalInstruments.Core.SMPoint SMOffset = new NationalInstruments.Core.SMPoint(0, 0);
            // Computed on every drag step, so the limit follows any change in the pointer's
            // content.
            var minSize = ((LinearNumericPointerViewModel)ViewModel).CalculatedMinSize();
            SMOffset.X = offset.X;
            SMOffset.Y = offset.Y;
            // This handles the BottomMiddle resize
            if (directions == ResizeDirections.Bottom)
            {
                // Dragging the bottom edge adds Y to the height; e.g. height 50, min 40, Y -30
                // gives 20, so Y becomes 40-50 = -10 and the height stops at 40.
                if (Frame.Height + SMOffset.Y < minSize.Height)
                {
                    SMOffset.Y = (float)(minSize.Height - Frame.Height);
                }                
            }
            // This handles the BottomLeft resize
            else if (directions == ResizeDirections.BottomLeft)
            {
                // Here the height clamp applies only while the offset moves upward (negative Y).
                if (Frame.Height + SMOffset.Y < minSize.Height && offset.Y < 0)
                {
                    SMOffset.Y = (float)(minSize.Height - Frame.Height);
                }
                // A left edge shrinks the width as X grows; e.g. width 100, min 60, X 70 leaves
                // 30, so X becomes 100-60 = 40.
                if (Frame.Width - SMOffset.X < minSize.Width)
                {
                    SMOffset.X = (float)(Frame.Width - minSize.Width);
                }
            }
            // This handles the BottomRight resize
            else if (directions == ResizeDirections.BottomRight)
            {
                if (Frame.Height + SMOffset.Y < minSize.Height)
                {
                    SMOffset.Y = (float)(minSize.Height - Frame.Height);
                }
                // A right edge grows the width with X, so the clamp mirrors the bottom case using
                // minSize.Width.
                if (Frame.Width + SMOffset.X < minSize.Width)
                {
                    SMOffset.X = (float)(minSize.Width - Frame.Width);
                }
            }
            // This handles the LeftMiddle resize
            else if (directions == ResizeDirections.Left)
            {
                if (Frame.Width - SMOffset.X < minSize.Width)
                {
                    SMOffset.X = (float)(Frame.Width - minSize.Width);
                }
            }
            // This handles the RightMiddle resize
            else if (directions == ResizeDirections.Right)
            {
                if (Frame.Width + SMOffset.X < minSize.Width)
                {
                    SMOffset.X = (float)(minSize.Width - Frame.Width);
                }
            }
            // This handles the TopMiddle resize
            else if (directions == ResizeDirections.Top)
            {
                // A top edge shrinks the height as Y grows, so the limit is Frame.Height minus the
                // minimum height.
                if (Frame.Height - SMOffset.Y < minSize.Height)
                {
                    SMOffset.Y = (float)(Frame.Height - minSize.Height);
                }
            }
            // This handles the TopLeft resize
            else if (directions == ResizeDirections.TopLeft)
            {
                if (Frame.Height - SMOffset.Y < minSize.Height)
                {
                    SMOffset.Y = (float)(Frame.Height - minSize.Height);
                }
                if (Frame.Width - SMOffset.X < minSize.Width)
                {
                    SMOffset.X = (float)(Frame.Width - minSize.Width);
                }
            }
            // This handles the TopRight resize
            else if (directions == ResizeDirections.TopRight)
            {
                if (Frame.Height - SMOffset.Y < minSize.Height)
                {
                    SMOffset.Y = (float)(Frame.Height - minSize.Height);
                }
                if (Frame.Width + SMOffset.X < minSize.Width)
                {
                    SMOffset.X = (float)(minSize.Width - Frame.Width);
                }
            }
            // Rounding happens after clamping, so an offset set exactly at the limit can move by
            // up to 0.005.
            SMOffset.X = (float)Math.Round(SMOffset.X, 2);
            SMOffset.Y = (float)Math.Round(SMOffset.Y, 2);
            return SMOffset;
        }
    }
}
