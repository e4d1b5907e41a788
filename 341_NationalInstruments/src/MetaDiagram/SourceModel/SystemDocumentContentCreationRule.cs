using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Creates and removes <see cref="ISystemDocumentContent"/> objects by SystemModelContentView's
    /// in a document model.
    /// </summary>
    public class SystemDocumentContentCreationRule : FilteredRule
    {
        private readonly ISystemDocumentContentManager _viewContentHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDocumentContentCreationRule" /> class.
        /// </summary>
        /// <param name="helper">The helper.</param>
        public SystemDocumentContentCreationRule(
            ISystemDocumentContentManager helper)
        {
            _viewContentHelper = helper;
        }

        private bool HandleNewSystemModelContentForDocumentModel(ISystemModelContent content)
        {
            // Content that already has document content is not created again, which keeps repeated
            // owner changes from adding duplicate visuals.
            if (
                !_viewContentHelper.TryGetSystemDocumentContent(content, out _) &&
                _viewContentHelper.CreateAndAddSystemDocumentContent(
                    content) != null)
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc/>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var ownerChanges = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes;
            foreach (var change in ownerChanges)
            {
                if (change.Kind == OwnerChangeKind.Remove)
                {
                    // Removal passes the old owner as a process when it is one, otherwise null.
                    _viewContentHelper.RemoveSystemDocumentContent(change.Target, change.OldOwner as IProcess);
                }
                else
                {
                    // Records whether a new document content was made, so the visibility service
                    // can tell a first add from a move.
                    var newContentCreated = HandleNewSystemModelContentForDocumentModel(change.Target);

                    // this is the the hook to attach any additional services or raise an event after
                    // we have successfully added the doc content
                    change.Target.QueryService<ISystemDocumentContentVisibilityService>().FirstOrDefault()?.HandleSystemDocumentContentOwnerChange(change, _viewContentHelper, newContentCreated);
                }
            }
        }

        /// <inheritDoc/>
        public override bool ShouldRunOnIntermediateTransactions => true;
    }
}
