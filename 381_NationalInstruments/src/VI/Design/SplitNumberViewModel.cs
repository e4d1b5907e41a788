using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Implementation of <see cref="IViewModel"/> for the node, <see cref="SplitNumber"/>.
  /// </summary>
  public sealed class SplitNumberViewModel : NodeViewModel
  {
    /// <summary>
    /// Construct the view model for a SplitNumber node.
    /// </summary>
    /// <param name="element">SplitNumber element being displayed.</param>
    public SplitNumberViewModel(SplitNumber element)
      : base(element)
    {
    }
    
    /// <summary>
    /// Gets the resource uri for the foreground of the node.
    /// </summary>
    protected override ResourceUri ForegroundUri
    {
      get
      {
        // The resource path has no leading slash, unlike most node images here, so it is resolved
        // relative to the MocCommonResource assembly the same way the other relative paths are.
        return new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/Nodes/SplitNumber");
      }
    }
  }
}
