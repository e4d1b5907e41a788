/*
 * Describes the style ribbon for text boxes. Four brush entries cover font, background, border and
 * selection colours. Seven typed value entries cover size, opacity, alignment, wrapping, multiline
 * and border thickness. One static XamlElementStyleInfo combines them and is returned to every
 * caller. Acceptance uses the same TextBox-or-StringControl subtype rule as the show/hide content.
 */
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Media;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Ribbon content to configure style of a TextBox.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(TextBox))]
    public class TextBoxControlStyleRibbonContent :
        IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        private static StyleInfoBrushEntry[] _colorProperties =
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("SelectionBrush"), "Selection Brush")
        };

        /// <summary>
        /// Each entry carries its value type: double for size and opacity, the TextAlignment and
        /// TextWrapping enums, bool for AcceptsReturn and Thickness for the border. AcceptsReturn
        /// here is the same property the configure view model reads as AllowMultiLine.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties =
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("TextAlignment"), "Text Alignment", typeof(TextAlignment)),
            new StyleInfoValueEntry(new PropertyIdentifier("TextWrapping"), "Text Wrapping", typeof(TextWrapping)),
            new StyleInfoValueEntry(new PropertyIdentifier("AcceptsReturn"), "Multiline", typeof(bool)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness))
        };

        /// <summary>
        /// Must stay below both arrays, because static fields initialize in textual order and the
        /// arrays would otherwise be null.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(
                _colorProperties,
                true,
                _valueProperties);

        /// <inheritdoc />
        public XamlElementStyleInfo StyleInfo
        {
            get
            {
                // The arrays inside are shared, mutable statics, so a change through one instance
                // is seen by all.
                return _styleInfo;
            }
        }

        /// <inheritdoc />
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // A null element throws on GetType.
            if (!typeof(TextBox).IsAssignableFrom(element.GetType()) &&
                !typeof(StringControl).IsAssignableFrom(element.GetType()))
                return AdornedTypeAcceptability.No;

            return AdornedTypeAcceptability.ExactOrSubType;
        }
    }
}
