/*
 * Describes the style ribbon for RingComboControl. It lists Foreground, labelled Font, and
 * Background as brushes, and Width, Height and Opacity as double-valued properties. Both arrays
 * are wrapped once in a static XamlElementStyleInfo, which StyleInfo hands out unchanged to every
 * instance.
 */
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContentAttribute(typeof(XamlElement), typeof(RingComboControl))]
    public class RingComboControlStyleRibbonContent : IProvideStyleRibbonContent
    {
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        /// <summary>
        /// Each entry pairs a model property with its label; only Foreground is shown under a
        /// different name, Font.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
        };

        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width",typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };

        /// <summary>
        /// Static initializers run in text order, so this line has to remain after both arrays it
        /// reads.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);
    }
}
