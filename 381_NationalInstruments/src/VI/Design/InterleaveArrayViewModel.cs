using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Implementation of <see cref="IViewModel"/> for the node, <see cref="InterleaveArray"/>.
  /// </summary>
  public class InterleaveArrayViewModel: GrowableNodeGlyphsViewModel<InterleaveArray>
  {
     /// <summary>
    /// Construct the view model for a InterleaveArray node.
    /// </summary>
    /// <param name="element">InterleaveArray element being displayed</param>
    public InterleaveArrayViewModel(InterleaveArray element)
      : base(element)
    {
    }

    /// <summary>
    /// Gets the resource uri for the foregound of the node.
    /// </summary>
    protected override ResourceUri ForegroundUri
    {
      get
      {
        // Only the foreground is supplied; background and growth handling come from
        // GrowableNodeGlyphsViewModel for InterleaveArray.
        return new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/Nodes/InterleaveArray");
      }
    }
  }
}
