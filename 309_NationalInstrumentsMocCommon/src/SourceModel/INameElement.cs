using NationalInstruments.Annotations;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for name element
    /// </summary>
    public interface INameElement
    {
        /// <summary>
        /// Data type of the named element
        /// </summary>
        ValriTor DataType { get; }

        /// <summary>
        /// Underlying element being referenced
        /// </summary>
        Element Element { get; }

        /// <summary>
        /// Allows undefined values
        /// </summary>
        bool AllowUndefinedValues { get; }

        /// <summary>
        /// Multiple selection mode describe behaviors when multiple values is selected
        /// </summary>
        MultipleSelectionModes MultipleSelectionMode { get; }

        /// <summary>
        /// Whether Name Control should be showing type information
        /// </summary>
        bool ShowType { get; }

        /// <summary>
        /// Gets the instance data.
        /// </summary>
        /// <value>
        /// The instance data.
        /// </value>
        InstanceDataDictionary InstanceData { get; }

        /// <summary>
        /// Add Instance Data Entry view model
        /// </summary>
        /// <param name="key">The description.</param>
        /// <param name="value">The value.</param>
        void AddInstanceDataEntryModel(string key, object value);

        /// <summary>
        /// Remove Instance Data Entry view model
        /// </summary>
        /// <param name="key">Key to remove</param>
        void RemoveInstanceDataEntryModel(string key);

        /// <summary>
        /// Method for registering responses to IEnvoyResources changes on one of the model's .
        /// </summary>
        /// <param name="envoy">Envoy associated with the change.</param>
        /// <param name="data">Describes the changes.</param>
        /// <remarks>
        /// The expectation is that changes in IEnvoyResources are propagated up the environment hierarchy via the appropriate
        /// TargetHandle<TEnvoyResources> events, for both offline and online models.  So, the emitter envoy for this event will
        /// should have the same IEnvoyInfo as the resource source of the name control dependency.
        /// </remarks>
        void OnResourceChanged(Envoy envoy, ExportsChangedData data);
    }
}
