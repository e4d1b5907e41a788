namespace NationalInstruments.Conversion.SourceMapping
{
  /// <summary>
  /// Intermediate class between <see cref="QualifiedName"/>, <see cref="PropertyName"/>, and <see cref="MappingTarget"/>
  /// </summary>
  public abstract class MappingTargetRequirement : MappingContent
  {
  }
}
