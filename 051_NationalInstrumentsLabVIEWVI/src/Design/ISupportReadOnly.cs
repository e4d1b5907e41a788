using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Interface defining a class as being able to perform read-only checking.
    /// </summary>
    public interface ISupportReadOnly
    {
        /// <summary>
        /// Returns a flag indicating whether the IsReadOnly property can be set.
        /// </summary>
        bool CanUpdateIsReadOnly { get; }

        /// <summary>
        /// Value indicating whether the class should be read only.
        /// </summary>
        bool IsReadOnly { get; set; }
    }
}
