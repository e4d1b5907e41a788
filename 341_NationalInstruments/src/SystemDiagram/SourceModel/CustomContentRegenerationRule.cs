/*
 * Regenerates custom content of system document contents when a transaction changes hardware
 * matches or discovery data on a system diagram definition. Execute scans the filtered transaction
 * items, and if any of them match, every content from the facade's root tree is looked up through
 * the document content manager and regenerated.
 */
using JetBrains.Annotations;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
  internal class CustomContentRegenerationRule : FilteredRule
  {
    private readonly IFacade _facade;
    private readonly ISystemDocumentContentManager _documentContentManager;
    
    public CustomContentRegenerationRule(IFacade facade, ISystemDocumentContentManager documentContentManager)
    {
      _facade = facade;
      _documentContentManager = documentContentManager;
    }

    public override void Execute([JetBrains.Annotations.NotNull] IProvideFilteredTransactionCaches provider)
    {
      var systemContentChanges = provider.QueryFilter<TargetTypeFilteredTransactionCache>().WhereTargetIsType<SystemDiagramDefinition>();
      // One matching item is enough, and regeneration runs once per Execute call however many
      // items match.
      if (systemContentChanges.Any(IsDiscoveredSymbolOrMatchChangeNotification))
      {
        RegenerateCustomContent();
      }
    }

    private bool IsDiscoveredSymbolOrMatchChangeNotification(TransactionItem item)
    {
      string propertyName = item.PropertyName;
      return propertyName == "HardwareMatchesChanged" || propertyName == "MatchedDiscoveryContentChanged" ||
             propertyName == "DiscoveryChangeAffectedMatches";
    }

    private void RegenerateCustomContent()
    {
      // The root tree is cast to ISystemModelContent, so regeneration covers the root and all its
      // descendants, not only the changed definition.
      foreach (var systemModelContent in ((ISystemModelContent)_facade.RootTree).SelfAndDescendantContent)
      {
        RegenerateCustomContentOnSystemDocumentContent(systemModelContent);
      }
    }

    private void RegenerateCustomContentOnSystemDocumentContent(ISystemModelContent content)
    {
      IEnumerable<ISystemDocumentContent> systemDocumentContents;
      // Content for which the manager has no document contents is skipped.
      if (!_documentContentManager.TryGetSystemDocumentContent(content, out systemDocumentContents))
        return;

      foreach (var systemDocumentContent in systemDocumentContents)
        DocumentModelUtilities.RegenerateCustomContent(systemDocumentContent);
    }
  }
}
