using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Keeps the user settings of an envoy: one setting of a name per element (or for the envoy itself). The settings
    /// are its components, recorded by its own transaction manager.
    /// </summary>
    public class UserSettingsManager : Element
    {
        private OwnerComponentCollection _components;

        /// <summary>
        /// Initializes a new manager.
        /// </summary>
        /// <param name="associatedEnvoy">The envoy whose settings it keeps.</param>
        public UserSettingsManager(Envoy associatedEnvoy)
        {
            AssociatedEnvoy = associatedEnvoy;
            SetTransactionManager(new TransactionManager(this));
        }

        /// <summary>Gets the envoy whose settings the manager keeps.</summary>
        public Envoy AssociatedEnvoy { get; }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the settings.</summary>
        public IEnumerable<IUserSetting> Settings => Components.OfType<IUserSetting>().ToList();

        /// <summary>
        /// Keeps a setting, in place of the one of the same name and element.
        /// </summary>
        /// <param name="setting">The setting.</param>
        public void SetUserSetting(IUserSetting setting)
        {
            var existing = Settings.FirstOrDefault(s => s.Name == setting.Name && s.ElementIdentifier == setting.ElementIdentifier);
            if (existing == setting)
            {
                return;
            }
            if (existing != null && !((setting as UserSetting)?.MultipleAllowed ?? false))
            {
                (setting as UserSetting)?.MergePersistedSettings(existing);
                ClearUserSetting(existing);
            }
            AddComponent((Element)setting);
        }

        /// <summary>
        /// Gets the setting of a name for an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>The setting, or null.</returns>
        public IUserSetting GetUserSetting(Element element, string name)
        {
            var identifier = (element as Content)?.Identifier ?? default(ContentId);
            return Settings.FirstOrDefault(s => s.Name == name && s.ElementIdentifier == identifier);
        }

        /// <summary>
        /// Gets the first setting of a name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The setting, or null.</returns>
        public IUserSetting GetUserSetting(string name)
        {
            return Settings.FirstOrDefault(s => s.Name == name);
        }

        /// <summary>
        /// Gets the settings of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The settings.</returns>
        public IEnumerable<IUserSetting> GetUserSettings(Element element)
        {
            var identifier = (element as Content)?.Identifier ?? default(ContentId);
            return Settings.Where(s => s.ElementIdentifier == identifier).ToList();
        }

        /// <summary>
        /// Gets the settings of a name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The settings.</returns>
        public IEnumerable<IUserSetting> GetUserSettings(string name)
        {
            return Settings.Where(s => s.Name == name).ToList();
        }

        /// <summary>
        /// Removes a setting.
        /// </summary>
        /// <param name="setting">The setting.</param>
        /// <returns>Whether it was kept.</returns>
        public bool ClearUserSetting(IUserSetting setting)
        {
            var element = setting as Element;
            return element != null && RemoveComponent(element);
        }
    }
}
