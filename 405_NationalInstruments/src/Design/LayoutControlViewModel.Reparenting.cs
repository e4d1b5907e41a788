using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the reparenting rule the menu view models of part 318 override.
    public partial class LayoutControlViewModel
    {
        /// <summary>Gets whether a child's view model keeps this view model as its parent when the child is taken out of
        /// the model (<see cref="ComponentRemoved"/>), as when it moves to another parent in the same transaction; by
        /// default it does not.</summary>
        /// <param name="transactionItem">The change that took the child out.</param>
        /// <returns>Whether the child's view model keeps its parent.</returns>
        protected virtual bool PreserveReparentingChanges(TransactionItem transactionItem)
        {
            return false;
        }
    }
}
