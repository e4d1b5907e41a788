using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NIRestricted=NationalInstruments.Restricted;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Merge Errors node view model.
    /// </summary>
    public class MergeErrorsViewModel : GrowableNodeGlyphsViewModel<MergeErrors>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeErrorsViewModel"/> class.
        /// </summary>
        /// <param name="element">The <see cref="MergeErrors"/> model element.</param>
        public MergeErrorsViewModel(MergeErrors element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the foreground resource URI.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The toggle is read on every get, so flipping it changes the glyph the next time
                // the node renders. The foreground and background must follow the same toggle so
                // that the icon and its backing shape stay matched.
                if (NIRestricted.FeatureToggles.VIFeatureToggles.IsVerticalGrowNodeCollapsibleToSingleInputEnabled)
                {
                    return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/MergeErrors");
                }
                else
                {
                    // With the toggle off, the 30x20 glyph is drawn over whatever background the
                    // base class supplies.
                    return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/MergeErrors30x20");
                }
            }
        }

        /// <summary>
        /// Gets the background resource URI.
        /// </summary>
        protected override ResourceUri BackgroundUri
        {
            get
            {
                if (NIRestricted.FeatureToggles.VIFeatureToggles.IsVerticalGrowNodeCollapsibleToSingleInputEnabled)
                {
                    // With the toggle on, a 40x10 stock rectangle comes from the platform
                    // resources in place of the base background.
                    return new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_PrimitiveRectangle_40x10");
                }
                return base.BackgroundUri;
            }
        }
    }
}
