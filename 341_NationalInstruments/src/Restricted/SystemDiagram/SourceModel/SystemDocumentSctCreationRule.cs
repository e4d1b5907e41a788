using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Serialization;
using NationalInstruments.SourceModel.XmlExtensibility;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// SystemDocument Metadata Cache for the SystemDiagramSctCache.
  /// </summary>
  public class SystemDocumentSctCreationRule : FilteredRule
  {
    private readonly SystemDocumentSctDataSource _dataSource;

    /// <summary>
    /// Constructor for SystemDocument Diagram cache.
    /// </summary>
    /// <param name="dataSource"></param>
    public SystemDocumentSctCreationRule(SystemDocumentSctDataSource dataSource)
    {
      _dataSource = dataSource;
    }

    /// <inheritdoc />
    public override void Execute(IProvideFilteredTransactionCaches provider)
    {
      // The changes are copied to an array so they can be indexed and enumerated more than once.
      var changes = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes.ToArray();
      if (changes.Any())
      {
        //"TryPaste" causes Insert and Paste kinds to be mixed together. This causes a bug where superimposition
        // isn't correctly applied after a Paste. Treating Paste as an Insert prevents the bug.
        if (!AreMixedOwnerChangeKinds(changes))
        {
          // When all changes share one kind group, the whole batch goes to the data source in a
          // single call.
          var contents = changes.Select(c => c.Target).ToArray();
          // The first change decides the kind for the batch; Insert and Paste count as the same
          // group.
          var kind = changes[0].Kind;
          if (kind == OwnerChangeKind.Paste)
            kind = OwnerChangeKind.Insert;

          _dataSource.ContentOwnerChanged(contents, kind);
        }
        else
        {
          // With mixed kinds, each change is sent on its own; Paste is still sent as Insert, and
          // any other kind is ignored.
          foreach (var change in changes)
          {
            switch (change.Kind)
            {
              case OwnerChangeKind.Insert:
              case OwnerChangeKind.Paste:
                _dataSource.ContentOwnerChanged(new List<ISystemModelContent> { change.Target }, OwnerChangeKind.Insert);
                break;
              case OwnerChangeKind.Move:
                _dataSource.ContentOwnerChanged(new List<ISystemModelContent> { change.Target }, OwnerChangeKind.Move);
                break;
              case OwnerChangeKind.Remove:
                _dataSource.ContentOwnerChanged(new List<ISystemModelContent> { change.Target }, OwnerChangeKind.Remove);
                break;
              default:
                break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Expects a non-empty array, since it reads the first element. Example: Insert then Paste is
    /// not mixed, while Insert then Move is mixed.
    /// </summary>
    private bool AreMixedOwnerChangeKinds(OwnerChange<ISystemModelContent, ISystemModelContent>[] changes)
    {
      var mixed = false;
      var kind = changes[0].Kind;
      var kindsToCheck = new List<OwnerChangeKind>() { kind };

      //combine insert and paste into a single group.
      if (kind == OwnerChangeKind.Insert)
        kindsToCheck.Add(OwnerChangeKind.Paste);
      else if (kind == OwnerChangeKind.Paste)
        kindsToCheck.Add(OwnerChangeKind.Insert);

      // Note: the semantics of OwnerChangeKind.Move & Paste are such that Move must be
      // handled explicitly because it won't occur during a Paste operation.
      foreach (var change in changes)
      {
        if (!kindsToCheck.Contains(change.Kind))
        {
          mixed = true;
          break;
        }
      }
      return mixed;
    }

    /// <inheritdoc />
    public override bool ShouldRunOnIntermediateTransactions
    {
      // Runs on intermediate transactions too, so the cache follows each step and not just the
      // final commit.
      get { return true; }
    }
  }
}
