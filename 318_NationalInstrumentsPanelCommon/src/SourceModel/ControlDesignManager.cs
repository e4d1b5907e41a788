/*
 * Gathers every exported control design collection provider and answers design name queries across
 * them, using each provider's metadata to decide whether to ask it.
 */
using NationalInstruments.Composition;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    [Export(typeof(ControlDesignManager))]
    public class ControlDesignManager
    {

        public static ControlDesignManager GetManager(ICompositionHost host)
        {
            return host.GetSharedExportedValue<ControlDesignManager>();
        }
        #pragma warning disable 0169,0649,0414
        /// <summary>
        /// Lazy imports keep providers uncreated until their Value is first read.
        /// </summary>
        [ImportMany()]
        public IEnumerable<Lazy<IControlDesignCollectionProvider, IControlDesignInfo>> ControlDesigns { get; set; }
        #pragma warning restore 0169,0649,0414

        /// <summary>
        /// Reads each provider's Value, so this call creates every provider that has not been
        /// created yet.
        /// </summary>
        public IEnumerable<string> GetAllControlDesignNames()
        {
            var nameList = new List<string>();
            foreach (var component in ControlDesigns)
            {
                var controlDesignProviderInfo = component.Value;
                var names = controlDesignProviderInfo.ControlDesignNames;
                nameList.AddRange(names);
            }
            // Distinct keeps the first occurrence of each name: providers returning A, B and B, C
            // give A, B, C.
            return nameList.Distinct();
        }

        /// <summary>
        /// Providers are tried in import order and the first match ends the search; null means no
        /// provider matched.
        /// </summary>
        public IControlDesignProvider GetControlDesign(string controlDesignName)
        {
            foreach (var provider in ControlDesigns)
            {
                // A provider that declares no names is asked directly, and the search moves on if
                // it returns null.
                if (provider.Metadata.ProvidedControlDesigns == null || !provider.Metadata.ProvidedControlDesigns.Any())
                {
                    var testDesign = provider.Value.GetControlDesign(controlDesignName);
                    if (testDesign != null)
                        return testDesign;
                }
                // A provider that declares the name returns its answer even when null, so later
                // providers are not consulted.
                if (provider.Metadata.ProvidedControlDesigns != null && provider.Metadata.ProvidedControlDesigns.Contains(controlDesignName))
                {
                    return provider.Value.GetControlDesign(controlDesignName);
                }
            }
            return null;
        }
    }
}
