/*
 * Gives text blocks placed as XamlElement a small style set: one brush, Foreground under the
 * caption Font, and one value, TextAlignment, typed as the WPF TextAlignment enum. As in the
 * odometer provider, the entries and the combined XamlElementStyleInfo are static and built once,
 * so StyleInfo returns one shared object.
 */
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    #region Style Ribbon Content

    /// <summary>
    /// Exports a content provider that will control what style options are shown for text.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(TextBlock))]
    public class TextStyleRibbonContent : IProvideStyleRibbonContent
    {
        #region Members

        #region Consts/statics

        #region Brushes

        /// <summary>
        /// Only the foreground brush is offered; there are no background or border brush entries
        /// for text.
        /// </summary>
        private static readonly StyleInfoBrushEntry[] _colorProperties = new[]
            {
                new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font")

            };

        #endregion

        #region Values

        private static readonly StyleInfoValueEntry[] _valueProperties = new[]
            {
                new StyleInfoValueEntry(new PropertyIdentifier("TextAlignment"), "Text Alignment", typeof(TextAlignment)),
            };

        #endregion

        /// <summary>
        /// Declared after both arrays so that they are already initialised when passed here.
        /// </summary>
        private static readonly XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties,
            true, _valueProperties);

        #endregion

        #endregion

        #region IRibbonContentInfoProvider

        /// <inheritdoc />
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        #endregion
    }

    #endregion
}
