/*
 * A transaction rule, exported for composition as a new instance per import, that reacts to
 * property changes on view elements. It also runs on intermediate transactions. For each changed
 * view element that is still attached, a change to Bounds, Width or Height does three things: it
 * raises the size to the minimum, records any shortfall in a tag on the parent transaction, and
 * ensures layout and visuals for the element and for its owner unless that owner is a Structure. A
 * Template change ensures the element's collection. A dictionary kept for each run records which
 * hints each element already received, so several changes in one batch do not repeat the same
 * ensure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Batch rule that handles automatically ensuring the view on size, position and template changes.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class EnsureViewBatchRule : FilteredRule
    {   
        /// <summary>
        /// True to run on intermediate transactions, otherwise false.
        /// </summary>
        public override bool ShouldRunOnIntermediateTransactions => true;

        /// <inheritdoc/>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
         
            // The dictionary is created for each Execute call, so the record of ensured hints
            // starts empty for every batch.
            var alreadyEnsured = new Dictionary<IViewElement, EnsureViewHints>();
            var wheres = provider.QueryFilter<TargetTypeFilteredTransactionCache>()
                .WhereTargetIsType<IViewElement>();
            foreach (var item in wheres.Where(item => ((IViewElement)item.TargetElement).LogicalModel.State == ElementState.Attached))
            {
                var viewElement = (IViewElement)item.TargetElement;

                if (viewElement.LogicalModel.State != ElementState.Attached)
                    continue;

                bool skipHandleViewElement = CoreBatchRule.SkipHandleViewElement(viewElement);
                // Only these three property names trigger the minimum-size clamp and the layout
                // ensure; any other property skips that block.
                bool seenPropertyName = item.PropertyName == "Bounds" || item.PropertyName == "Width" || item.PropertyName == "Height";
           
                if (!skipHandleViewElement && seenPropertyName)
                {
                    // Adjust the view element size upward if someone tries to size it below the minimum size for the element.
                    if (viewElement.Width < viewElement.MinimumSize.Width)
                    {
                        // The shortfall is negative and taken before the width is changed, e.g.
                        // width 40 with minimum 60 passes -20.
                        AddResizeBoundsFailedTag(provider.Context, viewElement.Width - viewElement.MinimumSize.Width, true);
                        viewElement.Width = viewElement.MinimumSize.Width;
                    }

                    if (viewElement.Height < viewElement.MinimumSize.Height)
                    {
                        AddResizeBoundsFailedTag(provider.Context, viewElement.Height - viewElement.MinimumSize.Height, false);
                        viewElement.Height = viewElement.MinimumSize.Height;
                    }

                    // If the view changes ensure the overlays get positioned
                    EnsureView(viewElement, EnsureViewHints.Layout | EnsureViewHints.Visual, alreadyEnsured);

                    // We have to ensure the parent element because the overlays are parented there
                    var parentView = item.TargetElement.Owner as IViewElement;
                    // Owners that are Structures are never ensured here.
                    if (parentView != null && !(parentView is Structure))
                    {
                        EnsureView(parentView, EnsureViewHints.Layout | EnsureViewHints.Visual, alreadyEnsured);
                    }
                }

                // This test does not depend on the skip flag, so a Template change ensures the
                // collection even when size handling was skipped.
                if (item.PropertyName == "Template")
                {
                    // If the template changes ensure the overlays get positioned
                    EnsureView(viewElement, EnsureViewHints.Collection, alreadyEnsured);
                }
            }
        }

        private static void EnsureView(IViewElement viewElement, EnsureViewHints hints, IDictionary<IViewElement, EnsureViewHints> alreadyEnsured)
        {
            EnsureViewHints ensuredHints;
            // The call is skipped only when every requested flag was already ensured: after
            // Layout|Visual, a Collection request still runs and the record becomes
            // Layout|Visual|Collection.
            if (alreadyEnsured.TryGetValue(viewElement, out ensuredHints) && ensuredHints.HasFlag(hints))
                return;
            
            viewElement.EnsureView(hints);

            // When the element was not yet recorded, ensuredHints holds no flags, so the entry
            // becomes just the requested hints.
            alreadyEnsured[viewElement] = ensuredHints | hints;
        }

        private static void AddResizeBoundsFailedTag(IRuleExecuteContext context, float delta, bool width)
        {
            // Callers pass only negative shortfalls; a zero or positive delta throws.
            if (delta >= 0)
                throw new InvalidOperationException("CalculateDeltaPoint with a >= zero delta?");

            // A parent transaction holds one tag, created with a default point at the first
            // shortfall and then shared by later calls in that transaction.
            ResizeExceedLimitsTransactionTag tag = ResizeExceedLimitsTransactionTag.GetTag(context.ParentTransaction);
            if (tag == null)
            {
                tag = new ResizeExceedLimitsTransactionTag(new SMPoint());
                context.ParentTransaction.AddTag(tag);
            }

            if (width)
            {
                // MinPosition.X can only decrease here: it becomes Position.X minus delta when
                // that is smaller, e.g. Position.X 10 and delta -20 give 30.
                if (tag.MinPosition.X > (tag.Position.X - delta))
                {
                    tag.MinPosition = new SMPoint(tag.Position.X - delta, tag.MinPosition.Y);
                }
            }
            else
            {
                // The height case works the same way on Y and keeps MinPosition.X unchanged.
                if (tag.MinPosition.Y > (tag.Position.Y - delta))
                {
                    tag.MinPosition = new SMPoint(tag.MinPosition.X, tag.Position.Y - delta);
                }
            }
        }
    }
}
