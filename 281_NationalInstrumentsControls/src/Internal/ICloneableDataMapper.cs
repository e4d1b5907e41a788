namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A data mapper that can make clones of itself, to map data off the UI thread and merge changes back.
    /// </summary>
    internal interface ICloneableDataMapper
    {
        /// <summary>Creates a clone of the mapper in its current state.</summary>
        IDataMapperClone CreateClone();
    }
}
