namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// Reads whether a filter is on from the filter configuration model.
    /// </summary>
    public delegate bool GetFilterValueFromModel();

    /// <summary>
    /// Writes whether a filter is on to the filter configuration model.
    /// </summary>
    public delegate void SetFilterValueToModel(bool value);
}
