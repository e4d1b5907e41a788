using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// An interface representing any node that participates in overloading.
    /// This includes the main primitives (like Add, Equals, And, etc.) and overloaded subvis (poly vis).
    /// This doesn't include Property and Invoke nodes, because technically they are overloads of each other but since they
    /// are a different kind there will not be candidate uses where one could be chosen over the other.
    /// </summary>
    public interface IOverloadGroup
    {
        /// <summary>
        /// gets the overload group that this node is a part of
        /// </summary>
        string OverloadGroup { get; }

        /// <summary>
        /// gets the overload identifier within an overload group
        /// </summary>
        string OverloadGroupSubId { get; }
        /// <summary>
        /// The node this overloaded node was made from; it is settable so a replacement node can
        /// keep a link to the node it stands for.
        /// </summary>
        Node OriginalNode { get; set; }

        /// <summary>
        /// Gets the side-index assignment to apply to a terminal of this overloaded node. This accounts
        /// for dynamic terminals, but not for connected terminals of subvi-polymorphic terminals.
        /// This logic is the same as used in the DFIR->Functional Core transformation for side-index defaulting.
        /// </summary>
        /// <param name="terminal">The terminal to get the side-index for</param>
        /// <returns>The side-index assignment</returns>
        SideIndex GetSideIndexFromTerminal(Terminal terminal);
    }
}
