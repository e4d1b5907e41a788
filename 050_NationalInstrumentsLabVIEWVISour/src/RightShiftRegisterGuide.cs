using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Border Node Guide for Right Shift Registers based on LabVIEW guidelines supplied by R&D
    /// </summary>
    public class RightShiftRegisterGuide : IBorderNodeGuide
    {
        // Store the rects and structures we need to adhere to when performing calculations 
        private Rect _rect;
        private RightShiftRegister _rightRegister;
        private IEnumerable<Rect> _avoidRects;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="r">the structure's layout slot rect</param>
        /// <param name="rightRegister">the shift register that this guide is attached to</param>
        /// <param name="border">the structures border thickness</param>
        /// <param name="avoidRects">rects to avoid</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "r",
            Justification = "TODO")]
        public RightShiftRegisterGuide(Rect r, RightShiftRegister rightRegister, Thickness border,
                                       IEnumerable<Rect> avoidRects)
        {
            // Set the incoming parameters
            _rect = r;
            // The guide's rect is the structure's slot shrunk by the border, so bounds checks keep
            // the register inside the border; the height is clamped at zero when the border is
            // taller than the slot.
            _rect.Y += border.Top;
            _rect.Height = Math.Max(_rect.Height - border.Top - border.Bottom, 0);
            _rightRegister = rightRegister;
            _avoidRects = avoidRects;

            // Initialize the collection if null
            if (_avoidRects == null)
            {
                // An empty list lets IsGood call Any without a null check when no avoid rects are
                // given.
                _avoidRects = new List<Rect>();
            }
        }

        /// <summary>
        /// Provide the correct bounds ensuring the Width, Height and Docking are all valid
        /// </summary>
        /// <param name="geom">Source geometry</param>
        /// <returns>Bounds</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#",
            Justification = "TODO")]
        public BorderNodeGeometry ConstrainBounds(BorderNodeGeometry geom)
        {
            // Start off with no border thickness and look for a new Y location that will work
            var borderThickness = _rightRegister.Structure.OuterBorderThickness;
            // The search starts at the register's current top, but never above the structure's top
            // border.
            double y = Math.Max(borderThickness.Top, _rightRegister.Top);
            double height = _rightRegister.LeftShiftRegister.Height;
            // Pushes the start up so a register of the left register's height still ends above the
            // bottom border; e.g. structure height 100, bottom border 4, height 20 gives y at most
            // 76.
            if(y + height > _rightRegister.Structure.Height - borderThickness.Bottom)
            {
                y = _rightRegister.Structure.Height - borderThickness.Bottom - height;
            }

            // Definte the regions to left and right of the right shift register
            var rightBounds = new Rect(_rightRegister.Left, y, _rightRegister.Width, _rightRegister.Height);
            // The left probe sits at x 0 at the same y and uses the left register's height, so
            // both sides of the loop are tested together as a pair.
            var leftBounds = new Rect(0, y, _rightRegister.Width, height);
            // Each failed try moves the probe pair 7 units, one upward and one downward, so the
            // search fans out from the start y.
            const int StepSize = 7;

            // Create new buffers in case we need to revert to a previous state
            var lastRightRect = rightBounds;
            // rightRect/lastRightRect step upward and leftRect/lastLeftRect step downward; within
            // each pair, the "last" rect is the right-hand register candidate and the other is its
            // left-side partner.
            var rightRect = leftBounds;
            var lastLeftRect = rightBounds;
            var leftRect = leftBounds;
            while(true)
            {
                // The upward candidate is tried before the downward one, so at equal distance the
                // higher position wins.
                if (IsGood(rightRect, lastRightRect))
                {
                    rightBounds = lastRightRect;
                    break;
                }
                if (IsGood(leftRect, lastLeftRect))
                {
                    rightBounds = lastLeftRect;
                    break;
                }
                // The loop ends once both directions have left the bounds; rightBounds then keeps
                // the register's width and height at the clamped y, and may overlap an avoid rect.
                if (!IsInBounds(rightRect, lastRightRect) && !IsInBounds(leftRect, lastLeftRect))
                {
                    break;
                }

                // Store the old values and step up or down one position in the reveal bar
                lastRightRect.Y -= StepSize;
                // Both rects of a pair move together so the left and right registers stay level.
                rightRect.Y -= StepSize;
                lastLeftRect.Y += StepSize;
                leftRect.Y += StepSize;
            }

            // Update the y coordinate for convenience
            y = rightBounds.Top;

            // Docking is always Right, whatever docking the incoming geometry had.
            return new BorderNodeGeometry(rightBounds, BorderNodeDocking.Right);
        }

        private bool IsInBounds(Rect leftRect, Rect rightRect)
        {
            // Both rects must lie inside the border-trimmed slot for a position to count.
            return _rect.Contains(leftRect) && _rect.Contains(rightRect);
        }

        /// <summary>
        /// A position is good only when both rects are in bounds and neither overlaps any avoid
        /// rect.
        /// </summary>
        private bool IsGood(Rect leftRect, Rect rightRect)
        {
            // Ensure that both rects for this position are within bounds
            if(!IsInBounds(leftRect, rightRect))
            {
                return false;
            }

            // Look for overlap for each rect
            return !_avoidRects.Any(r => r.Overlaps(rightRect) || r.Overlaps(leftRect));
        }

        /// <summary>
        /// Ensure that the current docking and bounds rect are correct
        /// </summary>
        /// <param name="geometry">Current geometry</param>
        /// <returns>new bound rectangle</returns>
        public Rect EnforceDocking(BorderNodeGeometry geometry)
        {

            // Start off with no border thickness and look for a new Y location that will work
            var borderThickness = _rightRegister.Structure.OuterBorderThickness;
            // Clamps y below the top border and then so the node ends above the bottom border; the
            // second clamp wins if the node is too tall to fit.
            double y = Math.Max(borderThickness.Top, geometry.Bounds.Y);
            y = Math.Min(y, _rect.Bottom - geometry.Bounds.Height);

            // Create a new geometry if necessary
            switch (geometry.Docking)
            {
                case BorderNodeDocking.Left:
                    return new Rect(0, y, geometry.Bounds.Width, geometry.Bounds.Height);

                case BorderNodeDocking.Right:
                    // Right-docked nodes sit flush with the right edge of the slot; e.g. slot
                    // width 200 and node width 12 give x 188.
                    return new Rect(_rect.Width - geometry.Bounds.Width, y, geometry.Bounds.Width, geometry.Bounds.Height);

                case BorderNodeDocking.Top:
                case BorderNodeDocking.Bottom:
                // Top, bottom and unknown dockings return the bounds unchanged, without the y
                // clamp.
                default :
                    return geometry.Bounds;
            }
        }
    }
}
