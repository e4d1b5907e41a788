using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Manager for the user setting on the present machine.
    /// </summary>
    internal sealed class UserSettingsManagerService : EnvoyService, IUserSettingsManager
    {
        /// <summary>
        /// This is null whenever the service is detached; every public accessor checks it through
        /// VerifyAccessToTheManager.
        /// </summary>
        private UserSettingsManager _manager;

        private UserSettingsSerializer UserSettingsSerializer => AssociatedEnvoy?.QueryService<UserSettingsSerializer>().FirstOrDefault();

        /// <summary>
        /// Called when [attached].
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // The manager is inflated from the serializer found on the associated envoy each time
            // the service attaches.
            _manager = UserSettingsSerializer.InflateUserSettingManager(associatedEnvoy);
        }

        /// <summary>
        /// Called when [detaching].
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override void OnDetaching(Envoy associatedEnvoy)
        {
            // Stored settings are removed only when the envoy was explicitly deleted; an ordinary
            // detach keeps them for a later attach.
            if (AssociatedEnvoy.IsExplicitlyDeleted())
            {
                UserSettingsSerializer.RemoveUserSettingManager(_manager);
            }

            // Clearing the field makes any later access throw InvalidOperationException until the
            // service is attached again.
            _manager = null;
            base.OnDetaching(associatedEnvoy);
        }

        /// <summary>
        /// Gets the <see cref="Element"/> associated with the envoy.
        /// </summary>
        /// <value>
        /// The element.
        /// </value>
        public Element Element { get { return _manager; } }

        /// <summary>
        /// Gets the associated envoy.
        /// </summary>
        /// <value>
        /// The associated envoy.
        /// </value>
        Envoy IUserSettingsManager.AssociatedEnvoy { get { return AssociatedEnvoy; } }

        /// <summary>
        /// Gets the transaction manager.
        /// </summary>
        /// <value>
        /// The transaction manager.
        /// </value>
        public ITransactionManager TransactionManager { get { return _manager?.TransactionManager; } }

        /// <summary>
        /// Sets the user setting. If the name of <paramref name="setting" /> is already in use,
        /// the previously stored user setting with that name will be overwritten.
        /// </summary>
        /// <param name="setting">The setting.</param>
        public void SetUserSetting(IUserSetting setting)
        {
            VerifyAccessToTheManager();
            _manager.SetUserSetting(setting);
        }

        /// <summary>
        /// Returns the user setting associated with the specified element and name.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public IUserSetting GetUserSetting(Element element, string name)
        {
            VerifyAccessToTheManager();
            return _manager.GetUserSetting(element, name);
        }

        /// <summary>
        /// Returns the user setting associated with the specified name, or null.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public IUserSetting GetUserSetting(string name)
        {
            VerifyAccessToTheManager();
            return _manager.GetUserSetting(name);
        }

        /// <summary>
        /// Returns a collection of user settings that are attached to the specified model
        /// element. If <paramref name="element"/> is null, returns all user settings on
        /// the machine that are not associated with a model element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public IEnumerable<IUserSetting> GetUserSettings(Element element)
        {
            VerifyAccessToTheManager();
            return _manager.GetUserSettings(element);
        }

        /// <summary>
        /// Returns a collection of user settings whose assigned names match what is specified.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public IEnumerable<IUserSetting> GetUserSettings(string name)
        {
            VerifyAccessToTheManager();
            return _manager.GetUserSettings(name);
        }

        /// <summary>
        /// Deletes the provided user setting from the current host machine.
        /// </summary>
        /// <param name="setting">The setting to clear.</param>
        /// <returns>True if and only if the user setting was found (and removed);
        /// otherwise, false.</returns>
        public bool ClearUserSetting(IUserSetting setting)
        {
            VerifyAccessToTheManager();
            return _manager.ClearUserSetting(setting);
        }
        /// <summary>
        /// Gets the settings available through this manager.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public IEnumerable<IUserSetting> Settings
        {
            get
            {
                VerifyAccessToTheManager();
                return _manager.Settings;
            }
        }

        /// <summary>
        /// Throws when the service is detached, so callers get a clear error instead of a null
        /// dereference on the manager.
        /// </summary>
        private void VerifyAccessToTheManager()
        {
            if (_manager == null)
            {
                throw new System.InvalidOperationException("Cannot get user settings when detached");
            }
        }
    }
}
