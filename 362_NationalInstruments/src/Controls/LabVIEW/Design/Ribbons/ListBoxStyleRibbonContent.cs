/*
 * Describes the style settings offered for ListBox elements: three brush properties and four value
 * properties, each with a label. All instances share one static XamlElementStyleInfo built from
 * these tables.
 */
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContentAttribute(typeof(XamlElement), typeof(ListBox))]
    public class ListBoxStyleRibbonContent : IProvideStyleRibbonContent
    {
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        /// <summary>
        /// Each entry pairs a brush property with its display label; Foreground appears as "Font"
        /// and BorderBrush as "Border".
        /// </summary>
        static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
        };

        /// <summary>
        /// Each entry also gives the value type: BorderThickness uses Thickness, and the other
        /// three use double.
        /// </summary>
        static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
        };

        /// <summary>
        /// Must stay below both arrays, because static field initializers run in textual order and
        /// an earlier position would receive null arrays.
        /// </summary>
        static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);
    }
}
