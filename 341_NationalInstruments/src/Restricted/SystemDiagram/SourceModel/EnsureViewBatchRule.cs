/*
 * After view elements change, clamps their size to its minimum and re-ensures their view. Execute
 * walks property changes on view elements whose logical model is valid. A Bounds, Width or Height
 * change on an element not skipped by CoreBatchRule raises any undersized dimension to its minimum
 * and records the shortfall in a ResizeExceedLimitsTransactionTag on the parent transaction. It
 * then ensures location and size for the element and for an owning view element that is not a
 * Structure, while a Template change ensures the template. A per-run dictionary of applied hints
 * stops an element from being ensured twice for the same hints.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// This is the rule that ensures that views are referenced correctly, after the model has been updated.
	/// </summary>
	/// <categories>Rules</categories>
	[Export(typeof(FilteredRule))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class EnsureViewBatchRule : FilteredRule
	{
		/// <inheritdoc />
		public override bool ShouldRunOnIntermediateTransactions => true;

		/// <inheritdoc />
		public override void Execute(IProvideFilteredTransactionCaches provider)
		{
			var changedElementsWithEnsureViewHints = new Dictionary<IViewElement, EnsureViewHints>();
			foreach (var item in provider.QueryFilter<TargetTypeFilteredTransactionCache>().WhereTargetIsType<IViewElement>().Where(item => ((IViewElement)item.TargetElement).LogicalModel.State == ElementState.Valid))
			{
				var viewElement = (IViewElement)item.TargetElement;
				if (viewElement.LogicalModel.State == ElementState.Valid)
				{
					var skipHandleViewElementChanges = CoreBatchRule.SkipHandleViewElement(viewElement);
					var viewBoundsChanged = item.PropertyName == "Bounds" ||
											item.PropertyName == "Width" ||
											item.PropertyName == "Height";

					if (!skipHandleViewElementChanges && viewBoundsChanged)
					{
						if (viewElement.Width < viewElement.MinimumSize.Width)
						{
							// The delta is negative here, which the tag helper requires: width 40
							// with minimum 50 gives -10.
							AddResizeBoundsFailedTag(provider.Context, viewElement.Width - viewElement.MinimumSize.Width, true);
							viewElement.Width = viewElement.MinimumSize.Width;
						}
						if (viewElement.Height < viewElement.MinimumSize.Height)
						{
							AddResizeBoundsFailedTag(provider.Context, viewElement.Height - viewElement.MinimumSize.Height, false);
							viewElement.Height = viewElement.MinimumSize.Height;
						}
						EnsureView(viewElement, EnsureViewHints.Location | EnsureViewHints.Size, changedElementsWithEnsureViewHints);

						// The owner's location and size are refreshed too, unless the owner is not
						// a view element or is a Structure.
						if ((item.TargetElement.Owner as IViewElement) != null && (!((item.TargetElement.Owner as IViewElement) is Structure)))
						{
							EnsureView((IViewElement)item.TargetElement.Owner, EnsureViewHints.Location | EnsureViewHints.Size, changedElementsWithEnsureViewHints);
						}
					}
					if (item.PropertyName == "Template")
					{
						EnsureView(viewElement, EnsureViewHints.Template, changedElementsWithEnsureViewHints);
					}
				}
			}
		}

		private static void EnsureView(IViewElement viewElement, EnsureViewHints hints, IDictionary<IViewElement, EnsureViewHints> alreadyEnsured)
		{
			EnsureViewHints previous;
			// Returns early when earlier calls already covered every requested flag: with
			// Location|Size recorded, a Size request stops here but a Template request proceeds.
			if (alreadyEnsured.TryGetValue(viewElement, out previous) && previous.HasFlag(hints))
			{
				return;
			}
			viewElement.EnsureView(hints);
			// Stores the union so that later requests see every flag ensured so far.
			alreadyEnsured[viewElement] = previous | hints;
		}

		private static void AddResizeBoundsFailedTag(IRuleExecuteContext context, float delta, bool width)
		{
			if (delta >= 0)
			{
				throw new System.InvalidOperationException("CalculateDeltaPoint with a >= zero delta?");
			}

			// A single tag per parent transaction gathers the shortfalls from all elements.
			var tag = ResizeExceedLimitsTransactionTag.GetTag(context.ParentTransaction);
			if (tag == null)
			{
				tag = new ResizeExceedLimitsTransactionTag(new SMPoint());
				TagCollectionHelpers.AddTag(context.ParentTransaction, tag);
			}
			if (width)
			{
				float previousMinDimension = tag.MinPosition.X;
				// Subtracting the negative delta adds the shortfall: Position.X 5 and delta -10
				// give 15.
				float curMinDimension = tag.Position.X - delta;
				// Keeps the smaller of the recorded and the new value.
				if (previousMinDimension > curMinDimension)
				{
					tag.MinPosition = new SMPoint(curMinDimension, tag.MinPosition.Y);
				}
			}
			else
			{
				float previousMinDimension = tag.MinPosition.Y;
				float curMinDimension = tag.Position.Y - delta;
				if (previousMinDimension > curMinDimension)
				{
					tag.MinPosition = new SMPoint(tag.MinPosition.X, curMinDimension);
				}
			}
		}
	}
}
