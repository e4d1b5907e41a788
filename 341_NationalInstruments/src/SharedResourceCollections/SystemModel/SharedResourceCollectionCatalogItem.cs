/*
 * Exports an unpublished catalog item tagged with software metadata. Its Build creates one catalog
 * node, creates a root process of the shared resource collection kind under it, and stamps that
 * process's document type.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SharedResourceCollections.SystemModel
{
#pragma warning disable 436
  [NationalInstruments.SourceModel.ExportItemToCatalog(typeof (SharedResourceCollectionCatalogItem), AccessModifier = CatalogAccessModifier.Unpublished)]
  [WithSoftwareMetadata("SharedResourceCollection", "Resources.grsc", true)]
  public class SharedResourceCollectionCatalogItem : ICatalogItemExport<SharedResourceCollectionKind>, ICatalogItemExport
  {
    /// <summary>
    /// The local name literal repeats LocalName, and the namespace is the shared resource
    /// collection schema's namespace.
    /// </summary>
    public static readonly XName Name = XName.Get("Process.SharedResourceCollection", "http://www.ni.com/SharedResourceCollection/SystemModel");
    private const string LocalName = "Process.SharedResourceCollection";

    public void Build(ICatalogItemBuilder builder)
    {
      ICatalogTree node = builder.CreateCatalogItem("Process.SharedResourceCollection");
      // The node is cast to ISystemModelContent only to read its Name, which becomes the root
      // process's name.
      IProcess rootProcess = builder.CreateRootProcess<SharedResourceCollectionKind>((ITree) node, ((ISystemModelContent) node).Name);
      // The document type keyword is the same string passed as the first argument of
      // WithSoftwareMetadata above.
      builder.SetValue<BindingKeyword>(rootProcess, Symbols.DocumentType, (BindingKeyword) "SharedResourceCollection");
    }
  }
}
