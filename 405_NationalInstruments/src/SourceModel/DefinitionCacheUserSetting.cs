using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (declared in no part; 206's composition cache names its parser, the cache services of 309, 295, 238,
    /// 260, 307, 351 and 390 read it in GetCacheFromUserSettings): the user setting of an envoy that keeps the model caches
    /// its cache services made from its definition (<see cref="BasicCacheService"/> keeps its cache here where it persists
    /// it), so that they can be read back without loading the definition.
    /// </summary>
    public class DefinitionCacheUserSetting : UserSetting
    {
        /// <summary>The setting's element name, which is also its user setting name.</summary>
        public const string ElementName = "DefinitionCacheUserSetting";

        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, Constants.Namespace);

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the caches kept.</summary>
        public IEnumerable<BasicModelCache> Caches => Components.OfType<BasicModelCache>();

        /// <summary>Makes a setting from its serialized form.</summary>
        /// <param name="elementCreateInfo">What the element is created from.</param>
        /// <returns>The setting.</returns>
        [Preserve]
        [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
        public static DefinitionCacheUserSetting Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new DefinitionCacheUserSetting();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>Gets the caches of a type kept for an envoy (none when its user settings keep none).</summary>
        /// <typeparam name="T">The type of cache.</typeparam>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The caches, each given the envoy.</returns>
        public static IEnumerable<T> GetDefinitionCaches<T>(Envoy envoy)
            where T : BasicModelCache
        {
            var caches = GetSetting(envoy)?.Caches.OfType<T>().ToList() ?? new List<T>();
            caches.ForEach(cache => cache.AssociatedEnvoy = envoy);
            return caches;
        }

        /// <summary>Keeps a cache for an envoy in its user settings, in place of the one of its type kept before.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="cache">The cache.</param>
        public static void SetDefinitionCache(Envoy envoy, BasicModelCache cache)
        {
            var manager = envoy?.GetUserSettingsManager() as UserSettingsManagerService;
            if (manager?.Element == null || cache == null)
            {
                return;
            }
            // The user settings are changed in a transaction of their manager (a cache service keeps its cache from
            // outside one).
            manager.TransactionManager.Transact("Keep definition cache", TransactionPurpose.NonUser, () =>
            {
                var setting = GetSetting(envoy);
                if (setting == null)
                {
                    setting = new DefinitionCacheUserSetting();
                    manager.SetUserSetting(setting);
                }
                foreach (var old in setting.Caches.Where(kept => kept != cache && kept.GetType() == cache.GetType()).ToList())
                {
                    setting.RemoveComponent(old);
                }
                if (cache.Owner != setting)
                {
                    setting.AddComponent(cache);
                }
            });
        }

        private static DefinitionCacheUserSetting GetSetting(Envoy envoy)
        {
            var manager = envoy?.GetUserSettingsManager() as UserSettingsManagerService;
            return manager?.Element == null ? null : manager.GetUserSetting(ElementName) as DefinitionCacheUserSetting;
        }
    }
}
