using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Resolves the color names of a control's render images to brushes: from the control's override palette, then its
    /// palette (both inherited down the element tree), then its resources.
    /// </summary>
    internal sealed class ColorTableColorResolver : IColorResolver
    {
        /// <summary>
        /// Render data collections hold their resolver weakly, so each resolver is kept alive by the control it serves.
        /// </summary>
        private static readonly ConditionalWeakTable<Control, ColorTableColorResolver> _resolvers = new ConditionalWeakTable<Control, ColorTableColorResolver>();

        private readonly WeakReference<Control> _control;

        public ColorTableColorResolver(Control control)
        {
            _control = new WeakReference<Control>(control);
            _resolvers.Remove(control);
            _resolvers.Add(control, this);
        }

        public PlatformBrush ResolveBrush(string color)
        {
            Control control;
            if (color == null || !_control.TryGetTarget(out control))
            {
                return PlatformBrush.NullBrush;
            }

            foreach (var table in new[] { ColorTable.GetOverridePalette(control), ColorTable.GetPalette(control) })
            {
                var brush = table?.GetBrush(color);
                if (brush != null)
                {
                    return PlatformBrush.CastToBrush(brush);
                }
            }

            return PlatformBrush.CastToBrush(control.TryFindResource(color));
        }
    }
}
