using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Helper methods for unplacing UI controls and data accessors.
    /// </summary>
    public static class UnplacementHelpers
    {
        /// <summary>
        /// Determines if this element is unplaced.
        /// </summary>
        /// <param name="element">The element to check.</param>
        /// <returns><c>true</c> if the element is unplaced.</returns>
        public static bool IsUnplaced(this Element element)
        {
            // A null element counts as placed rather than throwing.
            if (element == null)
                return false;
             
            // The ancestor walk stops at the UI model, so an unplaced container above it is not
            // seen.
            return element.GetAncestors(StopAtAncestor.UIModel).Any(e => e is DiagramUnplacedItems || e is PanelUnplacedItems);
        }

        /// <summary>
        /// Determines if the UIModel is unplacble.
        /// </summary>
        /// <param name="controlModel">The control to check.</param>
        /// <returns><c>true</c> if the control can be unplaced.</returns>
        public static bool CanUnplace(this UIModel controlModel)
        {
            // The control must be a view element because it is added as a child of the panel's
            // unplaced items.
            var viewModel = controlModel as IViewElement;
            var owner = controlModel.GetDataItemOwner();
            if (owner != null && viewModel != null)
            {
                var bindable = controlModel.ToBindable();
                // A control is only unplaceable while it has at least one binding, and only if its
                // model supports unplaced items.
                return bindable != null && owner.BindingManager.GetBindings(bindable).Any()
                    && controlModel.SupportsUnplacedItems;
            }
            else
                return false;
        }

        /// <summary>
        /// Unplaces the UIModel.
        /// </summary>
        /// <param name="controlModel">The UIModel to unplace.</param>
        public static void Unplace(this UIModel controlModel)
        {
            // Does nothing when the control cannot be unplaced.
            if (controlModel.CanUnplace())
            {
                var viewModel = controlModel as IViewElement;
                var owner = controlModel.GetDataItemOwner();
                // Without an owner or a panel unplaced area the call silently does nothing.
                if (owner != null && owner.PanelUnplacedItems != null)
                    owner.PanelUnplacedItems.AddChild(viewModel);
            }
        }

        /// <summary>
        /// Determines if the DataAccessor can be unplaced.
        /// </summary>
        /// <param name="dataAccessor">The DataAccessor to check.</param>
        /// <returns><c>true</c> if the DataAccessor can be unplaced.</returns>
        public static bool CanUnplace(this DataAccessor dataAccessor)
        {
            // Only the last remaining accessor of a data item can be unplaced, so the item never
            // loses every accessor on the diagram.
            return dataAccessor.DataItem != null && dataAccessor.DataItem.DataAccessors.HasExactly(1);
        }

        /// <summary>
        /// Unplaces the dataAccessor.
        /// </summary>
        /// <param name="dataAccessor">The dataAccessor to unplace.</param>
        public static void Unplace(this DataAccessor dataAccessor)
        {
            if (dataAccessor.CanUnplace())
            {
                // Disconnecting and moving share one transaction, so an undo restores both
                // together.
                using (var transaction = dataAccessor.TransactionManager.BeginTransaction("Unplace data accessor"))
                {
                    // Disconnect before the move so the accessor carries no wires into the
                    // unplaced area.
                    if (dataAccessor.Connected)
                        dataAccessor.Disconnect();

                    var owner = dataAccessor.GetDataItemOwner();
                    if (owner != null && owner.DiagramUnplacedItems != null)
                        owner.DiagramUnplacedItems.AddChild(dataAccessor);

                    // If the owner has no diagram unplaced area, the commit records only the
                    // disconnect.
                    transaction.Commit();
                }
            }
        }
    }
}
