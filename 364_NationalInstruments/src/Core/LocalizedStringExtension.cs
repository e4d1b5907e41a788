using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;

namespace NationalInstruments.Core
{
    /// <summary>
    /// MarkupExtension for Localized Strings
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class LocalizedStringExtension : MarkupExtension
    {
        /// <summary> XamlNamespace string to use for defining Localization namespaces in XAML. </summary>
        public static readonly string XamlNamespace = LocalizationHelpers.NotLocalized("clr-namespace:NationalInstruments.Core;assembly=NationalInstruments.Core");

        /// <summary> Token corresponding to UI culture that user sets in the language selector </summary>
        public static readonly string UseCurrentUILanguage = LocalizationHelpers.NotLocalized("ui");

        /// <summary> This is a static resource to be used by children browsers for dictionary that are only available. </summary>
        public static readonly string DefaultDictionaryLanguageResourceName = LocalizationHelpers.NotLocalized("DefaultLanguage");

        /// <summary>
        /// Holds the single LocalizedDataBehavior for a XAML tree, set on that tree's root visual.
        /// Registering the same name and owner type twice throws, so this field must stay the only
        /// registration.
        /// </summary>
        private static readonly DependencyProperty LocalizedDataBehaviorProperty = DependencyProperty.RegisterAttached(
                                                                                        "LocalizedDataBehavior",
                                                                                        typeof(LocalizedDataBehavior),
                                                                                        typeof(FrameworkElement));

        /// <summary>
        /// Gets or sets the key to the resource
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the string to use if the localized resource key is not found.
        /// </summary>
        public string Fallback { get; set; }

        /// <summary>
        /// Sets the new language for the given visual.
        /// The visual must be part of a tree that has a LocalizedStringsBehavior attached.
        /// </summary>
        public static void SetLanguage(FrameworkElement visual, CultureInfo culture)
        {
            // When no behavior comes back for the visual, the ?. call makes this a no-op.
            var localizedDataBehavior = PlatformVisual.CastToVisual(visual).GetPseudoInheritedValue(LocalizedDataBehaviorProperty) as LocalizedDataBehavior;
            localizedDataBehavior?.SetActiveLanguage(culture);
        }

        /// <summary>
        /// Gets the localized object for the given key. Assumes that all localized strings dictionaries of the application have been loaded previously.
        /// </summary>
        /// <param name="visual">The visual element used to find the localized data behavior.</param>
        /// <param name="localizationKey">The localization key used to find the localized string.</param>
        /// <param name="fallbackValue">The fallback value used when the localization key isn't found.</param>
        /// <returns>The localized value.</returns>
        public static object GetLocalizedValue(PlatformVisual visual, string localizationKey, object fallbackValue)
        {
            // Returns fallbackValue unless a behavior, an active language and a dictionary stored
            // under exactly that language key all exist.
            var localizedDataBehavior = visual.GetPseudoInheritedValue(LocalizedDataBehaviorProperty) as LocalizedDataBehavior;
            object localizedString = fallbackValue;

            if (localizedDataBehavior != null)
            {
                var currentLanguage = localizedDataBehavior.ActiveLanguage;
                if (currentLanguage != null)
                {
                    LocalizedStringsDictionary localizedDictionary = null;
                    // Only the exact active-language key is tried here. Unlike a language switch,
                    // parent cultures are not searched.
                    if (localizedDataBehavior.AvailableDictionaries.TryGetValue(currentLanguage, out localizedDictionary))
                    {
                        localizedString = LocalizationHelpers.GetLocalizedString(localizedDictionary, localizationKey);
                        // The helper's result may be null, so the caller's fallback is applied
                        // again.
                        localizedString = localizedString ?? fallbackValue;
                    }
                }
            }

            return localizedString;
        }

        /// <summary>
        /// Provides the value for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">
        /// A service provider helper that can provide services for the markup extension.
        /// </param>
        /// <returns>
        /// The object to set on this property.
        /// </returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // An empty Key, a missing name resolver, or a miss in every candidate dictionary all
            // return Fallback unchanged.
            string resourceValue = Fallback;

            if (!string.IsNullOrEmpty(Key))
            {
                // Get the name table to look for the resource property name by.
                var xamlNameResolver = serviceProvider.GetService(typeof(IXamlNameResolver)) as IXamlNameResolver;
                if (xamlNameResolver != null)
                {
                    // Look for language first, culture second, and default last.
                    var resourceNames = new List<string>
                    {
                         xamlNameResolver.Resolve(DefaultDictionaryLanguageResourceName) as string
                    };

                    // Without fixup support, a null name falls through and is treated below like
                    // the "ui" token.
                    if (resourceNames[0] == null && xamlNameResolver.IsFixupTokenAvailable)
                    {
                        // There may be a dependency on a forward reference to the localization dictionary. Return the fix up token to allow WPF to resolve this later.
                        return xamlNameResolver.GetFixupToken(new string[] { DefaultDictionaryLanguageResourceName });
                    }

                    var cultureInfo = CultureInfo.CurrentUICulture;

                    // A null, blank or "ui" name means follow CurrentUICulture.
                    if (string.IsNullOrWhiteSpace(resourceNames[0]) || resourceNames[0] == UseCurrentUILanguage)
                    {
                        resourceNames[0] = LocalizationHelpers.XmlKeyName(cultureInfo);
                    }
                    else
                    {
                        // A name that is not a culture is still tried first as a resource name.
                        // cultureInfo then stays the UI culture, so the UI culture's parents are
                        // what gets appended.
                        try
                        {
                            cultureInfo = CultureInfo.GetCultureInfo(resourceNames[0]);
                        }
                        catch (CultureNotFoundException)
                        {
                           // Invalid culture is ok. The behavior is looking for resource file that may or may not match the culture.
                        }
                    }

                    // Fall back to parent culture if the current culture doesn't have the extension.
                    while (!cultureInfo.IsNeutralCulture && cultureInfo != CultureInfo.InvariantCulture)
                    {
                        // For example, UI culture de-AT gives [XmlKeyName(de-AT), XmlKeyName(de)].
                        // The walk stops at de because it is neutral. A neutral or invariant start
                        // adds nothing.
                        cultureInfo = cultureInfo.Parent;
                        resourceNames.Add(LocalizationHelpers.XmlKeyName(cultureInfo));
                    }

                    var dictionary = default(LocalizedStringsDictionary);
                    var dictionaryName = default(string);

                    // Search the most derived culture name first, and then go to the parent if we haven't found anything.
                    foreach (var resourceName in resourceNames)
                    {
                        dictionary = xamlNameResolver.Resolve(resourceName) as LocalizedStringsDictionary;
                        if (dictionary != null)
                        {
                            dictionaryName = resourceName;
                            break;
                        }
                    }

                    var rootVisual = (serviceProvider.GetService(typeof(IRootObjectProvider)) as IRootObjectProvider)?.RootObject as FrameworkElement;
                    var provideValueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
                    var targetVisual = provideValueTarget?.TargetObject;
                    var property = provideValueTarget?.TargetProperty;

                    // Set up on-demand creating DependencyProperty on the root visual.
                    if (rootVisual != null && targetVisual != null && property != null)
                    {
                        InitializeLocalizedDataBehavior(rootVisual, targetVisual, property, dictionary, dictionaryName);
                    }

                    if (dictionary != null)
                    {
                        // A key missing from the found dictionary yields Fallback.
                        resourceValue = dictionary.GetString(Key, Fallback);
                    }
                }
            }

            return resourceValue;
        }

