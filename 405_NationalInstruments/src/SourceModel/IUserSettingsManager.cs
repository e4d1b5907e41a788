using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Holds the user settings of an envoy.
    /// </summary>
    public interface IUserSettingsManager
    {
        /// <summary>Gets the envoy whose settings are held.</summary>
        Envoy AssociatedEnvoy { get; }
    }
}
