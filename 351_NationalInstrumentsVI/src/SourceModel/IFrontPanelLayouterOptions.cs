namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Interface for front panel layouter options.
    /// </summary>
    public interface IFrontPanelLayouterOptions
    {
        /// <summary>
        /// Sets the layout option.
        /// </summary>
        /// <param name="name"> Name of the option. </param>
        /// <param name="value"> Value of the option. </param>
        /// <returns> true if the option was recognized and set correctly, otherwise, false. </returns>
        bool SetOption(string name, string value);
    }
}
