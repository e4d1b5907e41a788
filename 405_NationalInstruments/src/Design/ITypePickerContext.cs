namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (no part declares it; the visual definition edit control implements it): an edit control in which a
    /// type can be picked for its elements.
    /// </summary>
    public interface ITypePickerContext
    {
    }
}
