namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Provides methods / data that describe how a object can be laid out
  /// within the system diagram framework
  /// </summary>
  internal interface ILayoutable
  {
    /// <summary>
    /// Lays out the object within the system diagram laying the object out with the options supplied.
    /// </summary>
    /// <param name="layoutableData">LayoutableData to use when doing layout</param>
    /// <returns>The size of the content</returns>
    float Layout(LayoutableData layoutableData);
  }
}
