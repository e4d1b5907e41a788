using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (309's type definitions keep the set of their envoys being saved there; declared in no part): values the
    // project keeps for all the envoys linked to one item (the same file in several targets), under a key.
    public partial class Project
    {
        private readonly Dictionary<KeyValuePair<object, object>, object> _linkedEnvoyStorage = new Dictionary<KeyValuePair<object, object>, object>();

        /// <summary>Gets the value kept under a key for the envoys linked to an envoy, made when there is none.</summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="envoy">One of the linked envoys.</param>
        /// <param name="key">The key.</param>
        /// <returns>The value.</returns>
        public T GetOrCreateFromLinkedEnvoyStorage<T>(Envoy envoy, object key)
            where T : class, new()
        {
            var storageKey = LinkedEnvoyStorageKey(envoy, key);
            if (!_linkedEnvoyStorage.TryGetValue(storageKey, out var value) || !(value is T))
            {
                _linkedEnvoyStorage[storageKey] = value = new T();
            }
            return (T)value;
        }

        /// <summary>Gets the value kept under a key for the envoys linked to an envoy.</summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="envoy">One of the linked envoys.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value, or the default when none of the type is kept.</param>
        /// <returns>Whether a value of the type is kept.</returns>
        public bool TryGetFromLinkedEnvoyStorage<T>(Envoy envoy, object key, out T value)
        {
            if (_linkedEnvoyStorage.TryGetValue(LinkedEnvoyStorageKey(envoy, key), out var stored) && stored is T typed)
            {
                value = typed;
                return true;
            }
            value = default(T);
            return false;
        }

        /// <summary>Gets whether a value is kept under a key for the envoys linked to an envoy.</summary>
        /// <param name="envoy">One of the linked envoys.</param>
        /// <param name="key">The key.</param>
        /// <returns>Whether one is.</returns>
        public bool IsContainedInLinkedEnvoyStorage(Envoy envoy, object key)
        {
            return _linkedEnvoyStorage.ContainsKey(LinkedEnvoyStorageKey(envoy, key));
        }

        /// <summary>Lets go of the value kept under a key for the envoys linked to an envoy.</summary>
        /// <param name="envoy">One of the linked envoys.</param>
        /// <param name="key">The key.</param>
        public void ClearFromLinkedEnvoyStorage(Envoy envoy, object key)
        {
            _linkedEnvoyStorage.Remove(LinkedEnvoyStorageKey(envoy, key));
        }

        /// <summary>
        /// Gives the storage path an envoy's file is saved under, from the one suggested for it: as the file type of the
        /// envoy coerces it (a type definition's files go into its item folder), unchanged when the type doesn't.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="suggestedStoragePath">The suggested storage path.</param>
        /// <returns>The storage path.</returns>
        public string CoerceStoragePathIfNecessary(Envoy envoy, string suggestedStoragePath)
        {
            var fileType = Host?.GetSharedExportedValueOrDefault<IFileTypeManager>()?.GetFileType(envoy.ModelDefinitionType) as EnvoyManagerFileType;
            return fileType != null ? fileType.CoerceStoragePath(envoy, suggestedStoragePath) : suggestedStoragePath;
        }

        private static KeyValuePair<object, object> LinkedEnvoyStorageKey(Envoy envoy, object key)
        {
            return new KeyValuePair<object, object>(envoy.LinkId.IsInvalid ? (object)envoy : envoy.LinkId, key);
        }
    }
}
