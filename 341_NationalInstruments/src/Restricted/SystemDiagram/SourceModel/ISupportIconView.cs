namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Provides an interface for indicating if something supports a two state view (icon view and hardware view).  This view 
  /// can change based on the active top level document 
  /// </summary>
  public interface ISupportIconView
  {
    /// <summary>
    /// Gets the icon view.  Return true when the top level is a hardware track and false otherwise
    /// </summary>
    bool IconView { get; }
  }
}
