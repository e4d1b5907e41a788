using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Represents the ViewModel for the ThisVIReference node.
  /// </summary>
  public class ThisVIReferenceViewModel : ReferenceNodeViewModel
  {
    /// <summary>
    /// Initializes a new instance of the ThisVIReferenceViewModel class.
    /// </summary>
    /// <param name="element">Element being converted to a view model.</param>
    public ThisVIReferenceViewModel(SourceModel.ThisVIReference element)
        : base(element)
    {
    }

    /// <summary>
    /// Gets the text displayed on the node image.
    /// </summary>
    protected override string DisplayText
    {
      // This localized text is drawn on the node in place of a referenced VI's name.
      get { return LocalizedStrings.ThisVIReference_ThisVIName; }
    }

    /// <summary>
    /// Gets the data path that will be used to render the node.
    /// </summary>
    protected override string RenderDataPath
    {
      // The node's images are looked up from this resource path.
      get { return "Design/Resources/Diagram/Nodes/ThisVIReference"; }
    }
  }
}
