using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element whose view children are stacked in an order: the later a child, the more in front it is drawn.
    /// </summary>
    public interface IViewElementParent
    {
        /// <summary>Gets the view children, back to front.</summary>
        IEnumerable<IViewElement> Children { get; }

        /// <summary>Moves a child to another place of the order.</summary>
        /// <param name="newIndex">Its new index among the children.</param>
        /// <param name="child">The child.</param>
        void MoveChild(int newIndex, IViewElement child);
    }
}
