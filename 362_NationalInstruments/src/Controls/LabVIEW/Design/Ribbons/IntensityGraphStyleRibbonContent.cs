using System.Collections.Generic;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// The style editing schema for the IntensityGraph.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(IntensityGraph))]
    public class IntensityGraphStyleRibbonContent : IProvideStyleRibbonContent
    {

        /// <summary>
        /// Gets the element style information.
        /// </summary>
        /// <returns>The XamlElementStyleInfo for this element.</returns>
        public XamlElementStyleInfo StyleInfo
        {
            get
            {
                // One static style info serves every IntensityGraph. It is built once, and only
                // after both entry arrays, because static initializers run in text order. Moving
                // _styleInfo above the arrays would hand it null arrays.
                return _styleInfo;
            }
        }
        /// <summary>
        /// List of color properties to be included.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new[]
        {        
                        new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("PlotAreaBackground"), "Plot Area"),
new StyleInfoBrushEntry(new PropertyIdentifier("PlotAreaBorderBrush"), "Plot Area Border"),
        };

        /// <summary>
        /// List of value properties to be included.
        /// </summary>
private static StyleInfoValueEntry[] _valueProperties = new[]
{
    new StyleInfoValueEntry(new PropertyIdentifier("Width"),"Width",typeof(double)),
new StyleInfoValueEntry(new PropertyIdentifier("Height"),"Height",typeof(double)),
new StyleInfoValueEntry(new PropertyIdentifier("Opacity"),"Opacity",typeof(double)),
};

        /// <summary>
        /// The style info for this element.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);
    }

}
