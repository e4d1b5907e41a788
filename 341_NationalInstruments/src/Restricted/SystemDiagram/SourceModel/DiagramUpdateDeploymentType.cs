namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// The kind of diagram update being deployed.
  /// </summary>
  internal enum DiagramUpdateDeploymentType
  {
    /// <summary>
    /// The kind of diagram change being deployed to the hardware.
    /// </summary>
    Add,
    Remove,
    Move,
    Replace
  }
}
