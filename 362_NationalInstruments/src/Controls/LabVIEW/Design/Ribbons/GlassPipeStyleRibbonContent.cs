/*
 * Describes the style ribbon for GlassPipe elements: a "Liquid" brush for Background and numeric
 * entries for Width, Height and Opacity. The style info is built once in static fields and shared
 * by every instance; its entries match those in GlassPipeBendStyleRibbonContent.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(GlassPipe))]
    public class GlassPipeStyleRibbonContent : IProvideStyleRibbonContent
    {
        #region Data
        static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[] {
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Liquid")};
        static PropertyInfoAndModelValueEntry[] _valueProperties = new PropertyInfoAndModelValueEntry[] {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))};
        /// <summary>
        /// Static initializers run in textual order, so both arrays above must stay declared before
        /// this field.
        /// </summary>
        static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, false, _valueProperties);
        #endregion

        public XamlElementStyleInfo StyleInfo
        {
            // Every instance returns this same shared object.
            get { return _styleInfo; }
        }
    }
}
