using System;

using System.Collections.Generic;

using System.Linq;

using System.Windows;




using NationalInstruments;
using NationalInstruments.Composition;



using NationalInstruments.Controls;
using NationalInstruments.Controls.SkinProviders;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Static helpers to assist with the skinning system.
    /// </summary>
    public sealed class SkinHelpers
    {
        private SkinHelpers()
        {
        }

        private static ISkinProvider LoadProvider(ICompositionHost host, string controlSkin)
        {
            // Takes the first exported provider whose metadata skin name matches exactly; with
            // several exports under one name, only the first found is used.
            var skinProvider =
                host.GetExports<ISkinProvider, ISkinProviderInfo>()
                .FirstOrDefault(lazy => lazy.Metadata.SkinName == controlSkin);
            // Returns null when no export matches, and the caller caches that null too.
            return skinProvider?.Value;
        }

        private static ISkinProvider GetSkinProvider(ICompositionHost host, string controlSkin)
        {
            // An empty skin name or a disposed host yields no provider, and nothing is cached for
            // that call.
            if (string.IsNullOrEmpty(controlSkin) || host.IsDisposed)
            {
                return null;
            }

            ISkinProvider provider = null;
            // The lock covers both the lookup and the insert, so concurrent callers for one skin
            // name load the provider once.
            lock (_providers)
            {
                // A null from a failed lookup is cached as well, so a skin that was missing once
                // is never looked up again for the life of the process.
                if (!_providers.TryGetValue(controlSkin, out provider))
                {
                    // The cache is keyed only by skin name, not by host, so the first host to ask
                    // decides the provider for every later host.
                    provider = LoadProvider(host, controlSkin);
                    _providers.Add(controlSkin, provider);
                }
            }

            return provider;
        }

        /// <summary>
        /// Gets Uri to Skinning Resource Dictionary for the given Display Type
        /// </summary>
        public static Uri GetSkinUri(ICompositionHost host, string controlSkin, bool forSilverlight, Type t)
        {
            var skinProvider = SkinHelpers.GetSkinProvider(host, controlSkin);
            if (skinProvider != null)
            {
                // An empty or null path from the provider is treated the same as having no
                // provider.
                var path = skinProvider.SkinPathFromType(t, forSilverlight);
                if (!string.IsNullOrEmpty(path))
                {
                    return new Uri(path, UriKind.Relative);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets a string to Skinning Resource Dictionary for the given Display Type
        /// </summary>
        public static string GetSkinString(ICompositionHost host, string controlSkin, bool forSilverlight, Type t)
        {
            return SkinHelpers.GetSkinProvider(host, controlSkin)?.SkinPathFromType(t, forSilverlight);
        }

        private static void AddRequiredSkinsForModelElement(ISkinUpdater skinUpdater, IXamlGeneratorProvider element)
        {
            // Null updater, element or generation helper stops the walk at this level and below.
            if (skinUpdater != null && element != null && element.XamlGenerationHelper != null)
            {
                if (element.XamlGenerationHelper.HasSkins)
                {
                    skinUpdater.AddRequiredSkin(element.XamlGenerationHelper.ControlType);
                }

                // Recurses into child components that can generate XAML, so nested controls add
                // their skins too.
                foreach (var controlModel in (element as NationalInstruments.SourceModel.Element).Components.OfType<IXamlGeneratorProvider>())
                {
                    AddRequiredSkinsForModelElement(skinUpdater, controlModel);
                }
            }
        }

        /// <summary>
        /// Adds required skins referenced by the given element.
        /// </summary>
        public static void AddRequiredSkins(NationalInstruments.Design.ViewElementViewModel uiViewModel)
        {
            // Uses the nearest skin updater found among the view model and its ancestors.
            var skinUpdater = uiViewModel.GetSelfAndAncestors().OfType<ISkinUpdater>().FirstOrDefault();
            if (skinUpdater != null && skinUpdater.SupportsSkinning)
            {
                SetupSkins(skinUpdater, uiViewModel as NationalInstruments.Design.IUIViewModel, false);
            }
        }

        /// <summary>
        /// Called to process Control Models that are about to be added the the parent, or for all elements if clearSkinsForUpdate is true
        /// </summary>
        public static IEnumerable<string> SetupSkins(ISkinUpdater skinUpdater, NationalInstruments.Design.IUIViewModel element, bool clearSkinsForUpdate)
        {
            IEnumerable<string> skinMissingStrings = null;
            if (element != null)
            {
                if (clearSkinsForUpdate)
                {
                    // Clearing comes before the element walk so the required set is rebuilt from
                    // scratch.
                    skinUpdater.ClearRequiredSkins();
                }
                var xamlGeneratorProvider = element.Model as IXamlGeneratorProvider;

                AddRequiredSkinsForModelElement(skinUpdater, xamlGeneratorProvider);
                // The default skin name is used here rather than any per-element choice.
                var selectedSkin = DefaultSkinName;

                if (!string.IsNullOrEmpty(selectedSkin))
                {
                    if (clearSkinsForUpdate)
                    {
                        skinMissingStrings = skinUpdater.UpdateSkinsForSkinChange(selectedSkin);
                    }
                    else
                    {
                        skinMissingStrings = Enumerable.Empty<string>();
                        foreach (var elementType in element.SkinTypes)
                        {
                            // Concat is lazy, so the updater calls for each skin type run only
                            // when the result is enumerated.
                            skinMissingStrings = skinMissingStrings.Concat(skinUpdater.UpdateSkinsForNewElement(selectedSkin, elementType));
                        }
                    }
                }
            }

            // Callers always get an empty sequence rather than null, including when the element is
            // null.
            if (skinMissingStrings == null)
            {
                skinMissingStrings = Enumerable.Empty<string>();
            }

            return skinMissingStrings;
        }

        /// <summary>
        /// Adds the given skin URI to the given resource dictionary, if it can.
        /// </summary>
        public static void AddSkinToResourcesUnsafe(ICompositionHost host, ResourceDictionary resources, Uri skin)
        {
            // Skips a skin whose URI text already matches a merged dictionary, ordinal, so adding
            // the same skin twice leaves one copy; a merged dictionary with no Source never
            // matches.
            if (skin != null && !(resources.MergedDictionaries.Any(r => string.CompareOrdinal(r.Source?.ToString(), skin.ToString()) == 0)))
            {
                var resourceSkinDictionary = new ResourceDictionary();
                resourceSkinDictionary.Source = skin;
                resources.MergedDictionaries.Add(resourceSkinDictionary);
            }
        }

        /// <summary>
        /// Adds the appropriate skin to the given resource dictionary, if it can.
        /// </summary>
        public static void AddSkinToResources(ICompositionHost host, ResourceDictionary resources, string controlSkin, bool forSilverlight, Type controlType)
        {
            // Caught exceptions are swallowed, so a bad skin leaves the resources unchanged.
            try
            {
                var skinUri = SkinHelpers.GetSkinUri(host, controlSkin, forSilverlight, controlType);
                AddSkinToResourcesUnsafe(host, resources, skinUri);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
            }
        }

        /// <summary>
        /// The Name of the Default Skin. All skinnable controls must register
        /// </summary>
        public static readonly string DefaultSkinName = "IDE";
        
        /// <summary>
        /// The System name of the Default Skin.
        /// </summary>
        public static readonly string DefaultSkin = "System";

        /// <summary>
        /// A process-wide cache shared by all hosts; access is guarded by locking on this
        /// dictionary.
        /// </summary>
        private static readonly Dictionary<string, ISkinProvider> _providers = new Dictionary<string, ISkinProvider>();
    }
}
