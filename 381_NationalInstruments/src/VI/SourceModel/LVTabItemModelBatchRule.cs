using System.Linq;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// if the canvas of a tab item is added back to a tab item after removal the content font will be default 
    /// this rule resets the content font from the parent
    /// </summary>
    public class LVTabItemModelBatchRule : BatchRule
    {
        /// <inheritdoc/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule runs once for the whole transaction so that all owner changes can be
            // collapsed together first.
            return ModelBatchRuleExecuteLevels.ExecuteOncePerTransaction;
        }

        /// <inheritdoc/>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            // Changes made by this rule itself are skipped so that it does not react to its own
            // edits, and collapsing the owner changes leaves one final owner per component.
            foreach (var ownerChange in transactions.Where(t => t.InitiatingRule != this)
                                                    .OwnerChanges<VisualModel, VisualModel>()
                                                    .CollapseOwnerChanges())
            {
                
                var ownerTransition = ownerChange.NewOwner as CanvasModel;
                // The casts below assume that the owner of a tab item is always a tab control, and
                // that the component is a UIModel.
                if (ownerTransition != null && ownerTransition.Owner is LVTabItemModel)
                {
                    FontSettingHelpers.SetParentModelFontToChildren((LVTabControlModel)ownerTransition.Owner.Owner, EnumerableHelper.ToEnumerable((UIModel)ownerChange.Component));
                }
            }
        }
    }
}
