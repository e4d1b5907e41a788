/*
 * Lists the style settings the ribbon offers for LVMediaViewer elements. Three brush entries and
 * four value entries are combined once into a shared XamlElementStyleInfo, which StyleInfo returns
 * for every instance.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents style ribbon content for LVMediaViewer.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(LVMediaViewer))]
    public class LVMediaViewerStyleRibbonContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// Unlike the image style list, this list exposes Foreground, labelled Font.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border")
        };

        /// <summary>
        /// Value entries pair a property name and label with the type used for editing:
        /// BorderThickness is a Thickness and the rest are doubles.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))    
        };

        /// <summary>
        /// This field must stay after both arrays, since static initializers run top to bottom; the
        /// middle flag is passed as true.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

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
