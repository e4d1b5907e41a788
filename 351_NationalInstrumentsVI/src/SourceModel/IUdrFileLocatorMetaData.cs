namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Intended as an additional meta data implementation on existing <see cref="IUdrElement"/> elements.
    /// These elements will be located in a solution by file name.
    /// </summary>
    /// <remarks>Not intended for lazy loading behavior.</remarks>
    public interface IUdrFileLocatorMetaData 
    {
        /// <summary>
        /// File name used to locate the element in a solution.
        /// </summary>
        string UdrFileName { get; }
    }
}
