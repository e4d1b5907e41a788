using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for IDataAccessors (shift registers, uninitialized shift registers, tunnels, etc.) used for code syncing
    /// </summary>
    public interface IDataAccessor
    {
        /// <summary>
        /// Gets the <see cref="T:NationalInstruments.SourceModel.Element" /> corresponding to the IBindingSource.
        /// </summary>
        Element ItemBindingControlElement { get; }
    }
}
