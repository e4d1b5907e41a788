using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Implementation of <see cref="IViewModel"/> for the node, <see cref="MergeErrors"/>.
  /// </summary>
  public class MergeErrorsViewModel : GrowableNodeGlyphsViewModel<MergeErrors>
  {
    /// <summary>
    /// Construct the view model for a MergeErrors node.
    /// </summary>
    /// <param name="element">MergeErrors element being displayed</param>
    public MergeErrorsViewModel(MergeErrors element)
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
        // Only the foreground is supplied; the growable background and glyph layout come from
        // GrowableNodeGlyphsViewModel for MergeErrors.
        return new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/Nodes/MergeErrors");
      }
    }
  }
}
