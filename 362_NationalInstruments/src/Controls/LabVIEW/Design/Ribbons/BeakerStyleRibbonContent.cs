/*
 * Describes the style settings offered for a Beaker element as two static lists, one of brush
 * properties and one of typed value properties. The two lists are combined once into a single
 * XamlElementStyleInfo, which the StyleInfo getter hands to every caller. Each entry pairs a model
 * property name with the label shown in the ribbon.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Graphs.Designer.VIModel;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides the style dialog content for beaker controls.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Beaker))]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Dispose() should not be overridden to use our base class's Dispose(bool) instead.")]
    public class BeakerStyleRibbonContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// The Background property is labelled "Liquid" here rather than "Background", and
        /// BubbleBrush gets its own brush entry.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new[]
                                                                     {
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Liquid"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BubbleBrush"), "Bubble")
        };
        /// <summary>
        /// Each entry records the CLR type of its property; all three are double, and no border
        /// thickness is offered for beakers.
        /// </summary>
        private static PropertyInfoAndModelValueEntry[] _valueProperties = new[]
                                                                                {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),                            
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };
        /// <summary>
        /// Must stay below both arrays: static initializers run top to bottom, so moving this line
        /// up would pass null arrays to the constructor.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, false, _valueProperties);

        /// <summary>
        /// Gets the style info.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
    }
}
