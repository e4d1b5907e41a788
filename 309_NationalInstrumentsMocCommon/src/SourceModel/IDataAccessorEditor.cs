using NationalInstruments.Annotations;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides data necessary to edit a <see cref="DataAccessor"/>.
    /// </summary>
    public interface IDataAccessorEditor
    {
        /// <summary>
        /// Returns the model for data-accessor editor controls to bind to.
        /// </summary>
        [NotNull]
        Node Model { get; }
    }
}
