using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Finds the envoy service factories of a host that bind to an envoy: a factory binds where the envoy has one of
    /// the keywords it names (<see cref="BindsToKeywordAttribute"/>, <see cref="BindsToModelDefinitionTypeAttribute"/>);
    /// a factory that names none binds to every envoy. A factory marked <see cref="BindOnLoadedAttribute"/> binds only once
    /// the envoy's definition is loaded.
    /// </summary>
    internal static class EnvoyServiceFactories
    {
        private const string BindsToKeywordsKey = "BindsToKeywords";
        private const string ExcludedIfKeywordsKey = "ExcludedIfKeywords";
        private const string BindsToModelDefinitionTypeKey = "BindsToModelDefinitionType";
        private const string BindOnLoadedKey = "BindOnLoaded";

        /// <summary>
        /// Gets the factories that bind to an envoy with the given keywords.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="keywords">The envoy's keywords.</param>
        /// <param name="bindOnLoaded">Whether the factories marked BindOnLoaded are wanted, or the others.</param>
        /// <returns>The factories.</returns>
        public static IEnumerable<IEnvoyServiceFactory> GetFactories(ICompositionHost host, IEnumerable<BindingKeyword> keywords, bool bindOnLoaded)
        {
            var container = host?.CompositionContainer;
            if (container == null)
            {
                return Enumerable.Empty<IEnvoyServiceFactory>();
            }
            var names = new HashSet<string>(keywords.Select(keyword => keyword.ToString()));
            return container.GetExports<IEnvoyServiceFactory, IDictionary<string, object>>()
                .Where(export => Binds(export.Metadata, names) && (export.Metadata.TryGetValue(BindOnLoadedKey, out var value) && value is true) == bindOnLoaded)
                .Select(export => export.Value)
                .ToList();
        }

        /// <summary>
        /// Reads the strings of a metadata entry that may hold one string or several.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <param name="key">The entry.</param>
        /// <returns>The strings.</returns>
        public static IEnumerable<string> MetadataStrings(IDictionary<string, object> metadata, string key)
        {
            object value;
            if (metadata == null || !metadata.TryGetValue(key, out value) || value == null)
            {
                return Enumerable.Empty<string>();
            }
            var text = value as string;
            if (text != null)
            {
                return new[] { text };
            }
            return (value as IEnumerable)?.Cast<object>().SelectMany(item => item is string s ? new[] { s } : item is IEnumerable e ? e.Cast<object>().Select(o => o?.ToString()) : new[] { item?.ToString() })
                .Where(s => s != null) ?? Enumerable.Empty<string>();
        }

        internal static bool Binds(IDictionary<string, object> metadata, ISet<string> keywords)
        {
            var bindsTo = MetadataStrings(metadata, BindsToKeywordsKey).Concat(MetadataStrings(metadata, BindsToModelDefinitionTypeKey)).ToList();
            return (!bindsTo.Any() || bindsTo.Any(keyword => keywords.Contains(BindingKeyword.Parse(keyword).ToString())))
                && !MetadataStrings(metadata, ExcludedIfKeywordsKey).Any(keyword => keywords.Contains(BindingKeyword.Parse(keyword).ToString()));
        }
    }
}
