namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An image control whose picture is stretched into its bounds (the URL image's Stretch property).
    /// </summary>
    public interface IStretchableImage
    {
    }
}
