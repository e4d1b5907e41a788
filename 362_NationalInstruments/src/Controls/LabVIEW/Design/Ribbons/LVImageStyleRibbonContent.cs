/*
 * Declares which style settings the ribbon offers for LVImage elements. Two brush entries and four
 * value entries are built once into static arrays. Those arrays are wrapped in one shared
 * XamlElementStyleInfo, which StyleInfo hands out to every caller.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents style ribbon content for LVImage.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(LVImage))]
    public class LVImageStyleRibbonContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// Each brush entry pairs a model property, identified by name, with the label shown in the
        /// ribbon.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
        };

        /// <summary>
        /// Value entries also carry the type the value is edited as. The label Border appears here
        /// for BorderThickness and also in the brush list for BorderBrush.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
        };

        /// <summary>
        /// Static initializers run in textual order, so this field must stay below both arrays or
        /// it would receive null arrays.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, false, _valueProperties);

        /// <summary>
        /// Gets the style information that indicates what properties are available 
        /// for this type of element.
        /// </summary>
        /// <value><c>StyleInfo</c> is read-only.</value>
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
    }
}
