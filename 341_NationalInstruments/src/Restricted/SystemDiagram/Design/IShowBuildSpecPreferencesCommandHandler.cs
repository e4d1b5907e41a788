namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Defines an object that can handle a build specification preferences show command.
  /// </summary>
  public interface IShowBuildSpecPreferencesCommandHandler
  {
    /// <summary>
    /// Executes the handler.
    /// </summary>
    void Execute();
  }
}
