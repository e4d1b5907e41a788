/*
 * A FilteredRule base that keeps one warning or error message per model content in line with a
 * subclass check. Execute first rechecks the contents the subclass picks out of the transaction
 * caches. It then handles contents that the superimposition owner-change cache reports as added,
 * pasted or removed: added ones are checked, removed ones have their message cleared, and each
 * gets an undo/redo item enlisted. Messages live in the owning SystemDiagramDefinition's message
 * scope and are matched by category, severity and the hint element's model content. On undo or
 * redo the item schedules a UI activity that rechecks the content and its descendants if it is
 * still rooted, and otherwise clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal abstract class ErrorCheckerRule : FilteredRule
    {
        private readonly IMessageDescriptorTranslator _messageTranslator;
        private readonly IScheduledActivityManager _scheduledActivityManager;
        /// <summary>
        /// Category and severity together mark a message as this rule's own in IsErrorForContent,
        /// so two rules with different categories never clear each other's messages.
        /// </summary>
        private readonly string _messageCategory;
        private readonly MessageSeverity _messageSeverity;

        protected ErrorCheckerRule(
            IMessageDescriptorTranslator messageTranslator,
            IScheduledActivityManager scheduledActivityManager,
            string messageCategory,
            MessageSeverity messageSeverity)
        {
            // Only Warning and Error are allowed because UpdateErrorForContent reports through
            // either SetWarningOnResource or SetErrorOnResource; any other severity throws here.
            if (messageSeverity != MessageSeverity.Warning && messageSeverity != MessageSeverity.Error)
            {
                throw new ArgumentException("Unsupported message severity: " + messageSeverity, nameof(messageSeverity));
            }

            _messageTranslator = messageTranslator;
            _scheduledActivityManager = scheduledActivityManager;
            _messageCategory = messageCategory;
            _messageSeverity = messageSeverity;
        }

        /// <summary>
        /// Returns the contents touched by the current transaction that need a fresh check; each is
        /// passed to UpdateErrorForContent.
        /// </summary>
        protected abstract IEnumerable<ISystemModelContent> GetRelevantContentsFromTransactionItems(
            IProvideFilteredTransactionCaches provider);

        /// <summary>
        /// Filters which added, pasted or removed targets get handled; undo/redo also uses it to
        /// pick the descendants to recheck.
        /// </summary>
        protected abstract bool ShouldCheckAddedOrRemovedContent(ISystemModelContent content);

        /// <summary>
        /// Returns MessageDescriptor.Empty when the content has no problem, otherwise the
        /// descriptor to report.
        /// </summary>
        protected abstract MessageDescriptor CheckContentForErrorMessage(ISystemModelContent content);

        public sealed override void Execute(IProvideFilteredTransactionCaches provider)
        {
            foreach (var content in GetRelevantContentsFromTransactionItems(provider))
            {
                UpdateErrorForContent(content);
            }

            // Only Add, Paste and Remove changes whose target passes the subclass filter get
            // through.
            var addedOrRemovedChanges = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes
                .Where(c => IsAddRemoveTransactionKind(c.Kind) && ShouldCheckAddedOrRemovedContent(c.Target));
            foreach (var change in addedOrRemovedChanges)
            {
                var content = change.Target;
                // Enlisting this item in the content's transaction means undoing or redoing the
                // add or remove later recomputes messages through HandleRollbackOrRecommit.
                var transactionItem = new UndoRedoTransactionItem(this, content, _scheduledActivityManager);
                ((Element)content).TransactionRecruiter.EnlistTransactionItem(transactionItem);

                if (IsAddTransactionKind(change.Kind))
                {
                    UpdateErrorForContent(content);
                }
                else
                {
                    ClearErrorOnContent(content);
                }
            }
        }

        private void UpdateErrorForContent(ISystemModelContent content)
        {
            var messageDescriptor = CheckContentForErrorMessage(content);
            // An empty descriptor means the content is fine, so any earlier message from this rule
            // is removed.
            if (messageDescriptor == MessageDescriptor.Empty)
            {
                ClearErrorOnContent(content);
                return;
            }

            // A matching message that is already present is kept, so repeated checks don't add
            // duplicates.
            if (!IsErrorAlreadySetOnContent(content))
            {
                // The reporter is tied to the first system document content found for this
                // content, or to null when none is found.
                var errorReporter = new LiveSystemErrorReporter(GetDocumentContent(content), _messageTranslator, _messageCategory);
                if (_messageSeverity == MessageSeverity.Warning)
                {
                    errorReporter.SetWarningOnResource(content, messageDescriptor);
                }
                else
                {
                    errorReporter.SetErrorOnResource(content, messageDescriptor);
                }
            }
        }

        private ISystemDocumentContent GetDocumentContent(ISystemModelContent content)
        {
            // A content can map to several document contents; only the first is used.
            if (GetDefinitionForContent(content).TryGetSystemDocumentContent(content, out IEnumerable<ISystemDocumentContent> documentContents))
            {
                return documentContents.First();
            }

            return null;
        }

        private SystemDiagramDefinition GetDefinitionForContent(ISystemModelContent content)
        {
            // The casts assume the content is an Element whose Definition is a
            // SystemDiagramDefinition; anything else throws InvalidCastException.
            return (SystemDiagramDefinition)((Element)content).Definition;
        }

        private bool IsErrorAlreadySetOnContent(ISystemModelContent content)
        {
            return ((Element)GetDefinitionForContent(content)).MessageScope.AllMessages
                .Any<MessageInfo>(m => IsErrorForContent(m.Message, content));
        }

        /// <summary>
        /// If the definition is null, the cast gives null and the null-conditional makes this a
        /// no-op.
        /// </summary>
        private void ClearErrorOnContent(ISystemModelContent content)
        {
            ((Element)GetDefinitionForContent(content))?.MessageScope.AllMessages
                .ClearBy(m => IsErrorForContent(m, content));
        }

        private bool IsErrorForContent(IMessage message, ISystemModelContent content)
        {
            if (message.Category == _messageCategory && message.Severity == _messageSeverity)
            {
                // A message whose hint element is not an ISystemDocumentContent never matches,
                // because the null-conditional gives null.
                return ReferenceEquals((message.HintElement as ISystemDocumentContent)?.SystemModelContent, content);
            }

            return false;
        }

        private static bool IsAddRemoveTransactionKind(OwnerChangeKind kind)
        {
            return IsAddTransactionKind(kind) || IsRemoveTransactionKind(kind);
        }

        private static bool IsAddTransactionKind(OwnerChangeKind kind)
        {
            // A paste counts as an add, so pasted content is checked the same way.
            return kind == OwnerChangeKind.Add || kind == OwnerChangeKind.Paste;
        }

        private static bool IsRemoveTransactionKind(OwnerChangeKind kind)
        {
            return kind == OwnerChangeKind.Remove;
        }

        /// <summary>
        /// A property transaction item with null old and new values, enlisted only so that its
        /// rollback and recommit callbacks rerun the rule.
        /// </summary>
        private class UndoRedoTransactionItem : PropertyTransactionItem
        {
            private readonly ErrorCheckerRule _rule;
            private readonly ISystemModelContent _content;
            private readonly IScheduledActivityManager _scheduledActivityManager;

            public UndoRedoTransactionItem(
                ErrorCheckerRule rule,
                ISystemModelContent content,
                IScheduledActivityManager scheduledActivityManager)
                : base(content as Element, null, TransactionHints.None)
            {
                _rule = rule;
                _content = content;
                _scheduledActivityManager = scheduledActivityManager;
            }

            public override object OldValue => null;

            public override object NewValue => null;

            protected override void Rollback(TransactionItemCallbackReason reason)
            {
                HandleRollbackOrRecommit();
            }

            protected override void Recommit()
            {
                HandleRollbackOrRecommit();
            }

            private void HandleRollbackOrRecommit()
            {
                // The work runs later on the UI thread, so the content may have been detached by
                // then; IsRooted decides between recheck and clear.
                _scheduledActivityManager.RunUIActivityAsync("Update error for content.", () =>
                {
                    if (_content.IsRooted())
                    {
                        UpdateErrorForSelfAndDescendantContent();
                    }
                    else
                    {
                        // Every descendant is cleared, including those the subclass filter would
                        // skip.
                        foreach (var content in _content.SelfAndDescendantContent)
                        {
                            _rule.ClearErrorOnContent(content);
                        }
                    }
                });
            }

            private void UpdateErrorForSelfAndDescendantContent()
            {
                // Only descendants that pass the subclass filter are rechecked.
                foreach (var content in _content.SelfAndDescendantContent.Where(_rule.ShouldCheckAddedOrRemovedContent))
                {
                    _rule.UpdateErrorForContent(content);
                }
            }
        }
    }
}
