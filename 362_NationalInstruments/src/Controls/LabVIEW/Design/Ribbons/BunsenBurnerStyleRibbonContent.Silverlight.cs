/*
 * Supplies the style ribbon with a fixed description of elements exported for the BunsenBurner
 * type: no brush entries and three double values, Width, Height and Opacity. The description is
 * built once in the static constructor, and the same instance is returned to every caller.
 */
namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using NationalInstruments.Core;
    using NationalInstruments.LabVIEW.Editor.Interfaces;
    using NationalInstruments.SourceModel.Modeling.Proxy;

    /// <summary>
    /// Exposes an element's style properties to the UI.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(BunsenBurner))]
    public class BunsenBurnerStyleRibbonContent : IProvideStyleRibbonContent
    {
        private static StyleInfoBrushEntry[] _colorProperties;
        private static PropertyInfoAndModelValueEntry[] _valueProperties;
        private static XamlElementStyleInfo _styleInfo;

        /// <summary>
        /// Initializes the static members of the BunsenBurnerStyleRibbonContent class.
        /// </summary>
        static BunsenBurnerStyleRibbonContent()
        {
            // The array is empty rather than null, so consumers find no color entries to show.
            _colorProperties = new StyleInfoBrushEntry[0];
            // Each entry gives the model property identifier, a matching name string and the value
            // type double.
            _valueProperties = new PropertyInfoAndModelValueEntry[]
                {
                    new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
                    new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
                    new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
                };

            _styleInfo = new XamlElementStyleInfo(_colorProperties, false, _valueProperties);
        }
        /// <summary>
        /// Gets the style info.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
    }
}
