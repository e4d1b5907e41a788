using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Batch rule that keeps controls and guidelines in step on a guideline panel and grows panels
    /// to fit children placed past their edges.
    /// </summary>
    public class GuidelinePanelBatchRule : BatchRule
    {
        /// <summary>
        /// Runs only for transactions rooted at a guideline panel, or with no root element set;
        /// other roots get Nothing so the rule is skipped.
        /// </summary>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            ModelBatchRuleExecuteLevels levels = ModelBatchRuleExecuteLevels.Nothing;

            if (context.IsRootElementUnsetOrMatches<GuidelinePanelModel>())
            {
                levels = ModelBatchRuleExecuteLevels.FinalRules | ModelBatchRuleExecuteLevels.IntermediateRules;
            }

            return levels;
        }

        /// <summary>
        /// Intermediate rules run first so guideline moves and attached control resizes settle
        /// before the final pass resizes panels and detaches deleted controls.
        /// </summary>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            if (context.ShouldRunIntermediateRules)
            {
                // Guideline moves are processed before control size changes, so tags added while
                // moving controls suppress the echo when the resized control comes back through
                // the next line.
                HandleGuidelinesChanged(transactions, context);
                HandleAttachedControlsChanged(transactions, context);
            }
            if (context.ShouldRunFinalRules)
            {
                // Bounds changes register panels and edge tags first; AutoResizeFrontPanels then
                // consumes the registered panels in the same final pass.
                HandleAutoResizingFromBoundsChanges(UIModel.CollapsedPropertyExpressionItems(transactions), context);
                AutoResizeFrontPanels(context);
                HandleDeletion(context.MergeItems<OwnerChangeMerger<VisualModel, VisualModel>>(), context);
            }
        }

        /// <summary>
        /// When a control attached to a right or bottom guideline changes width or height, the
        /// guideline moves by the same delta. Example: width 100 to 120 moves the right guideline
        /// by +20.
        /// </summary>
        private void HandleAttachedControlsChanged(IEnumerable<TransactionItem> transactions, IRuleExecuteContext context)
        {
            // create a HashSet to track changes that should be ignored
            HashSet<KeyValuePair<string, UIModel>> ignoreSet = null;

            foreach (TransactionItem transaction in transactions)
            {
                VisualModel control = transaction?.TargetElement as VisualModel;

                GuidelinePanelModel panel = control?.Owner as GuidelinePanelModel;

                PropertyExpressionTransactionItem propExpTransaction = transaction as PropertyExpressionTransactionItem;
                // A property expression item takes precedence; the plain property item is read
                // only when the first cast fails.
                PropertyTransactionItem propTransaction = propExpTransaction == null ? transaction as PropertyTransactionItem : null;

                if (panel != null)
                {
                    if (propExpTransaction != null || propTransaction != null)
                    {
                        bool isAdjustingWidth = transaction.PropertyName == VisualModel.WidthPropertyName;
                        // Reduces to "width or height"; every other property is ignored.
                        if ((!isAdjustingWidth && transaction.PropertyName == VisualModel.HeightPropertyName) || isAdjustingWidth)
                        {
                            string boundGuidelineName = isAdjustingWidth ? VisualModel.GetRightGuideline(control) : VisualModel.GetBottomGuideline(control);
                            GuidelineModel boundGuideline = null;
                            if (!string.IsNullOrEmpty(boundGuidelineName))
                            {
                                boundGuideline = panel.GetGuideline(boundGuidelineName, isAdjustingWidth);
                            }

                            if (boundGuideline != null)
                            {
                                // The ignore set is built lazily, once per execution, from tags
                                // already on the transaction.
                                if (ignoreSet == null)
                                {
                                    ignoreSet = context.GetTag<GuidelineTransactionTag>().Where(tag => tag.IgnoreAttachedControlChange).Select(tag => new KeyValuePair<string, UIModel>(tag.GuidelineName, tag.AttachedControl)).ToHashSet();
                                }

                                // Skips pairs tagged by HandleGuidelinesChanged, so a control
                                // resized because its guideline moved does not push that guideline
                                // again.
                                if (!ignoreSet.Contains(new KeyValuePair<string, UIModel>(boundGuideline.Id, control)))
                                {
                                    // Invariant culture keeps the number conversion independent of
                                    // the user's locale.
                                    double newWidthOrHeight = Convert.ToDouble(propExpTransaction != null ? propExpTransaction.NewValue : propTransaction.NewValue, System.Globalization.CultureInfo.InvariantCulture);
                                    double oldWidthOrHeight = Convert.ToDouble(propExpTransaction != null ? propExpTransaction.OldValue : propTransaction.OldValue, System.Globalization.CultureInfo.InvariantCulture);
                                    double delta = newWidthOrHeight - oldWidthOrHeight;

                                    // Tag marks the guideline move as caused by this control so
                                    // HandleGuidelinesChanged leaves this control alone.
                                    boundGuideline.TransactionManager.ActiveCompositeTransaction.AddTag(new GuidelineTransactionTag(boundGuideline.Id, control, true, false));

                                    // Position is adjusted against the panel size in the same
                                    // axis: width for a right guideline, height for a bottom one.
                                    boundGuideline.AdjustPosition(delta, isAdjustingWidth ? panel.Width : panel.Height, 0d);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When a guideline's resolved position changes, each sibling control attached to it is
        /// moved or stretched by the same delta.
        /// </summary>
        private void HandleGuidelinesChanged(IEnumerable<TransactionItem> transactions, IRuleExecuteContext context)
        {
            // create a HashSet to track changes that should be ignored
            HashSet<KeyValuePair<string, UIModel>> ignoreSet = null;

            foreach (TransactionItem transaction in transactions)
            {
                GuidelineModel guideline = transaction.TargetElement as GuidelineModel;

                if (guideline != null && transaction.PropertyName == nameof(GuidelineModel.ResolvedPosition))
                {
                    // The ignore set is only consulted when the move was started by this rule, so
                    // guideline moves made directly by the user always update every attached
                    // control.
                    if (ignoreSet == null && transaction.InitiatingRule is GuidelinePanelBatchRule)
                    {
                        ignoreSet = context.GetTag<GuidelineTransactionTag>().Where(tag => tag.IgnoreGuidelineChange).Select(tag => new KeyValuePair<string, UIModel>(tag.GuidelineName, tag.AttachedControl)).ToHashSet();
                    }

                    double newPos = (double)((PropertyTransactionItem)transaction).NewValue;
                    double oldPos = (double)((PropertyTransactionItem)transaction).OldValue;

                    // The delta is narrowed to float before it is applied to control bounds.
                    float delta = (float)(newPos - oldPos);

                    foreach (VisualModel visual in ((LayoutControlModel)guideline.Owner).Children.OfType<VisualModel>())
                    {
                        if (ignoreSet == null || !ignoreSet.Contains(new KeyValuePair<string, UIModel>(guideline.Id, visual)))
                        {
                            bool leftChanged = false;
                            bool widthChanged = false;

                            string leftGuidelineName = VisualModel.GetLeftGuideline(visual);
                            string rightGuidelineName = VisualModel.GetRightGuideline(visual);
                            string topGuidelineName = VisualModel.GetTopGuideline(visual);
                            string bottomGuidelineName = VisualModel.GetBottomGuideline(visual);

                            // Horizontal attachments are checked first; a control attached on both
                            // axes to the same id is treated only horizontally.
                            if (leftGuidelineName == guideline.Id || rightGuidelineName == guideline.Id)
                            {
                                // Anchored on both sides, the control stretches; anchored on one
                                // side, it only moves.
                                if (!string.IsNullOrEmpty(leftGuidelineName) && !string.IsNullOrEmpty(rightGuidelineName))
                                {
                                    if (leftGuidelineName == guideline.Id)
                                    {
                                        // Left edge moving right by delta shrinks width by delta.
                                        // Example: left +10 on width 100 gives width 90, left +10.
                                        visual.Width = visual.Width - delta;
                                        widthChanged = true;

                                        // check if control min width is reached - if is, don't adjust left
                                        if (visual.Width > visual.MinWidth)
                                        {
                                            visual.Left = visual.Left + delta;
                                            leftChanged = true;
                                        }
                                    }
                                    else
                                    {
                                        visual.Width = visual.Width + delta;
                                        widthChanged = true;
                                    }
                                }
                                else
                                {
                                    visual.Left = visual.Left + delta;
                                    leftChanged = true;
                                }
                            }
                            else if (topGuidelineName == guideline.Id || bottomGuidelineName == guideline.Id)
                            {
                                if (!string.IsNullOrEmpty(topGuidelineName) && !string.IsNullOrEmpty(bottomGuidelineName))
                                {
                                    if (topGuidelineName == guideline.Id)
                                    {
                                        visual.Height = visual.Height - delta;
                                        // widthChanged and leftChanged also stand for height and
                                        // top in the vertical branch.
                                        widthChanged = true;

                                        // check if control min height is reached - if is, don't adjust top
                                        if (visual.Height > visual.MinHeight)
                                        {
                                            visual.Top = visual.Top + delta;
                                            leftChanged = true;
                                        }
                                    }
                                    else
                                    {
                                        visual.Height = visual.Height + delta;
                                        widthChanged = true;
                                    }
                                }
                                else
                                {
                                    visual.Top = visual.Top + delta;
                                    leftChanged = true;
                                }
                            }

                            // After a resize the control is tagged so the resulting size change is
                            // not fed back into the guideline by HandleAttachedControlsChanged.
                            if (widthChanged)
                            {
                                string otherGuidelineName = string.Empty;
                                if (guideline.Id == leftGuidelineName)
                                {
                                    otherGuidelineName = rightGuidelineName;
                                }
                                else if (guideline.Id == topGuidelineName)
                                {
                                    otherGuidelineName = bottomGuidelineName;
                                }

                                // When the leading edge also moved, the opposite guideline is
                                // tagged too, so it is not shifted by the size change of this
                                // control.
                                if (leftChanged && !string.IsNullOrEmpty(otherGuidelineName))
                                {
                                    visual.TransactionManager.ActiveCompositeTransaction.AddTag(new GuidelineTransactionTag(otherGuidelineName, visual, false, true));
                                }
                                visual.TransactionManager.ActiveCompositeTransaction.AddTag(new GuidelineTransactionTag(guideline.Id, visual, false, true));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only inside a "DeleteSelection" transaction; other owner removals, such as moves
        /// between panels, keep their guideline attachments.
        /// </summary>
        private void HandleDeletion(IEnumerable<OwnerComponentChange<VisualModel, VisualModel>> ownerChanges, IRuleExecuteContext context)
        {
            if (context.GetFirstTag("DeleteSelection") == null)
            {
                return;
            }
            foreach (OwnerComponentChange<VisualModel, VisualModel> change in ownerChanges)
            {
                // A null new owner means the control left the model rather than being reparented.
                if (change.NewOwner == null)
                {
                    GuidelinePanelModel panel = change.OldOwner as GuidelinePanelModel;
                    VisualModel control = change.Component;

                    string leftGuicontrollineName = VisualModel.GetLeftGuideline(control);
                    string topGuicontrollineName = VisualModel.GetTopGuideline(control);
                    string rightGuicontrollineName = VisualModel.GetRightGuideline(control);
                    string bottomGuicontrollineName = VisualModel.GetBottomGuideline(control);

                    if (!string.IsNullOrEmpty(leftGuicontrollineName))
                    {
                        RemoveAttachedControlOnDeletion(leftGuicontrollineName, true, panel, control);
                    }
                    if (!string.IsNullOrEmpty(topGuicontrollineName))
                    {
                        RemoveAttachedControlOnDeletion(topGuicontrollineName, false, panel, control);
                    }
                    if (!string.IsNullOrEmpty(rightGuicontrollineName))
                    {
                        RemoveAttachedControlOnDeletion(rightGuicontrollineName, true, panel, control);
                    }
                    if (!string.IsNullOrEmpty(bottomGuicontrollineName))
                    {
                        RemoveAttachedControlOnDeletion(bottomGuicontrollineName, false, panel, control);
                    }
                }
            }
        }

        /// <summary>
        /// isHorizontal selects which guideline set to search. Missing guidelines are skipped
        /// without error.
        /// </summary>
        private void RemoveAttachedControlOnDeletion(string guidelineName, bool isHorizontal, GuidelinePanelModel panel, VisualModel control)
        {
            GuidelineModel guideline = panel?.GetGuideline(guidelineName, isHorizontal);

            if (guideline != null)
            {
                guideline.RemoveAttachedControl(control);
            }
        }

        // Handles the auto-resizing of GuidelinePanels as a secondary visual effect when a child control is re-sized.
        // Although the top-level controls will trigger panel resizing when they are moved, client applications may be
        // moving child controls around and triggering the same behavior, whose consequences can extend beyond panel editing.
        private void HandleAutoResizingFromBoundsChanges(IEnumerable<CollapsedPropertyExpressionTransactionItem> propertyItems, IRuleExecuteContext context)
        {
            foreach (CollapsedPropertyExpressionTransactionItem item in propertyItems)
            {
                var changedPropertyName = item.PropertyName;
                VisualModel childControl = item.TargetModel as VisualModel;

                if (childControl != null)
                {
                    if (changedPropertyName == CanvasModel.LeftPropertyName ||
                        changedPropertyName == CanvasModel.TopPropertyName ||
                        changedPropertyName == CanvasModel.WidthPropertyName ||
                        changedPropertyName == CanvasModel.HeightPropertyName)
                    {
                        // Null or NaN bounds count as 0, so a first assignment from unset to a
                        // value still registers as a change.
                        float oldValue = (item.OldValue != null && !float.IsNaN((float)item.OldValue)) ? (float)item.OldValue : 0;
                        float newValue = (item.NewValue != null && !float.IsNaN((float)item.NewValue)) ? (float)item.NewValue : 0;

                        if (newValue != oldValue)
                        {
                            GuidelinePanelModel panel = childControl.Owner as GuidelinePanelModel;
                            if (panel != null)
                            {
                                // Mark this panel as needing its size re-evaluated and register for re-evaluation
                                FindOrCreateAutoResizeTag(context).PanelsNeedingResize.Add(panel);

                                // If the left or top property was set to a value that moves the child control
                                // beyond the bounds of the guideline panel, we need to resize that panel to accommodate.
                                // Note that setting a negative left/top is the only property change that results in
                                // _both_ a decrease in bounds size and a changed parent relationship.
                                if (changedPropertyName == CanvasModel.LeftPropertyName ||
                                    changedPropertyName == CanvasModel.TopPropertyName)
                                {
                                    if (newValue < 0)
                                    {
                                        // If the child has moved beyond the left or top of the parent, we'll need to do more complex positioning
                                        // work to accommodate panel growth across the negative dimension.
                                        FindOrCreateNegativeDeltaTag(context, newValue, changedPropertyName == CanvasModel.LeftPropertyName);
                                        // A negative left or top is handled entirely by the
                                        // top-left edge tag; the far-edge overflow check is
                                        // skipped.
                                        continue;
                                    }
                                }

                                // If the left or top is set to a value that would hang the child control off the
                                // edge of the guideline panel, resize the panel
                                if (changedPropertyName == CanvasModel.LeftPropertyName && newValue + childControl.Width > panel.Width)
                                {
                                    FindOrCreatePositiveDeltaTag(context, childControl.Width + newValue - panel.Width, true);
                                }
                                else if (changedPropertyName == CanvasModel.TopPropertyName && newValue + childControl.Height > panel.Height)
                                {
                                    FindOrCreatePositiveDeltaTag(context, childControl.Height + newValue - panel.Height, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resizes each registered panel that has AutoAdjustSize set, then clears the list so later
        /// passes do not resize them again.
        /// </summary>
        private void AutoResizeFrontPanels(IRuleExecuteContext context)
        {
            FrontPanelAutoSizeTag pattern = context.GetFirstTag<FrontPanelAutoSizeTag>();
            if (pattern != null)
            {
                foreach (GuidelinePanelModel panel in pattern.PanelsNeedingResize)
                {
                    if (panel.AutoAdjustSize)
                    {
                        IPanelLayoutService layoutService = panel.QueryService<IPanelLayoutService>().FirstOrDefault();
                        // Panels with no layout service are left unresized.
                        layoutService?.ResizePanelToAccommodateChildren();
                    }
                }
                pattern.PanelsNeedingResize.Clear();
            }
        }
        /// <summary>
        /// Finds an existing auto-resize tag in the given context or creates an
        /// empty one and adds it to the parent transaction.
        /// </summary>
        /// <param name="context">Context to look for a tag in.</param>
        /// <returns>The existing or newly created auto-resize tag.</returns>
        public static FrontPanelAutoSizeTag FindOrCreateAutoResizeTag(IRuleExecuteContext context)
        {
            // One auto-size tag is shared per transaction so every panel registered in this batch
            // is resized together.
            FrontPanelAutoSizeTag negativeTag = context.GetFirstTag<FrontPanelAutoSizeTag>();
            if (negativeTag == null)
            {
                // no tag exists, create an empty one and add it to the transaction
                negativeTag = new FrontPanelAutoSizeTag();
                context.ParentTransaction.AddTag(negativeTag);
            }

            return negativeTag;
        }

        /// <summary>
        /// Finds an existing edge-change tag (if it has a union intersection with the given parameters)
        /// in the given context or creates an empty one.  The delta is then set appropriately for the
        /// given parameters.
        /// </summary>
        /// <param name="context">Context to look for a tag in.</param>
        /// <param name="delta">Delta value in resized dimension.</param>
        /// <param name="left">True if left is the edge being sized, otherwise top.</param>
        public static void FindOrCreateNegativeDeltaTag(IRuleExecuteContext context, float delta, bool left)
        {
            // One top-left tag per transaction; a later call overwrites the delta in its axis
            // rather than adding to it.
            EdgeChangeTag tag;

            var set = context.GetTag(nameof(EdgeChangeTag)).Where(t => ((EdgeChangeTag)t).TopLeft);
            if(set.HasExactly(0))
            {
                tag = new EdgeChangeTag(true);
                context.ParentTransaction.AddTag(tag);
            }
            else
            {
                tag = (EdgeChangeTag)set.First();
            }

            if (left)
            {
                tag.HorizontalDelta = delta;
            }
            else
            {
                tag.VerticalDelta = delta;
            }
        }

        /// <summary>
        /// Finds an existing edge-change tag (if it has the opposite status of the given parameters)
        /// in the given context or creates an empty one.  The delta is then set appropriately for the
        /// given parameters.
        /// </summary>
        /// <param name="context">Context to look for a tag in.</param>
        /// <param name="delta">Delta value in resized dimension.</param>
        /// <param name="right">True if right is the edge being sized, otherwise bottom.</param>
        public static void FindOrCreatePositiveDeltaTag(IRuleExecuteContext context, float delta, bool right)
        {
            // One bottom-right tag per transaction, kept apart from the top-left tag by TopLeft
            // being false; the delta in its axis is overwritten.
            EdgeChangeTag tag;

            var set = context.GetTag(nameof(EdgeChangeTag)).Where(t => !((EdgeChangeTag)t).TopLeft);
            if (set.HasExactly(0))
            {
                tag = new EdgeChangeTag(false);
                context.ParentTransaction.AddTag(tag);
            }
            else
            {
                tag = (EdgeChangeTag)set.First();
            }

            if (right)
            {
                tag.HorizontalDelta = delta;
            }
            else
            {
                tag.VerticalDelta = delta;
            }
        }
    }
}
