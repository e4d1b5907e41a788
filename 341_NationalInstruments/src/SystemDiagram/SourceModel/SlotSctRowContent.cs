using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This derived SctRowContent allows us to observe when an accessory slot gets content
    /// and remove itself (we only create these rows if the original slot has no content)
    /// It also handles observation of user and discovered hardware.
    /// </summary>
    public class SlotSctRowContent : SystemDocumentSctRowContent
    {
        /// <summary>
        /// Null when the match state column is not shown, or after the row is detached.
        /// </summary>
        private SctRowContentMatchStateHelper _matchStateHelper;

        /// <summary>Initializes a new instance of the SlotSctRowContent class.</summary>
        public SlotSctRowContent(ISystemModelContent systemModelContent, SystemDocumentSctDataSource dataSource, PathData path)
            : base(systemModelContent, dataSource, path)
        {
            // If the match state is being shown, observe updates
            if (this.DataSource.ShouldIncludeColumn(HardwareSctColumnDefinitions.HardwareMatchStateColumn))
            {
                // Created only when the match state column is included, so every use must tolerate
                // null.
                this._matchStateHelper = new SctRowContentMatchStateHelper(this);
            }
        }

        /// <inheritdoc/>
        public override bool ModelDetached(Element modelElement)
        {
            // Observers are removed before the base detaches, and the helper is cleared so a later
            // detach does nothing twice.
            this._matchStateHelper?.RemoveObservers();
            this._matchStateHelper = null;
            return base.ModelDetached(modelElement);
        }

        /// <inheritdoc/>
        public override bool IsEditable(IDataColumn column)
        {
            // Slot rows are placeholders, so no column is ever editable.
            return false;
        }

        /// <inheritdoc/>
        public override void ComponentAdded(
            Element owner,
            Element newComponent,
            int insertedAtIndex,
            TransactionItem transactionItem)
        {
            // The base handler runs first so its own bookkeeping happens before this row may
            // remove itself.
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // The row exists only while the slot is empty; once adoptable content arrives in this
            // slot it removes itself.
            if (this.IsNewContentAddedToSlot(owner as IProcess, newComponent as IProcess))
            {
                this.RemoveSelf();
            }
        }

        private bool IsNewContentAddedToSlot(IProcess slot, IProcess newContent)
        {
            // Components added under any element other than this row's slot are ignored.
            if (this.Content != slot)
            {
                return false;
            }

            if (newContent is null)
            {
                return false;
            }

            // Uses the same rule as the empty-slot check, so a row is removed exactly when it
            // would no longer have been created.
            return SystemDocumentSctContentUtilities.CanSlotRowAdoptContent(newContent);
        }

        private void RemoveSelf()
        {
            // The row leaves the data source before it stops observing the model.
            this.DataSource.Remove(this);
            this.RemoveObservers();
        }
    }
}
