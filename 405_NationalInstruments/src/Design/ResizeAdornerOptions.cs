using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation; 094 holds an older resize adorner): what a view model's resize
    // adorner is made with (309's string and path literals, 341's hardware, 351's structures and nodes, 362's controls
    // fill it in GetResizeAdornerOptions).

    /// <summary>
    /// The options of a <see cref="ResizeAdorner"/>: the edges it resizes by, the helper that resizes the element and the
    /// brushes of its thumbs.
    /// </summary>
    public class ResizeAdornerOptions
    {
        /// <summary>Gets or sets the edges and corners the adorner offers thumbs for.</summary>
        public ResizeDirections Directions { get; set; } = ResizeDirections.All;

        /// <summary>Gets or sets whether the adorner stands for a soft selection (drawn with the soft brush).</summary>
        public bool SoftSelect { get; set; }

        /// <summary>Gets or sets the helper that resizes the element as the thumbs are dragged.</summary>
        public ResizeAdornerHelper ResizeAdornerHelper { get; set; }

        /// <summary>Gets or sets the brush of the thumbs of a hard selection (null: the thumbs' own).</summary>
        public PlatformBrush FillBrush { get; set; }

        /// <summary>Gets or sets the brush of the thumbs of a soft selection (null: the thumbs' own).</summary>
        public PlatformBrush SoftFillBrush { get; set; }

        /// <summary>Gets or sets how the element's width and height relate while it is resized.</summary>
        public AspectRatioBehavior AspectRatioBehavior { get; set; } = AspectRatioBehavior.Normal;
    }
}
