using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element with a place and size on a diagram or panel.
    /// </summary>
    public interface IViewElement : IQueryService
    {
        /// <summary>Gets the model element this view element shows (usually the element itself).</summary>
        Element LogicalModel { get; }

        /// <summary>Gets or sets the bounds in its owner's coordinates.</summary>
        SMRect Bounds { get; set; }

        /// <summary>Gets or sets the left edge in its owner's coordinates.</summary>
        float Left { get; set; }

        /// <summary>Gets or sets the top edge in its owner's coordinates.</summary>
        float Top { get; set; }

        /// <summary>Gets or sets the width.</summary>
        float Width { get; set; }

        /// <summary>Gets or sets the height.</summary>
        float Height { get; set; }

        /// <summary>Gets whether the element is shown.</summary>
        bool Visible { get; }
    }
}
