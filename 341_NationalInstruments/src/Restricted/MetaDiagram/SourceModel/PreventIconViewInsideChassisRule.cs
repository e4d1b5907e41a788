using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.SourceModel
{
    /// <summary>
    /// Changes a system content structure's view facade from IconView to PartsView if it has been
    /// moved into another structure. This prevents a user from moving a chassis into another structure
    /// and then not knowing how to enlarge (because icon is defined as canResize false).
    /// </summary>
    internal class PreventIconViewInsideChassisRule : FilteredRule
    {
        private readonly ISystemDocumentContentManager _systemDocumentContentManager;

        public PreventIconViewInsideChassisRule(ISystemDocumentContentManager systemDocumentContentManager)
        {
            _systemDocumentContentManager = systemDocumentContentManager;
        }

        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var superimpositionOwnerFilteredTransactionCache = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>();
            foreach (var change in superimpositionOwnerFilteredTransactionCache.Changes)
            {
                if (ContentMovedIntoStructure(change))
                {
                    ChangeIconViewToPartsView(change);
                }
            }
        }

        private static bool ContentMovedIntoStructure(OwnerChange<ISystemModelContent, ISystemModelContent> change)
        {
            // Removals are ignored; a new owner that has a parent means the content now sits
            // inside a nested structure, not at the root.
            return change.Kind != OwnerChangeKind.Remove && change.NewOwner.Parent != null;
        }

        private void ChangeIconViewToPartsView(OwnerChange<ISystemModelContent, ISystemModelContent> change)
        {
            if (_systemDocumentContentManager.TryGetSystemDocumentContent(change.Target, out var documentContents))
            {
                foreach (var systemDiagramStructure in documentContents.OfType<SystemDiagramStructure>())
                {
                    // Only icon views are switched; any other facade the user chose is kept.
                    if (systemDiagramStructure.ViewFacade == SystemHardwareConstants.IconViewFacade)
                    {
                        // Parts view can be resized, so a nested chassis can still be enlarged
                        // after the move.
                        systemDiagramStructure.ViewFacade = SystemHardwareConstants.PartsViewFacade;
                    }
                }
            }
        }
    }
}
