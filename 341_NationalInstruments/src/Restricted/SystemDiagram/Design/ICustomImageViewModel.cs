namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// A ViewModel that supports customizing an image.
  /// </summary>
  internal interface ICustomImageViewModel
  {
    /// <summary>
    /// Gets or sets the path to an image that will be custom or "deployed" to.
    /// </summary>
    string ImagePath { get; set; }

    /// <summary>
    /// The default image path.
    /// </summary>
    string DefaultImagePath { get; }
  }
}
