/*
 * Batch rule that copies an LVTabControlModel's panel font to visual models moved onto the canvas
 * of one of its tab items. It asks for content-change execution on every transaction. It then
 * collapses owner changes from transactions it did not initiate, and applies the tab control's
 * font to each component whose new owner is such a canvas.
 */
#region Using Directives

using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

#endregion

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Rule to process update panel fonts for LabVIEW controls using <see cref="LVTabItemModel"/>.
    /// </summary>
    public class LVTabItemModelBatchRule : BatchRule
    {
        /// <inheritdoc />
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.ContentChange;
        }

        /// <inheritdoc />
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            foreach (var canvasTabItemOwnerChanges in transactions
                            .Where(t => t.InitiatingRule != this)
                            .CollapseOwnerChanges<VisualModel,VisualModel>())
            {
                // Only a new owner that is a CanvasModel owned by an LVTabItemModel qualifies; any
                // other new owner, including null, is ignored.
                var canvas = canvasTabItemOwnerChanges.NewOwner as CanvasModel;
                if (canvas != null && canvas.Owner is LVTabItemModel)
                {
                    // The tab item's owner is cast straight to LVTabControlModel, so any other
                    // owner throws InvalidCastException. Each component is passed alone as a
                    // one-item sequence.
                    FontSettingHelpers.SetParentModelFontToChildren((LVTabControlModel)canvas.Owner.Owner, canvasTabItemOwnerChanges.Component.ToEnumerable<UIModel>());
                }
            }
        }
    }
}
