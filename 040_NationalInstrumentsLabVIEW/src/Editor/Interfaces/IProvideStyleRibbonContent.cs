namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Export and implement this interface to specify style information for a particular type. 
    /// This information can also be specified in a style file and will be displayed in the ribbon
    /// if one is not provided by an implementation or style file for the particular element  being
    /// edited. If one does exist in a style file for an element type, it will be used instead of
    /// an implementation
    /// </summary>
    public interface IProvideStyleRibbonContent
    {
        /// <summary>
        /// Gets the style info that will be displayed in the ribbon
        /// </summary>
        XamlElementStyleInfo StyleInfo {  get; }
    }
}
