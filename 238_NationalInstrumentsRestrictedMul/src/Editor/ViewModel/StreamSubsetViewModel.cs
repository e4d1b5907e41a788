using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
  /// <summary>
  /// View model for the Stream Subset node
  /// </summary>
  public class StreamSubsetViewModel : IndexStreamViewModel
  {
    #region Constructors

    public StreamSubsetViewModel(Node node) : base(node)
    {
    }
    #endregion

    /// <summary>
    /// Name of the foreground image resource used by the base view model.
    /// </summary>
    protected override string ForegroundImage => "StreamSubset";
  }
}
