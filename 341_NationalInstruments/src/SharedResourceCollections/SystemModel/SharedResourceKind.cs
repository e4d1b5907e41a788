/*
 * A process kind for shared resources, exported with IsAbstract set and named from its local name
 * and the collection schema's namespace constant.
 */
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SharedResourceCollections.SystemModel
{
  [ExportKind(typeof (SharedResourceKind), IsAbstract = true)]
  public class SharedResourceKind : ProcessKind
  {
    public static readonly KindName Name = KindName.Get("Process.SharedResource", SharedResourceCollectionSystemModelNamespaceSchema.ParsableNamespaceName);

    public SharedResourceKind()
    {
    }
  }
}