        private static LocalizedDataBehavior GetLocalizedDataBehavior(DependencyObject visual)
        {
            return visual.GetValue(LocalizedDataBehaviorProperty) as LocalizedDataBehavior;
        }

        private static void SetLocalizedDataBehavior(DependencyObject visual, LocalizedDataBehavior behavior)
        {
            visual.SetValue(LocalizedDataBehaviorProperty, behavior);
        }

        private void InitializeLocalizedDataBehavior(FrameworkElement rootVisual, object targetVisual, object property, LocalizedStringsDictionary dictionary, string cultureName)
        {
            var localizedDataBehavior = GetLocalizedDataBehavior(rootVisual);
            var isNewBehavior = localizedDataBehavior == null || localizedDataBehavior == DependencyProperty.UnsetValue;

            if (isNewBehavior)
            {
                // The first resolved dictionary name becomes the initial active language. It is
                // null when nothing resolved.
                localizedDataBehavior = new LocalizedDataBehavior(cultureName);
            }

            if (dictionary != null)
            {
                // dictionaryName is set only together with dictionary, so a non-null dictionary
                // always has a name here.
                Log.Assert(2326647283u, !string.IsNullOrEmpty(cultureName), "Invalid culture name for dictionary.");

                LocalizedStringsDictionary originalDictionary = null;

                // Localized String dictionary is added on demand. This means that the dictionary may already exist.
                if (localizedDataBehavior.AvailableDictionaries.TryGetValue(cultureName, out originalDictionary))
                {
                    // Add any old elements that aren't in the new dictionary
                    var missingKeys = (from entry in dictionary.Keys
                                        where !originalDictionary.ContainsKey(entry)
                                        select entry)
                                        .ToList();

                    // Entries already stored keep their values. Only keys not yet present are
                    // copied in, so dictionaries resolved under the same culture name merge rather
                    // than replace each other.
                    foreach (var missingKey in missingKeys)
                    {
                        originalDictionary[missingKey] = dictionary[missingKey];
                    }
                }
                else
                {
                    // The first dictionary for a culture is stored by reference, and later merges
                    // write into that same instance.
                    localizedDataBehavior.AvailableDictionaries[cultureName] = dictionary;
                }
            }

            if (isNewBehavior)
            {
                // Attached only after the dictionary map is filled, so the behavior is complete
                // when first visible on the root.
                SetLocalizedDataBehavior(rootVisual, localizedDataBehavior);
            }

            // Runs on every ProvideValue, for new and existing behaviors alike.
            localizedDataBehavior.EnableLocalizedValueProperty(rootVisual, targetVisual, Key, property, Fallback, dictionary);
        }

