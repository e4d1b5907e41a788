using NationalInstruments.Controls;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Rule responsible for syncing array viewer type information to its underlying ui element.
    /// </summary>
    public class ArrayViewerModelBatchRule : BatchRule
    {
        #region Overrides of BatchRule

        /// <summary>
        /// When inserting initializing the view, syncs the type with the control model type.
        /// </summary>
        /// <param name="context">The context for an element being initialized.</param>
        /// <returns>The final execute level for this rule.</returns>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule runs only when the root edit element is unset or is a root panel.
            // Intermediate is needed because directionality is tracked in the intermediate pass,
            // and that level also covers the final typedef pass.
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<IRootPanel>(context))
                return ModelBatchRuleExecuteLevels.Intermediate;
            return ModelBatchRuleExecuteLevels.None;
        }

        /// <summary>
        /// Responds to transaction items.
        /// Tracks directionality changes on child controls and forwards the changed direction to the array viewer.
        /// </summary>
        /// <param name="item">The transaction that occurred.</param>
        /// <param name="context">The context of this rule's execution.</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Directionality is only recorded here. It is applied once per batch in
            // OnEndExecuteTransactionItems, so repeated changes to one control collapse into its
            // last value.
            if (context.ShouldRunIntermediateRules)
            {
                HandleDirectionalityChanges(item);
            }

            // Typedef syncing runs in the final pass, after the intermediate rules have settled
            // element changes in this transaction.
            if (context.ShouldRunFinalRules)
            {
                HandleTypedefChanges(item);
            }
        }

        /// <summary>
        /// Forwards directionality changes to the array viewer
        /// </summary>
        /// <param name="context">The batch rule's execution context info.</param>
        protected override void OnEndExecuteTransactionItems(IRuleExecuteContext context)
        {
            // This needs to happen after all of the directions have been set,
            // so that only the last value that was set in _directionChanges is used.

            foreach (UIModel changedControl in _directionChanges)
            {
                // Only the array's own element drives the array. If the array's directionality was
                // itself changed in this batch, that explicit change wins and is not overwritten
                // from the element.
                if (changedControl.Owner is ArrayViewerModel arrayModel &&
                    changedControl == arrayModel.ArrayElement &&
                    !_directionChanges.Contains(arrayModel))
                {
                    var directionalControl = changedControl as IDirectionalControl;
                    Directionality directionality = directionalControl.Directionality;
                    // Any other directionality value is not propagated, so the array keeps its
                    // current direction.
                    if (directionality == Directionality.Input ||
                        directionality == Directionality.Output)
                    {
                        arrayModel.Directionality = directionalControl.Directionality;
                    }
                }
            }
            // Cleared after every batch so changes from one transaction never leak into the next.
            _directionChanges.Clear();
        }

        #endregion Overrides of BatchRule

        #region Implementation

        /// <summary>
        /// Tracks directionality changes.
        /// </summary>
        /// <param name="item">The transaction that occurred.</param>
        private void HandleDirectionalityChanges(TransactionItem item)
        {
            // Both casts must succeed: the interface is needed to confirm the control is
            // directional, and UIModel is needed later to reach Owner.
            var targetDirectionalControl = item.TargetElement as IDirectionalControl;
            var uiModel = item.TargetElement as UIModel;

            if (targetDirectionalControl != null &&
                uiModel != null &&
                item.PropertyName ==
                IDirectionalControlConstants.DirectionalityName)
            {
                // The set deduplicates, so a control changed several times in one batch is visited
                // once at the end.
                _directionChanges.Add(uiModel);
            }
        }

        /// <summary>
        /// Syncs typedef changes to the array viewer.
        /// </summary>
        /// <param name="item">The transaction that occurred.</param>
        private void HandleTypedefChanges(TransactionItem item)
        {
            // If i caused the change then we are done
            if (item.InitiatingRule == this)
                return;

            // Either a typedef retarget or a resolved type change means the element type may
            // differ from the array's representation type.
            if (item.PropertyName == "TypeDefinitionTargets" || item.PropertyName == "ResolvedControlType")
            {
                var uiModel = item.TargetElement as UIModel;
                // Elements that adapt to type follow the array, so pushing their type back up is
                // skipped.
                if (uiModel == null || uiModel is IAdaptToType)
                    return;

                var array = uiModel.Owner as ArrayViewerModel;
                if (array == null) return;
                // Rebuilds the array type around the element's current type, including its
                // typedef, so the array's data type keeps the element's type.
                array.RepresentationType = array.CreateArrayTypeFromElementType(uiModel.GetControlTypeWithTypeDefinition());
            }
        }

        /// <summary>
        /// Holds controls whose directionality changed during the current batch; emptied at the end
        /// of each batch.
        /// </summary>
        private readonly HashSet<UIModel> _directionChanges = new();

        #endregion Implementation
    }
}
