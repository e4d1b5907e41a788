/*
 * Provides the style ribbon entries for Flame elements: width, height and opacity only, with no
 * color entries.
 */
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Flame))]
    public class FlameStyleRibbonContent : IProvideStyleRibbonContent
    {
        private static PropertyInfoAndModelValueEntry[] _valueProperties = 
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
        };
        /// <summary>
        /// Passes an empty brush array rather than null, and passes false as
        /// CondenserStyleRibbonContent does.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(new StyleInfoBrushEntry[0], false, _valueProperties);

        #region IProvideStyleRibbonContent implementation
        /// <summary>
        /// Information about the width, height, opacity
        /// values that appear on the group in the ribbon.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get
            {
                return _styleInfo;
            }
        }
        #endregion
    }
}
