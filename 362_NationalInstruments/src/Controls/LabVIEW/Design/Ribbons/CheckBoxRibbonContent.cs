/*
 * Supplies the style ribbon entries for CheckBox elements: font and background colors plus width,
 * height and opacity. It does not implement IRibbonContentInfoRestrictions, so unlike
 * ButtonRibbonContent it has no CanAcceptAdornedType filter.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(CheckBox))]
    public class CheckBoxRibbonContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// There is no BorderBrush entry, so no border color is offered for checkboxes.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background")
        };

        /// <summary>
        /// There is also no BorderThickness value, unlike the button style content.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
        };

        /// <summary>
        /// Built once by the static initializer, so the same object is returned to every caller of
        /// StyleInfo.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        #region IProvideStyleRibbonContent implementation
        /// <summary>
        /// Information about the font, background colors and width, height, opacity
        /// values that appear on the group in the ribbon.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
        #endregion
    }
}
