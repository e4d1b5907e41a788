using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Constants used for System Hardware Wiring density. These are restricted types as they will be placed in core code.
    /// </summary>
    internal static class SystemHardwareWiringConstants
    {
        /// <summary>
        /// The distance outside of a Chassis Icon view that wires should be routed.
        /// </summary>
        public const float IconViewWiringDistanceOutside = 5;

        /// <summary>
        /// The distance inside the Chassis icon view that wires that connect to terminals should be routed.
        /// </summary>
        public const float IconViewWiringDistanceInside = 2;

        /// <summary>
        /// The amount of padding that should be added to terminals to account for rounding errors and display weirdness.
        /// </summary>
        public const float TerminalPaddingWidth = 3;

        /// <summary>
        /// The amount of padding that should be added to terminals to account for rounding errors and display weirdness.
        /// </summary>
        public const float TerminalPaddingHeight = 1;

        /// <summary>
        /// The terminal size in the icon view.
        /// </summary>
        public const float IconViewTerminalWidth = 4;

        /// <summary>
        /// The terminal size in the icon view.
        /// </summary>
        public const float IconViewTerminalHeight = 8;

        /// <summary>
        /// Gets the brush to use for the terminal padding area.
        /// </summary>
        public static Brush TerminalPaddingBrush
        {
            get
            {
                // Alpha is zero, so the padding area is fully transparent yet still has a brush. A
                // new brush is created on every get.
                return new SolidColorBrush(Color.FromArgb(0x0, 0x14, 0x14, 0x14));
            }
        }

        /// <summary>
        /// Gets the minimum terminal size to use when in parts view.
        /// </summary>
        public static readonly SMSize TerminalSizeInPartsView = new SMSize(IconViewTerminalWidth, IconViewTerminalHeight);
    }
}
