using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// This batch rule collects controls whose directionality changed and, once the transaction
	/// items have been processed, passes the new directionality on to the owning cluster and
	/// to the control's data item.
	/// </summary>
    public class DirectionalityBatchRule : BatchRule
    {
        /// <summary>
        /// A set, so a control that changes directionality several times in one transaction is
        /// handled once at the end.
        /// </summary>
        private readonly HashSet<Element> _directionChanges = new HashSet<Element>();

        /// <summary>
		/// Override to indicate that the rule should be invoked at certain points in certain kinds of documents.
		/// </summary>
		/// <param name="context">Context in which this rule is being executed.</param>
		/// <returns>Levels at which the rule should be executed.</returns>
		public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
		{
			// Deferred so the collected changes are passed on only after all items in the
			// transaction have been seen.
			if (context.IsRootElementUnsetOrMatches<DataItemControlPanelModel>())
            {
				return ModelBatchRuleExecuteLevels.Final;
            }
            return ModelBatchRuleExecuteLevels.None;
		}

        /// <summary>
        /// Perform the work for testing the given element.
        /// </summary>
        /// <param name="item">Transaction item to test</param>
        /// <param name="context">The context the rule is running in</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Both tests are needed: the cast to UIModel gives the owner and identifier, and the
            // interface gives Directionality.
            bool setsDirectionality = item.TargetElement is IDirectionalControl;
            UIModel control = item.TargetElement as UIModel;

            if (setsDirectionality 
                && control != null 
                && item.PropertyName == IDirectionalControlConstants.DirectionalityName
                && !_directionChanges.Contains(control)
                && !context.GetTag<ControlDefinitionUpdateTag>().Any(tag => tag.ControlIdentifier == control.Identifier))
            {
                _directionChanges.Add(control);
            }
        }

        protected override void OnBeginExecuteTransactionItems(IRuleExecuteContext context)
        {
            // Cleared at the start of each batch so controls from an earlier transaction are not
            // processed again.
            _directionChanges.Clear();
        }

        protected override void OnEndExecuteTransactionItems(IRuleExecuteContext context)
        {
            foreach (var control in _directionChanges)
            {
                var cluster = control.Owner as ClusterModel;
                // If the owning cluster also changed in this batch, its own setting wins and the
                // member does not overwrite it.
                if (cluster != null 
                    && !_directionChanges.Contains(cluster))
                {  
                    var dirControl = ((IDirectionalControl)control);

                    switch (dirControl.Directionality)
                    {
                        // Only In and Out are passed on; None or any other value leaves the
                        // cluster and data item unchanged.
                        case Directionality.Input:
                        case Directionality.Output:
                            cluster.Directionality = dirControl.Directionality;
                            break;
                        default:
                            break;
                    }
                }

                var uiControl = control as UIModel;
                if (HasDataItem(uiControl))
                {
                    var dirControl = ((IDirectionalControl)control);
                    switch (dirControl.Directionality)
                    {
                        case Directionality.Input:
                        case Directionality.Output:
                            uiControl.SetDirectionality(dirControl.Directionality);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// True when the control has a default-property data item that can take the directionality.
        /// </summary>
        private bool HasDataItem(UIModel forModel)
        {
            return DataItemHelpers.GetDefaultPropertyDataItem(forModel.ToBindable()) != null;
        }
    }
}
