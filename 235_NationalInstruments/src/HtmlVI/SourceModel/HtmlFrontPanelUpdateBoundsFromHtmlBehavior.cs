using System;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Implementation of IUpdateBoundsFromHtmlBehavior for use with HTML Front Panels
    /// </summary>
    public class HtmlFrontPanelUpdateBoundsFromHtmlBehavior : VI.SourceModel.IUpdateBoundsFromHtmlBehavior
    {
        /// <summary>
        /// Lazy builds the single instance on first access to Instance. The default Lazy mode makes
        /// that creation thread-safe.
        /// </summary>
        private static readonly Lazy<HtmlFrontPanelUpdateBoundsFromHtmlBehavior> _boundsUpdateBehavior =
                     new Lazy<HtmlFrontPanelUpdateBoundsFromHtmlBehavior>(() => new HtmlFrontPanelUpdateBoundsFromHtmlBehavior());

        /// <summary>
        /// Retrieve the singleton instance of the HtmlFrontPanelUpdateBoundsFromHtmlBehavior
        /// </summary>
        public static HtmlFrontPanelUpdateBoundsFromHtmlBehavior Instance
        {
            get { return _boundsUpdateBehavior.Value; }
        }


        /// <summary>
        /// Checks if the width and height reported by the browser should be applied to the view element
        /// </summary>
        public bool ShouldApplySizeUpdatesToModel(IViewElement viewElement)
        {
            // Only the front panel itself takes the width and height reported by the browser.
            return viewElement is HtmlFrontPanel;
        }

        /// <summary>
        /// Check if the x and y position reported by the browser should be applied to the view element
        /// </summary>
        public bool ShouldApplyPositionUpdatesToModel(IViewElement viewElement)
        {
            var visualModel = viewElement as VisualModel;
            // Browser positions apply only to visual models owned by a flexible layout component.
            // Null and non-VisualModel elements give false.
            return visualModel != null && visualModel.Owner is HtmlFlexibleLayoutComponentModel;
        }
    }
}
