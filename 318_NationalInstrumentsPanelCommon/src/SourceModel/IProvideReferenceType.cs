using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Implemented by controls that require DataTypes to function properly.
    /// Exposes the ability to query for the DataType of a control.
    /// </summary>
    public interface IProvideReferenceType
    {
        /// <summary>
        /// Returns a <see cref="ValriTor"/> for a model.
        /// </summary>
        ValriTor ReferenceType { get; }
    }
}
