/*
 * Describes the style ribbon for radio buttons. It exposes Foreground, labelled Font, and
 * Background as brushes, plus Width, Height and Opacity as doubles. Both arrays feed one static
 * XamlElementStyleInfo, which StyleInfo returns for every instance; the type applies no further
 * acceptance check of its own.
 */
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContentAttribute(typeof(XamlElement), typeof(System.Windows.Controls.RadioButton))]
    public class RadioButtonRibbonContent : IProvideStyleRibbonContent
    {
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        /// <summary>
        /// Foreground is exposed under the label Font, not under its property name.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
        };

        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width",typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height",typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };

        /// <summary>
        /// Must follow both array initializers, because static fields initialize in text order and
        /// earlier placement would pass null arrays.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);
    }
}
