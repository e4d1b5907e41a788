/*
 * Shared contract that the array, cluster, enum, numeric, string, timestamp and digital waveform
 * behaviors extend, exposing the control model, display text and minimum size.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Public interface for literal behavior
    /// </summary>
    public interface ILiteralBehavior : IModelFacade
    {
        IControlModel Model { get; }

        bool ShouldSetDataFromDataType { get; }

        SMSize MinimumSize { get; }

        string Text { get; }

        string DocumentationName { get; }

        /// <summary>
        /// Gets both the old and the new type, so the two can be compared.
        /// </summary>
        void OnDataTypeChanged(ValriTor oldType, ValriTor newType);

        void TransferComponents(ILiteralBehavior destination);
    }
}
