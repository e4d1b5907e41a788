namespace NationalInstruments.Design
{
    // Written new (no part declares it): the gallery editor kind that 258's tag I/O name constant editor implements; no
    // caller reads a member through it, so it declares none.

    /// <summary>
    /// A gallery editor whose type can adapt to the data entered.
    /// </summary>
    public interface IAdaptableDataTypeGalleryEditor : IDataTypeGalleryEditor
    {
    }
}
