/*
 * Supplies the foreground and background images for the BuildIndexAndBundleClusterArray growable
 * node. Both getters read the vertical-grow-collapsible feature toggle every time, so the icon and
 * its backing shape always follow the same toggle state.
 */
#region Using directives
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Windows;

#endregion

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the Build Index And Bundle Cluster Array node view model.
    /// </summary>
    public class BuildIndexAndBundleClusterArrayViewModel : GrowableNodeGlyphsViewModel<BuildIndexAndBundleClusterArray>
    {
        /// <summary>
        /// Initializes a new instance of the BuildIndexAndBundleClusterArrayViewModel class.
        /// </summary>
        /// <param name="element">The BuildIndexAndBundleClusterArray node.</param>
        public BuildIndexAndBundleClusterArrayViewModel(BuildIndexAndBundleClusterArray element)
            : base(element)
        {
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // When the toggle is on, the unsized icon resource is used; when it is off, the
                // 40x20 variant is returned instead.
                if (VIFeatureToggles.IsVerticalGrowNodeCollapsibleToSingleInputEnabled)
                {
                    return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildIndexAndBundleClusterArray");
                }
                return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildIndexAndBundleClusterArray40x20");
            }
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override ResourceUri BackgroundUri
        {
            get
            {
                // Only with the toggle on is the 40x10 stock primitive rectangle used; with it
                // off, the background inherited from GrowableNodeGlyphsViewModel is returned.
                if (VIFeatureToggles.IsVerticalGrowNodeCollapsibleToSingleInputEnabled)
                    return new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_PrimitiveRectangle_40x10");
                return base.BackgroundUri;
            }
        }
    }
}
