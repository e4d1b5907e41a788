using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using NationalInstruments.Internal.Design;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class MeterStyleEditor : NumericPointerStyleEditor
    {
        #region Visual Representation

        /// <summary>
        /// Gets the type converter to convert numeric pointer styles to and from string representations.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(MeterStyle));
            }
        }

        /// <summary>
        /// Draws a preview of a specified numeric pointer style.
        /// </summary>
        /// <param name="style">The <see cref="NumericPointerStyle"/> to draw.</param>
        /// <param name="args">Arguments to specify where and the preview should be drawn.</param>
        protected override void DrawStylePreview(NumericPointerStyle style, UI.ComponentDrawArgs args)
        {
            // This draws the actual control with each candidate style, so the preview reflects its
            // current colors and scale.
            IMeter indicator = DesignUtility.GetInstanceOfType(Instance, typeof(IMeter)) as IMeter;
            MeterStyle resultType = style as MeterStyle;

            if (indicator != null && resultType != null)
            {
                MeterStyle previousType = indicator.MeterStyle;

                try
                {
                    // The style is changed only to render the preview. The finally block restores
                    // it even if Draw throws, so the user's setting is never left altered.
                    indicator.MeterStyle = resultType;
                    indicator.Draw(args);
                }
                finally
                {
                    indicator.MeterStyle = previousType;
                }
            }
        }
        #endregion
    }
}
