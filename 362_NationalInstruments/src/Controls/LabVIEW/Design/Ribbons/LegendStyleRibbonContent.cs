using System.Collections.Generic;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// The style editing schema for the Legend.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Legend))]
public class LegendStyleRibbonContent : IProvideStyleRibbonContent
{ 
    /// <summary>
        /// Gets the element style information.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
    {
        get
        {
            // Every Legend shares this static style info. It offers only font, background and
            // border colors, with an empty value list so no Width, Height or Opacity entries
            // appear. It must stay declared after _colorProperties.
            return _styleInfo;
        }
    }
        /// <summary>
        /// List of color properties.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {        
                        new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border")
        };

        /// <summary>
        /// Style information for the element.
        /// </summary>
    static private XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, new List<StyleInfoValueEntry>());
}

}
