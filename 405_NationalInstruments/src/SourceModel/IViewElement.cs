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

    /// <summary>
    /// The smallest size of a view element. Written new: 341's view rule asks any view element for it; the kinds of view
    /// element that have one each give theirs (an interface member would break the view elements of the parts outside
    /// the build).
    /// </summary>
    public static class ViewElementMinimumSizeExtensions
    {
        extension(IViewElement viewElement)
        {
            /// <summary>Gets the smallest size the element may take (empty for an element of no such kind).</summary>
            public SMSize MinimumSize
            {
                get
                {
                    switch (viewElement)
                    {
                        case Node node:
                            return node.MinimumSize;
                        case VisualModel visualModel:
                            return visualModel.MinimumSize;
                        case BorderNode borderNode:
                            return borderNode.MinimumSize;
                        case NestedDiagram nestedDiagram:
                            return nestedDiagram.MinimumSize;
                        case DiagramText text:
                            return text.MinimumSize;
                        default:
                            return SMSize.Empty;
                    }
                }
            }

            /// <summary>Gets the element's scale (a node's <see cref="Node.Scale"/>; 1 for an element of no such kind).</summary>
            public float Scale => viewElement is Node node ? node.Scale : 1f;
        }
    }
}
