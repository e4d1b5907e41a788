using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows.Markup;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// This sealed class provides helper methods for loading and applying skins.
    /// </summary>
    public sealed class SkinHelpers
    {
        /// <summary>
        /// Name of the skin given as the default choice.
        /// </summary>
        public const string DefaultSkin = "Metallic";

        /// <summary>
        /// Cache shared by the whole process and keyed by skin name. A failed lookup is stored as
        /// null too, so a skin provider that appears later is never found under that name. The
        /// dictionary has no locking.
        /// </summary>
        private static Dictionary<string, ISkinProvider> _providers = new Dictionary<string, ISkinProvider>();

        private SkinHelpers()
        {

        }

        private static ISkinProvider LoadProvider(ICompositionHost host, string controlSkin)
        {
            // Export metadata is checked without creating the providers; only the matching
            // provider is created, by reading Value.
            var exports = host.CompositionContainer.GetExports<ISkinProvider, ISkinProviderInfo>();
            var provider = exports.FirstOrDefault(lazy=>{
                return lazy.Metadata.SkinName == controlSkin;
            });
            // Null when no export has this SkinName. The first match wins if several share a name.
            return provider != null ? provider.Value : null;
        }
        

        // Asks MEF for the list of skin providers, and finds the one that has a SkinName
        // equal to the value of the controlSkin parameter.
        private static ISkinProvider GetSkinProvider(ICompositionHost host, string controlSkin)
        {
            // A null or empty name never reaches MEF or the cache, because it cannot be a
            // dictionary key.
            if (string.IsNullOrEmpty(controlSkin))
            {
                return null;
            }

            //Cache locally to skip MEF if possible.
            if (!_providers.ContainsKey(controlSkin))
            {
                _providers.Add(controlSkin, LoadProvider(host, controlSkin));
            }
            return _providers[controlSkin];            
        }

        public static void ApplyControlSkin(ISkinUpdater skinUpdater, string controlSkin, XamlElementFactory factory)
        {
            UpdateSkin(skinUpdater, controlSkin, factory);
        }

        /// <summary>
        /// The factory parameter is passed in but not used; the updater does the work from the skin
        /// name alone.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="factory", Justification="TODO")]
        private static void UpdateSkin(ISkinUpdater skinUpdater, string controlSkin, XamlElementFactory factory)
        {
            skinUpdater.UpdateSkins(controlSkin);    
        }

        /// <summary>
        /// Gets the skin uri.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="controlSkin">The control skin.</param>
        /// <param name="forSilverlight">if set to <c>true</c> [for silverlight].</param>
        /// <param name="t">The type.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="t", Justification="TODO")]
        public static Uri GetSkinUri(ICompositionHost host, string controlSkin, bool forSilverlight, Type t)
        {
            var provider = GetSkinProvider(host, controlSkin);
            if (provider != null)
            {
                var skinPath = provider.SkinPathFromType(t, forSilverlight);
                if (!string.IsNullOrEmpty(skinPath))
                {
                    // Provider paths are treated as relative URIs, so an absolute path string here
                    // would make the Uri constructor throw.
                    return new Uri(skinPath, UriKind.Relative);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the skin string.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="controlSkin">The control skin.</param>
        /// <param name="forSilverlight">if set to <c>true</c> [for silverlight].</param>
        /// <param name="t">The type.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="t", Justification="TODO")]
        public static string GetSkinString(ICompositionHost host, string controlSkin, bool forSilverlight, Type t)
        {
            var provider = GetSkinProvider(host, controlSkin);
            // Unlike GetSkinUri, an empty path string is returned as it is, not turned into null.
            return provider != null ? provider.SkinPathFromType(t, forSilverlight) : null;
        }

        /// <summary>
        /// Registers the reflected type of the element and of all its descendants, depth first, so
        /// every skin they need is declared before UpdateSkins runs.
        /// </summary>
        private static void SetupSkinForModelElement(ISkinUpdater skinUpdater, XamlElement element)
        {
            if(skinUpdater == null)
            {
                return; // Can't do anyhing here.
            }
            skinUpdater.AddRequiredSkin(element.ReflectedType);
            if(element.Children.Count > 0)
            {
                foreach(var child in element.Children.Cast<XamlElement>())
                {
                    SetupSkinForModelElement(skinUpdater, child);
                }
            }
        }

        /// <summary>
        /// Called when a control is loaded into the system, so that all the skinning stuff will get done.
        /// </summary>
        public static void SetupSkins(ISkinUpdater skinUpdater, XamlElement element)
        {
            if(element == null)
            {
                return;
            }
            SetupSkinForModelElement(skinUpdater, element);
            // The skin name is read from the enclosing front panel. With no front panel, or an
            // empty name, types are registered but no skin is applied.
            var skin = GetControlSkin(element);
            if(skinUpdater != null && !string.IsNullOrEmpty(skin))
            {
                skinUpdater.UpdateSkins(skin);
            }
        }

        private static string GetControlSkin(XamlElement element)
        {
            string controlSkin = string.Empty;
            var fp = element;
            if(element as FrontPanel == null)
            {
                // Walk up the tree to find the front panel.
                fp = element;
                // Climbs parents while they are XamlElements. A non-XamlElement parent ends the
                // search with no front panel found.
                while(fp != null && fp as FrontPanel == null)
                {
                    if(fp.Parent as XamlElement == null)
                    {
                        fp = null;
                        break;
                    }
                    fp = (XamlElement)fp.Parent;
                }
            }
            // At this point, fp is either null or it's a front panel.
            if(fp != null)
            {
                // Get the control skin
                controlSkin = (string)fp.GetValueProperty(new PropertyIdentifier("ControlSkin"));
            }
            return controlSkin;
        }
    }
}
