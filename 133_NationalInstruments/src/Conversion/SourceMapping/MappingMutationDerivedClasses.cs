namespace NationalInstruments.Conversion.SourceMapping
{
  /// <summary>
  /// Intermediate class between <see cref="ClassEventBreaksSynchronousExecution"/>, <see cref="FirstParameterRefnumManagedBySourceScript"/>, etc. and <see cref="MappingTarget"/>
  /// </summary>
  public abstract class MappingMutation : MappingContent
  {
  }
}
