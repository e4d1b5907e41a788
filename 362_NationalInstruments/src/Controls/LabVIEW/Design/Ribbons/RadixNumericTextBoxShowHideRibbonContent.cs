/*
 * Supplies show/hide ribbon entries for a numeric text box's arrows and radix display. The export
 * targets every Control, so CanAcceptAdornedType narrows it at run time to types built on
 * RadixNumericTextBox<>. The two entries are wrapped once in a static ShowHideInfo, which every
 * instance shares through ShowHideInfo.
 */
using System;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(System.Windows.Controls.Control))]
    public class RadixNumericTextBoxShowHideRibbonContent : IProvideShowHideRibbonContent, IRibbonContentInfoRestrictions
    {
        /// <summary>
        /// Returns Acceptable if the element derives from RadixNumericTextBox
        /// </summary>
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // The check uses the open generic definition because each RadixNumericTextBox<T> is a
            // separate closed type; a class deriving from RadixNumericTextBox<int>, for example,
            // passes this test.
            return NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(), new Type[] { typeof(RadixNumericTextBox<>) }) ? AdornedTypeAcceptability.Acceptable : AdornedTypeAcceptability.NotAcceptable;
        }

        private static PropertyInfoAndModelValueEntry[] _valueProperties = new PropertyInfoAndModelValueEntry[]
        {
            new NumericShowArrowsPropertyInfoAndModelValueEntry(),
            new NumericShowRadixPropertyInfoAndModelValueEntry()
        };

        /// <summary>
        /// Relies on _valueProperties being initialized first, which holds only while it stays
        /// above this line.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_valueProperties, true);
        public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }
    }
}
