/*
 * Supplies the designer ribbon with the SquareLED properties that can be styled: five brushes,
 * with the state brushes labelled "True" and "False", plus Width, Height and Opacity as doubles.
 * The data is built once in static fields and shared through StyleInfo. CanAcceptAdornedType
 * limits the class to elements whose runtime type is exactly SquareLED.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(SquareLED))]
    public class SquareLEDRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
		private static StyleInfoBrushEntry[] _colorProperties = new[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("TrueBrush"), "True"),
            new StyleInfoBrushEntry(new PropertyIdentifier("FalseBrush"), "False")
        };

        private static PropertyInfoAndModelValueEntry[] _valueProperties = new[]
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };

        /// <summary>
        /// This initializer must stay below both arrays it reads, because static initializers run
        /// top to bottom.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // A subclass of SquareLED is rejected because the comparison uses the exact runtime
            // type. A null element throws NullReferenceException.
            if (element.GetType() != typeof(SquareLED))
            {
                return AdornedTypeAcceptability.NotThisElement;
            }
            return AdornedTypeAcceptability.True;
        }
    }
}
