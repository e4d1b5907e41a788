using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Tag to track front panels that should be resized to fit when starting another panel.
    /// </summary>
    public class FrontPanelAutoSizeTag : BasicTag
    {
        /// <summary>
        /// Constructs a new instance of FrontPanelAutoSizeTag.
        /// </summary>
        public FrontPanelAutoSizeTag() : base("FrontPanelAutoSize")
        {
            // A set means adding the same panel twice keeps one entry, so each panel is resized
            // once.
            PanelsNeedingResize = new HashSet<GuidelinePanelModel>();
        }

        /// <summary>
        /// List of panels that should be resized to fit.
        /// </summary>
        public HashSet<GuidelinePanelModel> PanelsNeedingResize { get; private set; }
    }
}
