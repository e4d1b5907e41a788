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

        /// <summary>Gets the bounds of the parent (its children's positions are relative to them).</summary>
        NationalInstruments.Core.SMRect Bounds { get; }

        /// <summary>Moves a child to another place of the order.</summary>
        /// <param name="newIndex">Its new index among the children.</param>
        /// <param name="child">The child.</param>
        void MoveChild(int newIndex, IViewElement child);

        /// <summary>Takes a child out of the order (it is put back with <see cref="InsertChild"/>).</summary>
        /// <param name="child">The child.</param>
        void RemoveChild(IViewElement child);

        /// <summary>Puts a child into the order.</summary>
        /// <param name="index">Its index among the children; past the last, it goes in front of all.</param>
        /// <param name="child">The child.</param>
        void InsertChild(int index, IViewElement child);
    }
}
