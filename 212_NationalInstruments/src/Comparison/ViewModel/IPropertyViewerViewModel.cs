namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// Marks a view model that the property viewer shows (an object's or a property's change).
    /// </summary>
    public interface IPropertyViewerViewModel
    {
    }
}
