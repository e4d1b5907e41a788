using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Extensions for setting the layout container a model is placed in.
    /// </summary>
    public static class UnplacementExtensions
    {
        /// <summary>
        /// Checks to see if the given control model can be unplaced.
        /// </summary>
        /// <param name="controlModel">The control model.</param>
        /// <returns>True if the control model can be unplaced, false otherwise.</returns>
        public static bool CanUnplace(this UIModel controlModel)
        {
            // A model is unplaceable only when it is a view element, has a data item owner, has at
            // least one binding, and supports unplaced items.
            var itemOwner = controlModel as IViewElement;
            var dataOwner = controlModel.GetDataItemOwner();
            if (dataOwner != null && itemOwner != null)
            {
                var bindableControl = controlModel.ToBindable();
                return bindableControl != null
                       && dataOwner.BindingManager.GetBindings(bindableControl).Any()
                       && controlModel.SupportsUnplacedItems;
            }
            return false;
        }

        /// <summary>
        /// Unplaces the given control model.
        /// </summary>
        /// <param name="controlModel">
        ///     The control model to unplace.
        ///     An invalid operation will occur if controlModel.CanUnplace()==false.
        /// </param>
        public static void Unplace(this UIModel controlModel)
        {
            if (controlModel.CanUnplace())
            {
                // Adding to PanelUnplacedItems reparents the model there; a missing owner or
                // collection leaves it untouched without error.
                var model = controlModel as IViewElement;
                var dataOwner = controlModel.GetDataItemOwner();
                if (dataOwner != null && dataOwner.PanelUnplacedItems != null)
                    dataOwner.PanelUnplacedItems.AddChild(model);
            }
        }

        /// <summary>
        /// Checks to see if the given data accessor can be unplaced.
        /// </summary>
        /// <param name="dataAccessor">The data accessor.</param>
        /// <returns>True if the data accessor can be unplaced, false otherwise.</returns>
        public static bool CanUnplace(this DataAccessor dataAccessor)
        {
            // Only the sole accessor of a data item can be unplaced, so the item keeps exactly one
            // accessor.
            return dataAccessor.DataItem != null
                   && dataAccessor.DataItem.DataAccessors.HasExactly(1);
        }

        /// <summary>
        /// Unplaces the given data accessor.
        /// </summary>
        /// <param name="dataAccessor">
        ///     The data accessor to unplace.
        ///     An invalid operation will occur if dataAccessor.CanUnplace()==false.
        /// </param>
        public static void Unplace(this DataAccessor dataAccessor)
        {
            if (dataAccessor.CanUnplace())
            {
                // Disconnect and reparent run in one user transaction so they undo together.
                using (var transaction = dataAccessor.TransactionManager.BeginTransaction(
                    "Unplace data accessor",
                    TransactionPurpose.User))
                {
                    // Wires are removed first so the accessor is not left connected after moving
                    // to the unplaced items.
                    if (dataAccessor.Connected)
                    {
                        dataAccessor.Disconnect();
                    }

                    var dataOwner = dataAccessor.GetDataItemOwner();
                    if (dataOwner != null && dataOwner.DiagramUnplacedItems != null)
                        dataOwner.DiagramUnplacedItems.AddChild(dataAccessor);

                    // If an exception is raised before this, the transaction is disposed without
                    // commit.
                    transaction.Commit();
                }
            }
        }
    }
}