        /// <summary>
        /// Per-root state: dictionaries by culture key name, and, for each target object, updaters
        /// by localization key. Target objects are held by strong references for as long as the
        /// behavior lives.
        /// </summary>
        private sealed class LocalizedDataBehavior
        {
            private string _activeLanguage;

            public LocalizedDataBehavior(string activeLanguage)
            {
                // Goes through the non-forced setter. No properties are registered yet, so nothing
                // is refreshed.
                ActiveLanguage = activeLanguage;
            }

            public Dictionary<string, LocalizedStringsDictionary> AvailableDictionaries { get; } = new Dictionary<string, LocalizedStringsDictionary>();

            private IDictionary<object, IDictionary<string, LocalizedValueUpdater>> LocalizedProperties { get; } = new Dictionary<object, IDictionary<string, LocalizedValueUpdater>>();

            public string ActiveLanguage
            {
                get
                {
                    return _activeLanguage;
                }

                set
                {
                    UpdateActiveLanguage(_activeLanguage, value, false);
                }
            }

            public void SetActiveLanguage(CultureInfo culture)
            {
                // Forced, so values are reapplied even when the language is unchanged. A null
                // culture clears ActiveLanguage without touching any values.
                UpdateActiveLanguage(ActiveLanguage, culture != null ? LocalizationHelpers.XmlKeyName(culture) : null, true);
            }

            public void EnableLocalizedValueProperty(FrameworkElement rootVisual, object visual, string localizationKey, object property, string fallbackValue, LocalizedStringsDictionary dictionary)
            {
                var localizedProperties = GetLocalizedProperties(visual);

                if (localizedProperties == null)
                {
                    localizedProperties = new Dictionary<string, LocalizedValueUpdater>();
                    LocalizedProperties[visual] = localizedProperties;
                }

                LocalizedValueUpdater localizedValueUpdater;
                // One updater per target and key. A later request for the same key on the same
                // target keeps the first updater's property and fallback.
                if (!localizedProperties.TryGetValue(localizationKey, out localizedValueUpdater))
                {
                    localizedValueUpdater = new LocalizedValueUpdater(property, fallbackValue, visual);
                    localizedProperties[localizationKey] = localizedValueUpdater;
                }
            }

