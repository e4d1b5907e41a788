/*
 * Instance rule that keeps a comment tied to its target element as that element is moved, resized,
 * reparented or removed. The list overload returns early when the comment's own Bounds changed in
 * the current batch. Otherwise it runs the per-item overload on each transaction and combines the
 * statuses. Bounds changes on the target shift relative comments, and parent-child changes detach
 * or reparent the comment.
 */
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.VI.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    public class AttachedCommentInstanceRule : InstanceRule
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            var statuses = new List<TransactionResultStatus>();

            // If the comment itself was moved in this batch, return at once so its explicit
            // position is not shifted again by its target.
            if (context.CurrentItemsForRuleExecution.OfType<PropertyTransactionItem>().Any(t => t.TargetElement == RegisteringElement && t.PropertyName == "Bounds"))
                return TransactionResultStatus.Successful;

            foreach (var s in transactions)
                statuses.Add(Execute(s, context));

            return context.TransactionHelper.GetEffectiveResult(statuses);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        private TransactionResultStatus Execute(TransactionItem transaction, TransactionContext context)
        {
            var comment = (Comment)RegisteringElement;
            Element target = TargetElement;

            var pc = transaction as ParentChildTransactionItem;
            var val = transaction as PropertyTransactionItem;

            if (val != null && val.PropertyName == "Bounds")
            {
                if (val.TargetElement == target)
                {
                    if (comment.AttachStyle == CommentAttachStyle.Relative)
                    {
                        // The comment starts with the target's plain translation, which is then
                        // adjusted when the size changed and the comment lies at or beyond the old
                        // right or bottom edge.
                        var previousValue = (Rect)val.OldValue;

                        var currentBounds = comment.AttachedTo.Bounds;

                        double xOffset = currentBounds.X - previousValue.X;
                        double yOffset = currentBounds.Y - previousValue.Y;

                        if (currentBounds.Size() != previousValue.Size())
                        {
                            if (comment.Left >= previousValue.Right)
                            {
                                if (currentBounds.Left == previousValue.Left)
                                {
                                    // When the left edge stays fixed, the comment follows the
                                    // moving right edge. For example, old bounds x 10 width 50 and
                                    // new width 80 with the same left: a comment at Left 70 (at
                                    // least the old right, 60) moves 30 right. With the right edge
                                    // fixed instead, the comment stays put.
                                    xOffset = currentBounds.Width - previousValue.Width;
                                }
                                else if (currentBounds.Right == previousValue.Right)
                                {
                                    xOffset = 0;
                                }
                            }

                            if (comment.Top >= previousValue.Bottom)
                            {
                                if (currentBounds.Top == previousValue.Top)
                                {
                                    yOffset = currentBounds.Height - previousValue.Height;
                                }
                                else if (currentBounds.Bottom == previousValue.Bottom)
                                {
                                    yOffset = 0;
                                }
                            }
                        }

                        comment.Left += xOffset;
                        comment.Top += yOffset;
                    }

                    comment.AttachedToBoundsChanged();
                }
                else if (val.TargetElement.IsAncestorOf(target))
                {
                    comment.AttachedToBoundsChanged();
                }
            }
            
            if (pc != null)
            {
                if (pc.ChangeType == ParentChildChangeType.RemovedFromParent)
                {
                    var removedElement = pc.TargetElement as Element;
                    // The comment is detached only when the removed element, the target or one of
                    // its ancestors, no longer has a parent.
                    if ((removedElement == target || removedElement.IsAncestorOf(target)) && !removedElement.HasParent)
                    {
                        comment.AttachedTo = null;
                    }
                }
                else if (pc.TargetElement == target)
                {
                    // When the target sits in a different parent, a relative comment is added to
                    // the target's parent's children so both share a container.
                    if (comment.AttachStyle == CommentAttachStyle.Relative && target.Parent != comment.Parent)
                        target.Parent.Children.Add(comment);
                }
            }

            return TransactionResultStatus.Successful;
        }
    }
}
