using System.Linq;
using System.Windows;

using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// Batch rule to cover various changes for the <see cref="DataAccessor"/>
	/// </summary>
	public class DataAccessorBatchRule : BatchRule
	{
		/// <summary>
		/// Indicates whether the rule applies to an element during a transaction.
		/// </summary>
		/// <param name="context">The <see cref="IRuleInitializeContext"/> that is rule is initializing with.</param>
		/// <returns>The ModelBatchRuleExecuteLevel.</returns>
		public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
		{
			// The rule runs before execution and only when the transaction's root element is a
			// Diagram or is unset.
			if (context.IsRootElementUnsetOrMatches<Diagram>())
			{
				return ModelBatchRuleExecuteLevels.PreExecuteRule;
			}

			return ModelBatchRuleExecuteLevels.None;
		}

		/// <summary>
		/// Execute the rule for the specified transaction item
		/// </summary>
		/// <param name="item">A <see cref="TransactionItem"/> contained in a ModelTransaction for this rule.</param>
		/// <param name="context">The <see cref="IRuleExecuteContext"/> for the transaction.</param>
		protected override void Execute(TransactionItem item, IRuleExecuteContext context)
		{
			HandleDataAccessor(item);
			HandleOwnerChange(item);
			HandleTerminal(item);
			HandleDataItem(item);
			HandleDiagramLabel(item);
		}

		protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
		{
			base.ExecuteCore(transactions, context);
			// Replacement runs after every item has been handled, because it looks for the removed
			// visual model among all the items of the parent transaction.
			HandleDataAccessorReplacement(context);
		}

		private void HandleDataAccessor(TransactionItem item)
		{
			// Only a change to Bounds moves the terminals.
			if (item.TargetElement is DataAccessor dataAccessor && item.PropertyName == nameof(Node.Bounds))
			{
				dataAccessor.UpdateTerminalGeometry();
			}
		}

		private void HandleOwnerChange(TransactionItem item)
		{
			if (item is OwnerComponentTransactionItem ownerItem)
			{
				if (ownerItem.ChangeType == OwnerComponentChangeType.ChildDeleted)
				{
					// Content that is still new, or that was removed from an owner outside a root
					// diagram, keeps its data accessors.
					if (item.TargetElement is Content content
						&& content.State != ElementState.New
						&& ownerItem.AnyOwner.GetFirstSelfAndAncestorOfType<RootDiagram>() != null)
					{
						// If a content is removed, all its data accessors need to be deleted
						foreach (DataAccessor dataAccessor in content.GetDescendantsBreadthFirst().OfType<DataAccessor>())
						{
							dataAccessor.SharedDeleting();
						}
					}
				}
				else if (ownerItem.ChangeType == OwnerComponentChangeType.Set)
				{
					// A default label position is set only for an accessor that has an owner and
					// no label yet.
					if (item.TargetElement is DataAccessor dataAccessor && dataAccessor.Label == null && dataAccessor.Owner != null)
					{
						dataAccessor.SetLabelPosition(LabelPosition.NearDataAccessor);
					}
				}
			}
		}

		private void HandleTerminal(TransactionItem item)
		{
			if (item.TargetElement is Terminal terminal)
			{
				DataAccessor parentSharedVar = terminal.Owner as DataAccessor;

				if (item.PropertyName == nameof(Terminal.Direction) && parentSharedVar != null && parentSharedVar.Owner is not null)
				{
					// Applying the current label position again lays the label out for the new
					// terminal direction.
					parentSharedVar.SetLabelPosition(parentSharedVar.GetLabelPosition());
				}
			}
		}

		private void HandleDataItem(TransactionItem item)
		{
			if (item.TargetElement is DataItem dataItem)
			{
				foreach (DataAccessor dataAccessor in dataItem.DataAccessors)
				{
					// Only accessors added in this transaction take their settings from the data
					// item.
					if (dataAccessor.State == ElementState.New)
					{
						dataAccessor.UpdateFromDataItem();
					}
				}
			}
		}

		private void HandleDiagramLabel(TransactionItem item)
		{
			if (item.TargetElement is DiagramLabel diagramLabel && item.PropertyName == nameof(DiagramLabel.Text))
			{
				if (diagramLabel.AttachedTo is DataAccessor dataItemAccessor)
				{
					dataItemAccessor.DataItemName = diagramLabel.Text;
					// Writing the name back to the label makes the label show the name as the
					// accessor stored it, in case the setter changed the text it was given.
					diagramLabel.Text = dataItemAccessor.DataItemName;
				}
			}
		}

		private void HandleDataAccessorReplacement(IRuleExecuteContext context)
		{
			ReplaceTag replaceTag = context.Tags.OfType<ReplaceTag>().FirstOrDefault();

			if (replaceTag?.OldContent is DataAccessor)
			{
				// We move/handle add and remove of Visual Model to replaced DataAccessor
				VisualModel removedVisualModel = GetRemovedVisualModelFromTransactions(context.ParentTransaction.Transactions);

				if (removedVisualModel != null)
				{
					VisualModel replacementVisualModel = GetVisualModelFromContent(replaceTag.NewContent);

					if (replacementVisualModel != null)
					{
						// Elements associated with the removed control move to the replacement
						// control, and only what hangs off its descendants is deleted.
						removedVisualModel.ReparentAssociatedElements(replacementVisualModel);
						removedVisualModel.DeleteAssociatedElementsFromDescendants();
					}
					else
					{
						// Without a replacement control, the associated elements of the removed
						// control and of all its descendants are deleted.
						removedVisualModel.DeleteAssociatedElementsFromSelfAndDescendants();
					}
				}
			}
		}

		private static VisualModel GetRemovedVisualModelFromTransactions(System.Collections.Generic.IEnumerable<TransactionItem> transactions)
		{
			// Only valid visual models that we want to consider removed
			return transactions.Select(item => item.AsComponentRemove<VisualModel, Element>())
				.Where(item => item.ToBindable()?.DefaultBindableProperty != null)
				.FirstOrDefault();
		}

		private static VisualModel GetVisualModelFromContent(Content content)
		{
			DataAccessor dataAccessor = content as DataAccessor;
			// The first binding of the accessor's data item gives the control, and null content or
			// content that is not an accessor gives null.
			DataItemBinding dataItemBinding = dataAccessor is not null ? DataItemHelpers.GetBindings(dataAccessor.DataItem).FirstOrDefault() : null;
			return dataItemBinding?.Bindable.Control as VisualModel;
		}
	}
}
