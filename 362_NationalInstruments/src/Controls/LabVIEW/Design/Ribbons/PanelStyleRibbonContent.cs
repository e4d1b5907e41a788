/*
 * Gives panels a reduced style set: Background as the only colour, and Width, Height and Opacity
 * as values. The export targets Panel, and CanAcceptAdornedType then excludes Grouper. StyleInfo
 * returns the same static object to every instance.
 */
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides the types of styling that apply to Panel controls.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Panel))]
    public class PanelStyleRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // The test is exact type equality, not inheritance, so a class derived from Grouper is
            // still accepted; only a Grouper itself is refused. A null element throws here.
            if(element.GetType() == typeof(NationalInstruments.Controls.LabVIEW.Design.Grouper))
                return AdornedTypeAcceptability.Unacceptable;
            
            return AdornedTypeAcceptability.ElementAcceptable;
        }

        public XamlElementStyleInfo StyleInfo { get { return _styleInfo; } }

        #region Member Variables

        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
            {
                new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            };
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
            {
                new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
            };
        /// <summary>
        /// Passing false leaves the content colour entry out, unlike the control style providers.
        /// This field must stay after the two arrays it reads, because static initializers run in
        /// order.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(
            _colorProperties,
            false, // Include content color entry.
            _valueProperties);

        #endregion
    }
}
