/*
 * Computes the top-left corner for a new window in virtual coordinates. The public overload picks
 * a screen by index, falling back to the primary screen, and passes that screen's working area and
 * DPI scale to the internal overload. The internal overload dispatches on the startup location:
 * Manual keeps a requested offset inside the working area, CenterScreen centers on the working
 * area, and CenterOwner centers on the owner's bounds using the screen nearest the owner. Each
 * case divides virtual bounds by the scale to work in logical units, then multiplies the result
 * back.
 */
using System;
using System.Linq;
using System.Windows;

using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    internal static class WindowPositionCalculator
    {
        #region Public API

        /// <summary>
        /// Calculates the position of a window in virtual coordinates based on its size, position and the location of the
        /// owner window, all of which must be specified in virtual coordinates. Additionally, window sizes must be specified in
        /// logical Height and Width, while Top and Left positions must be in physical pixels.
        /// </summary>
        /// <param name="ownerBoundsInVirtualCoordinates">The bounds of the window's owner in virtual coordinates (DPI independent).</param>
        /// <param name="windowSizeInLogicalUnits">The size of the window to be positioned. Must be provided in
        /// logical height and width.</param>
        /// <param name="windowStartupLocation">Startup location of the window.</param>
        /// <param name="manualPositionInLogicalUnits">The top left position of the window if <paramref name="windowStartupLocation"/> is
        /// <see cref="System.Windows.WindowStartupLocation.Manual"/> in logical top and left.</param>
        /// <param name="screenIndex">The index of the screen.</param>
        /// <returns>The position of the new window in virtual coordinates (DPI independent).</returns>
        public static Point CalculateInitialWindowPositionInVirtualCoordinates(SMRect ownerBoundsInVirtualCoordinates,
            SMSize windowSizeInLogicalUnits,
            WindowStartupLocation windowStartupLocation,
            Point manualPositionInLogicalUnits,
            int screenIndex)
        {
            var screenToPositionOn = GetScreenToPositionOn(screenIndex);
            return CalculateInitialWindowPositionInVirtualCoordinates(ownerBoundsInVirtualCoordinates, windowSizeInLogicalUnits,
                windowStartupLocation, manualPositionInLogicalUnits, screenToPositionOn.WorkingArea, screenToPositionOn.DpiScale);
        }

        /// <summary>
        /// Retrieves the specified screen.
        /// </summary>
        /// <param name="screenIndex">The index of the screen.</param>
        /// <returns>The specified screen.</returns>
        public static PlatformScreen GetScreenToPositionOn(int screenIndex)
        {
            PlatformScreen screenToPositionOn = PlatformScreen.Primary;
            // A negative or too-large index, such as 3 with two screens, keeps the primary screen.
            if (screenIndex >= 0 && screenIndex < PlatformScreen.Screens.Count())
            {
                screenToPositionOn = PlatformScreen.Screens.ElementAt(screenIndex);
            }

            return screenToPositionOn;
        }

        #endregion Public API

        internal static Point CalculateInitialWindowPositionInVirtualCoordinates(SMRect ownerBoundsInVirtualCoordinates,
            SMSize windowSizeInLogicalUnits,
            WindowStartupLocation location,
            Point manualPositionInLogicalUnits,
            SMRect screenWorkingAreaInVirtualCoordinates,
            double dpi)
        {
            // An undefined enum value reaches the default branch and yields the origin (0, 0).
            Point newWindowPosition = default(Point);
            switch (location)
            {
                case WindowStartupLocation.Manual:
                newWindowPosition = CalculateManualPositionInVirtualCoordinates(screenWorkingAreaInVirtualCoordinates, dpi, windowSizeInLogicalUnits,
                manualPositionInLogicalUnits);
                break;
                case WindowStartupLocation.CenterScreen:
                newWindowPosition = CalculateCenterOnScreenPositionInVirtualCoordinates(screenWorkingAreaInVirtualCoordinates, dpi,
                windowSizeInLogicalUnits);
                break;
                // CenterOwner ignores the working area and dpi passed in and uses the screen found
                // from the owner's top-left instead.
                case WindowStartupLocation.CenterOwner:
                newWindowPosition = CalculateCenterOnOwnerPositionInVirtualCoordinates(ownerBoundsInVirtualCoordinates, (Size)windowSizeInLogicalUnits);
                break;
                default:
                break;
            }

            return newWindowPosition;
        }

        #region Calculation Switch Implementations

        private static Point CalculateManualPositionInVirtualCoordinates(SMRect screenWorkingAreaInVirtualCoordinates,
                double dpi,
                SMSize windowSizeInLogicalUnits,
                Point manualPositionInLogicalUnits)
        {
            // The working area is converted to logical units so it can be combined with the
            // logical offset and window size.
            var dpiAware = ConvertToDpiAwareCoordinates(screenWorkingAreaInVirtualCoordinates, dpi);

            // The manual position is an offset from the working area's top-left, not an absolute
            // screen point.
            double x = dpiAware.X + manualPositionInLogicalUnits.X;
            double y = dpiAware.Y + manualPositionInLogicalUnits.Y;
            double right = x + windowSizeInLogicalUnits.Width;
            // Example with logical working area 0..1000 and manual X 900: width 300 gives right
            // 1200, so x moves back by 200 to 700. Width 1200 gives x = -200, which is clamped to
            // 0, so the left edge wins and the window runs past the right edge.
            if (right > dpiAware.Right)
            {
                var difference = right - dpiAware.Right;
                x -= difference;

                if (x < dpiAware.Left)
                {
                    x = dpiAware.Left;
                }
            }

            double bottom = y + windowSizeInLogicalUnits.Height;
            if (bottom > dpiAware.Bottom)
            {
                var difference = bottom - dpiAware.Bottom;

                y -= difference;

                // As horizontally, the top edge takes precedence when the window is taller than
                // the working area.
                if (y < dpiAware.Top)
                {
                    y = dpiAware.Top;
                }
            }

            // The clamped logical point is scaled back, e.g. (700, 50) at scale 1.5 becomes (1050,
            // 75).
            return ConvertToVirtualCoordinates(new Point(x, y), dpi);
        }

        private static Point CalculateCenterOnScreenPositionInVirtualCoordinates(SMRect screenWorkingAreaInVirtualCoordinates,
                double dpi,
                SMSize windowSizeInLogicalUnits)
        {
            var dpiAware = ConvertToDpiAwareCoordinates(screenWorkingAreaInVirtualCoordinates, dpi);

            // Example: a working area 1920 wide at scale 1.5 is 1280 logical; a window 800 wide
            // gives x = 0 + 480 / 2 = 240, or 360 virtual. The Math.Max keeps a window wider than
            // the area at the left edge instead of a negative offset.
            float x = Math.Max(dpiAware.Left, dpiAware.Left + (dpiAware.Width - windowSizeInLogicalUnits.Width) / 2f);
            float y = Math.Max(dpiAware.Top, dpiAware.Top + (dpiAware.Height - windowSizeInLogicalUnits.Height) / 2f);
            var location = new Point(x, y);

            return ConvertToVirtualCoordinates(location, dpi);
        }

        private static Point CalculateCenterOnOwnerPositionInVirtualCoordinates(SMRect ownerBoundsInVirtualCoordinates, Size windowSizeInLogicalUnits)
        {
            // DefaultToNearest makes an owner lying outside every screen use the nearest one.
            var ownerScreen = PlatformScreen.ScreenFromPoint(ownerBoundsInVirtualCoordinates.TopLeft(), PlatformMonitorDefaultBehavior.DefaultToNearest);

            var workingAreaInDipCoords = ConvertToDpiAwareCoordinates(ownerScreen.WorkingArea, ownerScreen.DpiScale);
            var ownerWindowBoundsInDipCoords = ConvertToDpiAwareCoordinates(ownerBoundsInVirtualCoordinates, ownerScreen.DpiScale);

            // Only the left and top are clamped to the working area; a centered window can still
            // extend past the right or bottom.
            double x = Math.Max(workingAreaInDipCoords.Left, ownerWindowBoundsInDipCoords.Left + (ownerWindowBoundsInDipCoords.Width - windowSizeInLogicalUnits.Width) / 2);
            double y = Math.Max(workingAreaInDipCoords.Top, ownerWindowBoundsInDipCoords.Top + (ownerWindowBoundsInDipCoords.Height - windowSizeInLogicalUnits.Height) / 2);

            return ConvertToVirtualCoordinates(new Point(x, y), ownerScreen.DpiScale);
        }
        #endregion Calculation Switch Implementations

        #region ConvertToVirtualCoordinates/ConvertToDpiAwareCoordinates

        /// <summary>
        /// Inverse of ConvertToDpiAwareCoordinates: at scale 1.5, logical (100, 40) becomes (150,
        /// 60).
        /// </summary>
        internal static Point ConvertToVirtualCoordinates(Point dpiAwarePosition, double dpi)
        {
            return new Point(dpiAwarePosition.X * dpi, dpiAwarePosition.Y * dpi);
        }

        private static SMRect ConvertToDpiAwareCoordinates(SMRect virtualCoordinateBounds, double dpi)
        {
            // Every component is divided by the scale: at scale 2, a rectangle at (200, 100) sized
            // 800x600 becomes (100, 50) sized 400x300.
            return new SMRect(virtualCoordinateBounds.Left / dpi, virtualCoordinateBounds.Top / dpi, virtualCoordinateBounds.Width / dpi, virtualCoordinateBounds.Height / dpi);
        }

        #endregion ConvertToVirtualCoordinates/ConvertToDpiAwareCoordinates
    }
}
