using System.ComponentModel;
using System.Drawing.Design;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// GaugeStyleEditor is used to edit the Kind property.
    /// </summary>
    /// <include file='Help\UIDocumentation.xml' path='UIDocumentation/GaugeEditors/Class[@name="GaugeStyleEditor"]/docs/*'/>
    internal class GaugeStyleEditor : NumericPointerStyleEditor
    {
        #region Protected Instance Properties

        /// <summary>
        /// Gets the <see cref="TypeConverter"/> for the <see cref="GaugeStyle"/>.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(GaugeStyle));
            }
        }

        #endregion

        #region Private Instance Methods

        /// <summary>
        /// Draws the specified <see cref="NumericPointerStyle"/>.
        /// </summary>
        /// <param name="style">The <see cref="NumericPointerStyle"/> to draw.</param>
        /// <param name="args">The <see cref="ComponentDrawArgs"/> to be passed to the style's Draw method.</param>
        protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
        {
            // The proxy is the gauge instance found behind the editor's Instance; when none is
            // found, the preview draws nothing.
            IGauge proxy = DesignUtility.GetInstanceOfType(Instance, typeof(IGauge)) as IGauge;
            GaugeStyle gaugeStyle = style as GaugeStyle;
            if (proxy != null && gaugeStyle != null)
            {
                // The current style is saved so that drawing a preview does not permanently change
                // the gauge being edited.
                GaugeStyle oldStyle = proxy.GaugeStyle;
                try
                {
                    // The gauge is drawn with the candidate style, so the preview matches what the
                    // control itself would render.
                    proxy.GaugeStyle = gaugeStyle;
                    proxy.Draw(args);
                }
                finally
                {
                    // The original style is restored even if Draw throws, which keeps the designed
                    // control unchanged.
                    proxy.GaugeStyle = oldStyle;
                }
            }
        }

        #endregion
    }
}
