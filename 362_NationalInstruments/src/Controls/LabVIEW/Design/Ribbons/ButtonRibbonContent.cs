using System.Windows;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Exported for NIButton models, but CanAcceptAdornedType also admits RoundButton and
    /// ArrowButton.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(NIButton))]
    public class ButtonRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        /// <summary>
        /// Each brush property is paired with the label shown for it on the ribbon.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border")
        };
        /// <summary>
        /// Unlike the check box provider, buttons also get BorderThickness, which is typed as
        /// Thickness rather than double.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
        };

        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        #region IProvideStyleRibbonContent implementation
        /// <summary>
        /// Information about the font, background, border colors and width, height, border thickness
        /// values that appear on the group in the ribbon.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        /// <summary>
        /// Determines if this object can provide style info for the selected object
        /// </summary>
        /// <param name="element"></param>
        /// <returns>enumeration providing the level of support</returns>
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // Compares exact runtime types, so a class derived from one of these three is
            // rejected. A null element throws NullReferenceException.
            return element.GetType() == typeof(NIButton) || element.GetType() == typeof(RoundButton) || element.GetType() == typeof(ArrowButton)
                ? AdornedTypeAcceptability.Supports : AdornedTypeAcceptability.DoesNotSupport;
        }
        #endregion
    }
}
