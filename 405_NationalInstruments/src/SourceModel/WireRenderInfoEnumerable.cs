using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new from its callers (341's cable wire service and view model, 300's hierarchy wire view model, the type asset
// providers of 309 and 351): no part holds it.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// One pen a wire is drawn with: its brush and its thickness.
    /// </summary>
    public sealed class WireRenderInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WireRenderInfo"/> class.
        /// </summary>
        /// <param name="brush">The brush the pen paints with.</param>
        /// <param name="thickness">The pen's thickness.</param>
        public WireRenderInfo(PlatformBrush brush, double thickness)
        {
            Brush = brush;
            Thickness = thickness;
        }

        /// <summary>Gets the brush the pen paints with.</summary>
        public PlatformBrush Brush { get; }

        /// <summary>Gets the pen's thickness.</summary>
        public double Thickness { get; }
    }

    /// <summary>
    /// The pens a wire is drawn with, one over another in order. A default value holds no pens: its <see cref="Items"/>
    /// is null until pens are set, which callers use to build their pens once.
    /// </summary>
    public struct WireRenderInfoEnumerable : IEnumerable<WireRenderInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WireRenderInfoEnumerable"/> struct.
        /// </summary>
        /// <param name="items">The pens, in drawing order.</param>
        public WireRenderInfoEnumerable(IEnumerable<WireRenderInfo> items)
        {
            Items = items?.ToArray();
        }

        /// <summary>Gets or sets the pens, in drawing order; null when none are set.</summary>
        public WireRenderInfo[] Items { get; set; }

        /// <summary>
        /// Gets the render info of a wire drawn with one pen.
        /// </summary>
        /// <param name="brush">The pen's brush.</param>
        /// <param name="thickness">The pen's thickness.</param>
        /// <returns>The render info holding that pen.</returns>
        public static WireRenderInfoEnumerable FromBrush(PlatformBrush brush, double thickness)
        {
            return new WireRenderInfoEnumerable(new[] { new WireRenderInfo(brush, thickness) });
        }

        /// <inheritdoc />
        public IEnumerator<WireRenderInfo> GetEnumerator()
        {
            return ((IEnumerable<WireRenderInfo>)(Items ?? Array.Empty<WireRenderInfo>())).GetEnumerator();
        }

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
