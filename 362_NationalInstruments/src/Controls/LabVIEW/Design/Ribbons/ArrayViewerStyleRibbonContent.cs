/*
 * Describes which ArrayViewer properties the style ribbon can edit: three brush properties,
 * Foreground, Background and BorderBrush, and two value properties, BorderThickness as Thickness
 * and Opacity as double. All five are combined into one static XamlElementStyleInfo that StyleInfo
 * returns for every instance.
 */
using System.Windows;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Style applier for ArrayViewer
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(ArrayViewerProxy), typeof(ArrayViewer))]
    public class ArrayViewerStyleRibbonContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// Each brush entry pairs a property with the ArrayViewerStyleGroup header it is shown
        /// under; BorderBrush and BorderThickness share BorderHeader.
        /// </summary>
        static readonly StyleInfoBrushEntry[] _colorProperties = new[]  {  new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), ArrayViewerStyleGroup.FontHeader),
                                                                           new StyleInfoBrushEntry(new PropertyIdentifier("Background"), ArrayViewerStyleGroup.BackgroundHeader),
                                                                           new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), ArrayViewerStyleGroup.BorderHeader)};

        /// <summary>
        /// The array is typed StyleInfoValueEntry yet holds a PropertyInfoAndModelValueEntry for
        /// Opacity, which compiles only because that type derives from StyleInfoValueEntry.
        /// </summary>
        static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]  { new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), ArrayViewerStyleGroup.BorderHeader, typeof(Thickness)),
                                                                                            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), ArrayViewerStyleGroup.OpacityHeader, typeof(double))};

        /// <summary>
        /// Static initializers run in textual order, so both arrays are already filled when this
        /// one is built.
        /// </summary>
        private static readonly XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        /// <summary>
        /// <see cref="IProvideStyleRibbonContent.StyleInfo"/>
        /// </summary>
        public XamlElementStyleInfo StyleInfo { get { return _styleInfo; } }
    }
}
