/*
 * An exported software kind for shared resource collections, identified by a kind name built from
 * its local name and the collection schema's namespace constant.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SharedResourceCollections.SystemModel
{
  [ExportKind(typeof (SharedResourceCollectionKind))]
  public class SharedResourceCollectionKind : SoftwareKind
  {
    public static readonly KindName Name = KindName.Get("Process.SharedResourceCollection", SharedResourceCollectionSystemModelNamespaceSchema.ParsableNamespaceName);

    public SharedResourceCollectionKind()
    {
    }
  }
}
