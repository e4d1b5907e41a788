using System;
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
    /// the envoy's definition is loaded. A factory marked <see cref="ImmediateBindAttribute"/> (or
    /// <see cref="BindOnTargetedAttribute"/>) binds and attaches its service as the envoy binds; the others when a type
    /// they provide is first asked for.
    /// </summary>
    internal static class EnvoyServiceFactories
    {
        private const string BindsToKeywordsKey = "BindsToKeywords";
        private const string ExcludedIfKeywordsKey = "ExcludedIfKeywords";
        private const string BindsToModelDefinitionTypeKey = "BindsToModelDefinitionType";
        private const string BindOnLoadedKey = "BindOnLoaded";
        private const string ImmediateBindKey = "ImmediateBind";
        private const string ProvidedInterfaceKey = "ProvidedInterface";
        private static readonly Dictionary<string, Type> FoundTypes = new Dictionary<string, Type>();

        /// <summary>
        /// Gets the factories that bind to an envoy with the given keywords.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="keywords">The envoy's keywords.</param>
        /// <param name="bindOnLoaded">Whether the factories marked BindOnLoaded are wanted, or the others.</param>
        /// <returns>The factories.</returns>
        public static IEnumerable<Lazy<IEnvoyServiceFactory, IDictionary<string, object>>> GetFactories(ICompositionHost host, IEnumerable<BindingKeyword> keywords, bool bindOnLoaded)
        {
            var container = host?.CompositionContainer;
            if (container == null)
            {
                return Enumerable.Empty<Lazy<IEnvoyServiceFactory, IDictionary<string, object>>>();
            }
            var names = new HashSet<string>(keywords.Select(keyword => keyword.ToString()));
            return container.GetExports<IEnvoyServiceFactory, IDictionary<string, object>>()
                .Where(export => Binds(export.Metadata, names) && (export.Metadata.TryGetValue(BindOnLoadedKey, out var value) && value is true) == bindOnLoaded)
                .ToList();
        }

        /// <summary>
        /// Gets whether a factory provides a type: its ProvidedInterface metadata names the type or one that derives from it.
        /// A class (a service's own, or <see cref="EnvoyService"/> for all of them) is asked of every factory.
        /// </summary>
        /// <param name="metadata">The factory's metadata.</param>
        /// <param name="type">The type asked for.</param>
        /// <returns>Whether it provides it.</returns>
        public static bool Provides(IDictionary<string, object> metadata, Type type)
        {
            return !type.IsInterface || MetadataStrings(metadata, ProvidedInterfaceKey)
                .SelectMany(names => names.Split('|', ','))
                .Select(name => name.Trim())
                .Where(name => name.Length > 0)
                .Any(name => name == type.FullName || (FindType(name) != null && type.IsAssignableFrom(FindType(name))));
        }

        private static Type FindType(string name)
        {
            lock (FoundTypes)
            {
                Type type;
                if (!FoundTypes.TryGetValue(name, out type))
                {
                    type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(name, false)).FirstOrDefault(found => found != null);
                    FoundTypes[name] = type;
                }
                return type;
            }
        }

        /// <summary>
        /// Gets whether a factory binds as soon as its envoy does (ImmediateBind true in any of its entries, as
        /// <see cref="ProjectServiceMetadataViewExtensions.IsImmediateBind"/> reads it); the others when first asked for.
        /// </summary>
        /// <param name="metadata">The factory's metadata.</param>
        /// <returns>Whether it binds at once.</returns>
        public static bool IsImmediateBind(IDictionary<string, object> metadata)
        {
            object value;
            return metadata != null && metadata.TryGetValue(ImmediateBindKey, out value)
                && (value is true || (value as IEnumerable)?.OfType<bool>().Any(flag => flag) == true);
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
