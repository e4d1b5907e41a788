/*
 * Gives a NineGrid-derived control its own default style key, so WPF looks up a style for this
 * exact type rather than reusing the base NineGrid style.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter
{
    /// <summary>
    /// Renders <see cref="TextCodeMarkerTrayMarker"/> markers.
    /// </summary>
    internal sealed class TextCodeMarkerTrayControl : NineGrid
    {
        static TextCodeMarkerTrayControl()
        {
            // The static constructor runs once, before the type is first used, so the override is
            // in place before any instance exists.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TextCodeMarkerTrayControl),
                new FrameworkPropertyMetadata(typeof(TextCodeMarkerTrayControl)));
        }
    }
}
