namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Builds the ILayoutable used for a given layout policy.
  /// </summary>
  internal interface ILayoutableFactory
  {
    /// <summary>
    /// Creates and ILayoutable given a layout policy
    /// </summary>
    /// <param name="policy">The LayoutPolicy to use when laying out</param>
    /// <returns>An ILayoutable object</returns>
    ILayoutable Create(LayoutPolicy policy);
  }
}
