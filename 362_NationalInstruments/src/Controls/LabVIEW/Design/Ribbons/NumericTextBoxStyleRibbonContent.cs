/*
 * Supplies the style ribbon's property set for numeric text boxes. CanAcceptAdornedType admits
 * elements whose type builds on either NumericTextBox<> or RadixNumericTextBox<>. StyleInfo
 * returns one static XamlElementStyleInfo built from two tables: three colour entries, and value
 * entries that add text alignment and button placement to the common size, border and opacity
 * entries.
 */
using System;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides the types of styling that apply to NumericTextBox controls.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(System.Windows.Controls.Control))]
    public class NumericTextBoxStyleRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // The two nested checks act as an OR: the element is rejected only when both the
            // NumericTextBox<> test and the RadixNumericTextBox<> test fail. For example, a
            // RadixNumericTextBox<double> that fails the outer test can still pass the inner one.
            if (!NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(), new Type[] { typeof(NumericTextBox<>) }))
            {
                if (!NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(), new Type[] { typeof(NationalInstruments.Controls.LabVIEW.Design.RadixNumericTextBox<>) }))
                    return AdornedTypeAcceptability.Unacceptable;
            }

            return AdornedTypeAcceptability.ElementAcceptable;
        }

        public XamlElementStyleInfo StyleInfo { get { return _styleInfo; } }

        #region Member Variables

        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
            {
                new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
                new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
                new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border")
            };
        /// <summary>
        /// ButtonsLocation is typed as HorizontalLocation. BorderThickness shares the label
        /// "Border" with BorderBrush in the colour table, but here it is edited as a Thickness
        /// rather than a brush.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
            {
                new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
                new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("TextAlignment"), "Text Alignment", typeof(TextAlignment)),
                new StyleInfoValueEntry(new PropertyIdentifier("ButtonsLocation"), "Button Side", typeof(HorizontalLocation))
            };
        /// <summary>
        /// Declared after both arrays, because static initializers run in order; placed earlier, it
        /// would capture nulls.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(
            _colorProperties,
            true, // Include content color entry.
            _valueProperties);

        #endregion
    }
}
