namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Any view model that implements this interface will get the required Image selection Command handling.
    /// </summary>
    /// <remarks>
    /// This will most likely be replaced with an IPropertyDialog view model in a future version of the designer.
    /// </remarks>
    internal interface ICustomImageViewModel
    {
        /// <summary>
        /// The "live" path to an image. May be a URI to a stock, custom or user image path.
        /// </summary>
        string ImagePath { get; set; }

        /// <summary>
        /// The default image to be displayed, must be relative to the ImageResources folder.
        /// </summary>
        string DefaultImagePath { get; }
    }
}
