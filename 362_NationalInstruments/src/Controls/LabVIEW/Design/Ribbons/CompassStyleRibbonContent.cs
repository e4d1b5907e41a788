/*
 * Describes the Compass style ribbon group: font, background and border color entries plus width,
 * height and opacity values. Both arrays feed one static XamlElementStyleInfo, which is built once
 * and shared by all instances.
 */
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Compass))]
    public sealed class CompassStyleRibbonContent : IProvideStyleRibbonContent
    {
        private static StyleInfoBrushEntry[] _colorProperties = 
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
        };
        /// <summary>
        /// These value entries are PropertyInfoAndModelValueEntry rather than StyleInfoValueEntry,
        /// which the checkbox and button content use. All three carry typeof(double).
        /// </summary>
        private static PropertyInfoAndModelValueEntry[] _valueProperties = 
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
        };
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        #region IProvideStyleRibbonContent implementation
        /// <summary>
        /// Information about the font, background, border colors and width, height, opacity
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
