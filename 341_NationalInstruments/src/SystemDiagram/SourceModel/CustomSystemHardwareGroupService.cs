using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
  /// <summary>
  /// Supplies the custom hardware group for a content; implementations return null when none
  /// applies.
  /// </summary>
  public abstract class CustomSystemHardwareGroupService
  {
    /// <summary>
    /// Gets a custom group from the given content
    /// </summary>
    /// <param name="content">The content to query for a custom group</param>
    /// <returns>The custom system hardware group associated to the given content; otherwise null</returns>
    public abstract SystemHardwareCustomGroup GetCustomGroup(ISystemModelContent content);
  }
}
