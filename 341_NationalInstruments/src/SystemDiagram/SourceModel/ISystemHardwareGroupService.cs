/*
 * Exposes one hardware group, annotated so that implementations must not return null.
 */
using JetBrains.Annotations;

namespace NationalInstruments.SystemDiagram.SourceModel
{
  public interface ISystemHardwareGroupService
  {
    [NotNull] SystemHardwareGroup Group { get; }
  }
}
