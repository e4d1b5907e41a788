using NationalInstruments.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// NullProcessFactory is a no-op implementation of IProcessFactory normally used in place of null
  /// </summary>
  internal sealed class NullProcessFactory : IProcessFactory
  {
    /// <summary>
    /// Created eagerly in the static initializer, so every caller shares this one instance and it
    /// never holds state.
    /// </summary>
    private static readonly NullProcessFactory _singletonInstance = new NullProcessFactory();
    
    /// <summary>
    /// Gets the singleton IProcessFactory to use when there is no IProcessFactory for a process
    /// </summary>
    public static IProcessFactory Instance => _singletonInstance;

    /// <summary>
    /// Private so that Instance is the only way to obtain a factory of this type.
    /// </summary>
    private NullProcessFactory()
    {
    }

    #region IProcessFactory Members

    /// <inheritdoc/>
    public IEnumerable<XName> AdoptableCatalogItems(IProcess parentProcess)
    {
      // With nothing adoptable, a process without a real factory offers no catalog items to add as
      // children.
      return Enumerable.Empty<XName>();
    }
    
    /// <inheritdoc/>
    public bool CanAdopt(IProcess parentProcess, IProcess childProcess)
    {
      // Always refuses, so no child process can ever be adopted under a parent using this factory.
      return false;
    }
    
    /// <inheritdoc/>
    public Cardinality Cardinality => Cardinality.Many;

    #endregion
  }
}
