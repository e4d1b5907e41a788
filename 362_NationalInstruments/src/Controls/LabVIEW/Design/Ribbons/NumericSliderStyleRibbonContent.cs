/*
 * Decides which Slider-based elements the style ribbon handles and which of their properties it
 * offers. CanAcceptAdornedType filters an element by its runtime type. StyleInfo returns one
 * XamlElementStyleInfo built once from two static tables: brush properties shown as colour
 * entries, and typed value properties. Because the fields are static, every instance hands back
 * the same object.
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
    /// Provides the types of styling that apply to Slider controls.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(System.Windows.Controls.Control))]
    public class NumericSliderStyleRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // The helper is given the open definition Slider<> so that any Slider<T>, whatever T,
            // can match. A null element throws at GetType() before any test runs.
            if (!NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(), new Type[] { typeof(Slider<>) }))
                return AdornedTypeAcceptability.Unacceptable;

            return AdornedTypeAcceptability.ElementAcceptable;
        }

        public XamlElementStyleInfo StyleInfo { get { return _styleInfo; } }

        #region Member Variables

        /// <summary>
        /// Each entry pairs a property name with the label shown in the ribbon, and the label can
        /// differ from the name, for example Foreground is shown as Font.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
            {
                new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
                new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
                new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
#pragma warning disable 618
                new StyleInfoBrushEntry(new PropertyIdentifier("PointerBrush"), "Pointer"),
#pragma warning restore 618
                new StyleInfoBrushEntry(new PropertyIdentifier("Fill"), "Fill")
            };
        /// <summary>
        /// The third argument is the property's value type. Orientation and IsInverted are the
        /// entries specific to sliders; the rest match the other control tables.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
            {
                new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
                new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Orientation"), "Orientation", typeof(Orientation)),
                new StyleInfoValueEntry(new PropertyIdentifier("IsInverted"), "Invert Scale", typeof(bool))
            };
        /// <summary>
        /// Static field initializers run in textual order, so this must stay below the two arrays
        /// it reads; moved above them, it would receive null for both.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(
            _colorProperties,
            true, // Include content color entry.
            _valueProperties);

        #endregion
    }
}
