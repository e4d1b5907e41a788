/*
 * For each owner change in a superimposition transaction that is not a removal and whose new owner
 * itself has a parent, switches the moved content's diagram structures from the icon view to the
 * parts view. The given content manager maps model content to its document content. Structures
 * already in another view keep it.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Rule, which changes icon view to parts view when a new member is dragged into the chassis.
    /// </summary>
    internal sealed class PreventIconViewInsideChassisRule : FilteredRule
    {
        private readonly ISystemDocumentContentManager _systemDocumentContentManager;

        /// <summary>
        /// Creates new <see cref="PreventIconViewInsideChassisRule"/> instance.
        /// </summary>
        /// <param name="systemDocumentContentManager">Content manager, which is used to query children</param>
        public PreventIconViewInsideChassisRule(ISystemDocumentContentManager systemDocumentContentManager)
        {
            _systemDocumentContentManager = systemDocumentContentManager;
        }

        /// <inheritdoc/>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var ownerChanges = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes;
            foreach (var change in ownerChanges)
            {
                if (ContentMovedIntoStructure(change))
                {
                    ChangeIconViewToPartsView(change);
                }
            }
        }

        private static bool ContentMovedIntoStructure(OwnerChange<ISystemModelContent, ISystemModelContent> change)
        {
            // A move to an owner without a parent, such as a top-level owner, keeps its view. For
            // a non-removal change, NewOwner must be non-null or this throws.
            return change.Kind != OwnerChangeKind.Remove && change.NewOwner.Parent != null;
        }

        private void ChangeIconViewToPartsView(OwnerChange<ISystemModelContent, ISystemModelContent> change)
        {
            // Content with no document content in the manager is skipped.
            if (_systemDocumentContentManager.TryGetSystemDocumentContent(change.Target,
                out var documentContents))
            {
                foreach (SystemDiagramStructure structure in documentContents.OfType<SystemDiagramStructure>())
                {
                    // Reference equality, so only the shared IconViewFacade instance matches and
                    // any other view facade is left untouched.
                    if (object.ReferenceEquals(structure.ViewFacade, SystemHardwareConstants.IconViewFacade))
                    {
                        structure.ViewFacade = SystemHardwareConstants.PartsViewFacade;
                    }
                }
            }
        }
    }
}
