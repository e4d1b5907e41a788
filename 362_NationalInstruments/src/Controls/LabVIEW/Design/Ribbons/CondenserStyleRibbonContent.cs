/*
 * Exposes the Condenser's Background brush under the label "Liquid", together with width, height
 * and opacity values, for the style ribbon group.
 */
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Condenser))]
    public class CondenserStyleRibbonContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// There is only one brush, so no font or border color entries are offered.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = 
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Liquid"),
        };
        private static PropertyInfoAndModelValueEntry[] _valueProperties = 
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
        };
        /// <summary>
        /// Passes false as the second argument, where the button, checkbox and compass style
        /// content pass true.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, false, _valueProperties);

        #region IProvideStyleRibbonContent implementation
        /// <summary>
        /// Information about the liquid color and width, height, opacity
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
