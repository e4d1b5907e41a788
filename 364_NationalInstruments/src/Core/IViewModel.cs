namespace NationalInstruments.Core
{
    /// <summary>
    /// The view model behind a visual.
    /// </summary>
    public interface IViewModel
    {
    }
}