            private void UpdateActiveLanguage(string currentLanguage, string newLanguage, bool force)
            {
                // Refresh only for a non-null language that differs, ignoring case, from the
                // current one, or when forced.
                if (newLanguage != null && (force || !newLanguage.Equals(currentLanguage, StringComparison.OrdinalIgnoreCase)))
                {
                    var culture = LocalizationHelpers.CultureInfoFromXmlKeyName(newLanguage);
                    if (culture != null)
                    {
                        var currentDictionary = GetDictionaryForCulture(culture);

                        foreach (var kvPair in LocalizedProperties)
                        {
                            LocalizeValues(kvPair.Key, kvPair.Value, currentDictionary);
                        }
                    }
                }

                // Stored even when null, or when no culture could be built from the name, in which
                // case nothing was refreshed.
                _activeLanguage = newLanguage;
            }

            private static void LocalizeValues(object visual, IDictionary<string, LocalizedValueUpdater> localizedProperties, LocalizedStringsDictionary dictionary)
            {
                foreach (var kvPair in localizedProperties)
                {
                    var localizedValueUpdater = kvPair.Value;
                    // The fallback captured at registration is used when the dictionary lacks the
                    // key.
                    string localizedString = LocalizationHelpers.GetLocalizedString(dictionary, kvPair.Key, localizedValueUpdater.Fallback as string);
                    localizedValueUpdater.UpdateValue(visual, localizedString);
                }
            }

            private LocalizedStringsDictionary GetDictionaryForCulture(CultureInfo culture)
            {
                return LocalizationHelpers.FindClosestMatchingContainerForResource(AvailableDictionaries, (o, c) =>
                {
                    LocalizedStringsDictionary dictionary = null;
                    (o as IDictionary<string, LocalizedStringsDictionary>).TryGetValue(LocalizationHelpers.XmlKeyName(c), out dictionary);
                    return dictionary;
                }, culture) as LocalizedStringsDictionary;
            }

            private IDictionary<string, LocalizedValueUpdater> GetLocalizedProperties(object visual)
            {
                IDictionary<string, LocalizedValueUpdater> localizedProperties = null;

                if (!LocalizedProperties.TryGetValue(visual, out localizedProperties))
                {
                    localizedProperties = new Dictionary<string, LocalizedValueUpdater>();
                    LocalizedProperties[visual] = localizedProperties;
                }

                return localizedProperties;
            }

            private sealed class LocalizedValueUpdater
            {
                internal LocalizedValueUpdater(object property, object restoreValue, object visual)
                {
                    Property = property;
                    Fallback = restoreValue;
                }

                private object Property { get; set; }

                private PropertyInfo PropertyInfo
                {
                    get
                    {
                        return Property as PropertyInfo;
                    }
                }

                private DependencyProperty DependencyProperty
                {
                    get
                    {
                        return Property as DependencyProperty;
                    }
                }

                internal object Fallback { get; private set; }

                internal void UpdateValue(object visual, object value)
                {
                    var propertyInfo = PropertyInfo;
                    // A writable CLR property takes precedence. A read-only one falls through to
                    // the dependency-property path, and a property of neither kind is never set.
                    if (propertyInfo != null && propertyInfo.CanWrite)
                    {
                        propertyInfo.SetValue(visual, value);
                    }
                    else
                    {
                        var dependencyObject = visual as DependencyObject;
                        if (dependencyObject != null && DependencyProperty != null)
                        {
                            // SetCurrentValue changes the effective value without replacing an
                            // existing binding or other value source.
                            dependencyObject.SetCurrentValue(DependencyProperty, value);
                        }
                    }
                }
            }
        }
    }
}
