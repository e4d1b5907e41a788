using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Interface implemented by propagation transaction managers.  Transaction managers that implement this may have
    /// a chance to intercept propagated potential items and modify behavior.
    /// </summary>
    internal interface ITransactionPropagationBehavior
    {
        /// <summary>
        /// Gets the currently propagating transaction.
        /// </summary>
        ITransaction PropagatingTransaction { get; }

        /// <summary>
        /// Gets the currently propagating item.
        /// </summary>
        TransactionItem CurrentPropagatingItem { get; }

        /// <summary>
        /// Call to initiate a propagation of the Transaction to the <paramref name="linkedRootElement"/>.
        /// </summary>
        /// <param name="linkedRootElement">The root element of the linked transaction to propagate.</param>
        /// <param name="discard">Whether or not to discard the transaction.</param>
        void PropagateTransactionTo(Element linkedRootElement, bool discard);

        /// <summary>
        /// Finds the corresponding element based on the expected index in a <paramref name="linkedRootElement"/>.
        /// </summary>
        /// <param name="element">Element in question.</param>
        /// <param name="expectedIndex">Expected index of the corresponding element in the <paramref name="linkedRootElement"/>.</param>
        /// <returns>The corresponding element in the <paramref name="linkedRootElement"/>, or <c>null</c> if it
        /// cannot be found.</returns>
        Element FindCorrespondingElement(Element element, int expectedIndex);

        /// <summary>
        /// Gets the root element of the <see cref="PropagatingTransaction" />.
        /// </summary>
        /// <remarks>Will by <c>null</c> if there is no Propagating Transaction.</remarks>
        Element PropagatingRootElement { get; }

        /// <summary>
        /// Gets the element to which the current Propagating Transaction is propagating.
        /// </summary>
        /// <remarks>Will be <c>null</c> if there is no Propagating Transaction.</remarks>
        Element LinkedRootElement { get; }
    }
}
