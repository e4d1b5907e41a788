namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.LabVIEW.Editor.Interfaces;

    /// <summary>
    /// This class represents Numeric Radial Style RibbonContent aka Styles Group.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(System.Windows.Controls.Control))]
    public class NumericRadialStyleRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        /// <summary>
        /// Testing to make sure that the changes we make will be applied
        /// Can the element accept the adorned type.
        /// </summary>
        /// <param name="element">The element we are testing.</param>
        /// <returns>Returns AdornedTypeAcceptability Enum </returns>
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // Only controls whose class chain includes RadialNumericPointer get this styles group,
            // whatever the broader export types allow.
            if (!NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(), typeof(RadialNumericPointer<,>)))
            {
                return AdornedTypeAcceptability.NotAcceptable;
            }

            return AdornedTypeAcceptability.Acceptable;
        }

        // This provides all the color properties related to radial numeric direct attention to.
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"), 
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("PointerBrush"), "Pointer"),
        };

        // This provides all the value properties related to radial numeric direct attention to.
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
        };

        // This provides all the styles that we are making available based on the corresponding color and value properties array above.
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        /// <summary>
        /// Gets the style info for the control.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
    }
}
