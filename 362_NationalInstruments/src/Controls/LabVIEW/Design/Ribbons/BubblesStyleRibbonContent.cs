/*
 * Describes the style settings for a Bubbles element as a static brush list and a static typed
 * value list, merged once into one XamlElementStyleInfo that StyleInfo returns to every caller.
 * Each entry pairs a model property name with its ribbon label. Compared with the Beaker style
 * content, this list keeps the "Background" label and adds border settings.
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
    /// Provides the style dialog content for bubbles controls.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Bubbles))]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Dispose() should not be overridden to use our base class's Dispose(bool) instead.")]
    public class BubblesStyleRibbonContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// Three brushes. BorderBrush and BubbleBrush are labelled "Border" and "Bubble".
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new[]
                                                                     {
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BubbleBrush"), "Bubble"),            
        };
        /// <summary>
        /// Four typed values. BorderThickness uses Thickness, and Width, Height and Opacity use
        /// double. "Border" also labels BorderBrush in the brush list.
        /// </summary>
        private static PropertyInfoAndModelValueEntry[] _valueProperties = new[]
                                                                                {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),                            
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),            
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };
        /// <summary>
        /// Must stay below both arrays, since static initializers run top to bottom. The second
        /// argument is false, as in the Beaker style content.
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
