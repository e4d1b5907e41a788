namespace NationalInstruments.Design
{
    /// <summary>
    /// Interface for information relating to selection of a palette for test panel
    /// functions.
    /// </summary>
    public interface ITestPanelFunctionSelectorOptions
    {
        /// <summary>
        /// Gets the function palette identifier. Defines the palette that users will be able to
        /// select functions from.
        /// </summary>
        string PaletteIdentifier
        {
            // Read-only, so consumers only read the palette that users may pick functions from.
            get;
        }
    }
}
