/*
 * Supplies the style settings for LVLinearProgressBar elements, the type named in the export
 * attribute. Four brush entries and four value entries are combined once into a static
 * XamlElementStyleInfo, which StyleInfo returns to every caller.
 */
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents style ribbon content for LVProgressBar.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(NationalInstruments.Controls.LVLinearProgressBar))]
    public sealed class LVProgressStyleRibbonContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// FillBrush, labelled Fill, is the only brush here that is not offered for images or media
        /// viewers; Foreground is shown under the label Font.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("FillBrush"), "Fill")
        };


        /// <summary>
        /// BorderThickness uses the fully qualified System.Windows.Thickness because this file does
        /// not import System.Windows.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(System.Windows.Thickness)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))             
        };

        /// <summary>
        /// Built from the arrays above; static initializers run in textual order, so reordering
        /// these fields would pass null arrays.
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
