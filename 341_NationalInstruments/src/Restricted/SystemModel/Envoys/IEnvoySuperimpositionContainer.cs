using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
  /// <summary>
  /// An <see cref="ISuperimpositionContainer"/> for holding complementary
  /// source presentations based around an <see cref="Envoy"/>.
  /// </summary>
  internal interface IEnvoySuperimpositionContainer : ISuperimpositionContainer
  {
    /// <summary>
    /// Mapping of <see cref="Content"/>s to their superimposed counterparts.
    /// </summary>
    ContentDictionary<Content, Content> ContentMappings { get; }
  }
}
