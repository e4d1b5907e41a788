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

        /// <summary>Gets the settings held (259/390 read an envoy's build outputs among them).</summary>
        System.Collections.Generic.IEnumerable<IUserSetting> Settings { get; }

        /// <summary>Removes a setting.</summary>
        /// <param name="setting">The setting.</param>
        /// <returns>Whether it was held.</returns>
        bool ClearUserSetting(IUserSetting setting);

        /// <summary>Sets a setting; one held under the same name is replaced (267's text-code document keeps its settings).</summary>
        /// <param name="setting">The setting.</param>
        void SetUserSetting(IUserSetting setting);

        /// <summary>Gets the settings of a name (341's system document keeps one a diagram under its element name).</summary>
        /// <param name="name">The name.</param>
        /// <returns>The settings.</returns>
        System.Collections.Generic.IEnumerable<IUserSetting> GetUserSettings(string name);

        /// <summary>Gets the transaction manager the settings are changed in.</summary>
        ITransactionManager TransactionManager { get; }

        /// <summary>Gets the element that holds the settings (223's watch window observes it); null while detached.</summary>
        Element Element { get; }
    }
}
