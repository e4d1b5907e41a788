/*
 * Warns about root-level hardware in a system diagram whose hardware match is ambiguous. The
 * overrides supply the base ErrorCheckerRule. One picks the contents to re-check when a
 * transaction reports a HardwareMatchesChanged property change on the diagram definition. One
 * filters added or removed contents. The last turns each content into the ambiguity message or the
 * empty message.
 */
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [Export(typeof(FilteredRule))]
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class AmbiguousHardwareMatchCheckerRule : ErrorCheckerRule
    {
        /// <summary>
        /// The base constructor receives this category together with Warning severity.
        /// </summary>
        private const string MessageCategory = "AmbiguousHardwareMatchMessageCategory";

        /// <inheritdoc/>
        public override Guid Bucket
        {
            get { return DataStructureCompletionFilteredRuleBucket.Guid; }
        }

        [ImportingConstructor]
        public AmbiguousHardwareMatchCheckerRule(
            IMessageDescriptorTranslator messageTranslator,
            IScheduledActivityManager activityManager)
            : base(
                  messageTranslator,
                  activityManager,
                  MessageCategory,
                  MessageSeverity.Warning)
        {
        }

        protected override IEnumerable<ISystemModelContent> GetRelevantContentsFromTransactionItems(IProvideFilteredTransactionCaches provider)
        {
            // Only the first matching change is used. Its diagram supplies every root of the model
            // tree, so one change re-checks all top-level hardware at once.
            var hardwareChange = provider.QueryFilter<TargetTypeFilteredTransactionCache>()
                .WhereTargetIsType<SystemDiagramDefinition>()
                .Where(t => t.PropertyName == "HardwareMatchesChanged")
                .FirstOrDefault();

            // When the transaction has no such change, nothing is re-checked.
            if (hardwareChange == null)
                return Enumerable.Empty<ISystemModelContent>();

            return ((SystemDiagramDefinition)hardwareChange.TargetElement)
                .SystemModelFacade.RootTree.Roots
                .OfKind<HardwareKind>();
        }

        protected override bool ShouldCheckAddedOrRemovedContent(ISystemModelContent content)
        {
            // Only parentless hardware passes, which mirrors the root-level hardware chosen from
            // transactions. Nested hardware is skipped.
            return content.IsKind<HardwareKind>() && content.Parent == null;
        }

        protected override MessageDescriptor CheckContentForErrorMessage(ISystemModelContent content)
        {
            // MessageDescriptor.Empty stands for no problem with this content.
            if (!HardwareMatchmaker.IsDiagramContentMatchAmbiguous(content))
                return MessageDescriptor.Empty;

            return SystemDiagramErrorMessage.HardwareMatchIsAmbiguous;
        }
    }
}
