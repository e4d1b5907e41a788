using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Rule to flag errors when there are multiple matches that resolve to the same status level.
    /// </summary>
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("ExportIdentifier", "{734AEC02-2E13-45DC-8A82-30C29BFB8BF2}")]
    internal sealed class AmbiguousHardwareMatchCheckerRule : ErrorCheckerRule
    {
        // Using a seperate category instead of the base one from ErrorCheckerRule, since this checker needs items added in two passes.
        private const string MessageCategory = "AmbiguousHardwareMatchMessageCategory";

        /// <inheritdoc/>
        public override Guid Bucket
        {
            get
            {
                // Shares the data-structure-completion bucket, so this check runs in the same rule
                // phase as other completion rules.
                return DataStructureCompletionFilteredRuleBucket.Guid;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AmbiguousHardwareMatchCheckerRule"/> class.
        /// </summary>
        /// <param name="messageTranslator">Translates <see cref="MessageDescriptor"/> objects into an instantiated user facing message.</param>
        /// <param name="activityManager">The activity manager service.</param>
        [ImportingConstructor]
        public AmbiguousHardwareMatchCheckerRule(
            IMessageDescriptorTranslator messageTranslator,
            IScheduledActivityManager activityManager) : base(messageTranslator, activityManager, MessageCategory, MessageSeverity.Error)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<ISystemModelContent> GetRelevantContentsFromTransactionItems(
            IProvideFilteredTransactionCaches provider)
        {
            // Use the "HardwareMatchesChanged" event that fires from the system diagram definition once hardware matching is complete. Once that event fires, do a simple deeppass
            // through the hardware nodes and check for matches that might be ambiguous. This deep pass will create error messages, if necessary.
            var transactionItem = provider.QueryFilter<TargetTypeFilteredTransactionCache>()
                                          .WhereTargetIsType<SystemDiagramDefinition>()
                                          .Where(t => t.PropertyName == "HardwareMatchesChanged")
                                          .FirstOrDefault();

            // No hardware-match completion in this transaction means nothing to recheck, so an
            // empty sequence is returned and no messages are produced.
            if (transactionItem == null)
            {
                return Enumerable.Empty<ISystemModelContent>();
            }

            // Only root-level hardware is checked; nested hardware elements are not enumerated by
            // this pass.
            return ((SystemDiagramDefinition)transactionItem.TargetElement).SystemModelFacade.RootTree.Roots.OfKind<HardwareKind>();
        }

        /// <inheritdoc/>
        protected override bool ShouldCheckAddedOrRemovedContent(
            ISystemModelContent content)
        {
            // Mirrors the query above: only top-level hardware content is checked when added, so
            // children never get their own message.
            return content.IsKind<HardwareKind>() && content.Parent == null;
        }

        /// <inheritdoc/>
        protected override MessageDescriptor CheckContentForErrorMessage(
            ISystemModelContent content)
        {
            // An ambiguous match yields the error descriptor; anything else returns the empty
            // descriptor, which the base class treats as no error for that content.
            if (HardwareMatchmaker.IsDiagramContentMatchAmbiguous(content))
            {
                return SystemDiagramErrorMessage.HardwareMatchIsAmbiguous;
            }

            return MessageDescriptor.Empty;
        }
    }
}
