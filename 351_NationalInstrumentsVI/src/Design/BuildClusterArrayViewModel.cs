/*
 * Supplies the foreground and background images for the BuildClusterArray growable node. Both
 * getters check the vertical-grow-collapsible feature toggle each time they are read, so the
 * images switch together when the toggle changes.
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
    /// Represents the BuildClusterArray node view model.
    /// </summary>
    public class BuildClusterArrayViewModel : GrowableNodeGlyphsViewModel<BuildClusterArray>
    {
        /// <summary>
        /// Initializes a new instance of the BuildClusterArrayViewModel class.
        /// </summary>
        /// <param name="element">The Build Cluster Array node.</param>
        public BuildClusterArrayViewModel(BuildClusterArray element)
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
                // With the toggle on, the plain BuildClusterArray icon is used; otherwise the
                // fixed 40x30 icon is returned.
                if (VIFeatureToggles.IsVerticalGrowNodeCollapsibleToSingleInputEnabled)
                {
                    return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildClusterArray");
                }
                return new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/BuildClusterArray40x30");
            }
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override ResourceUri BackgroundUri
        {
            get
            {
                // With the toggle on, the 40x10 stock primitive rectangle replaces the inherited
                // background; otherwise the base class background is kept unchanged.
                if (VIFeatureToggles.IsVerticalGrowNodeCollapsibleToSingleInputEnabled)
                    return new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_PrimitiveRectangle_40x10");
                return base.BackgroundUri;
            }
        }
    }
}
