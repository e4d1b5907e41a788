/*
 * Tells the show/hide ribbon which elements it applies to and which visibility toggles to offer.
 * Elements built on NumericTextBox<> are accepted. A single static ShowHideInfo, made from the
 * arrow and radix entry objects, is returned to every caller.
 */
using System;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using System.Windows;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides the types of show/hide settings for NumericTextBox controls.
    /// </summary>
    [ExportProvideShowHideRibbonContent(typeof(NationalInstruments.SourceModel.Modeling.Proxy.XamlElement), typeof(Control))]
    public class NumericTextBoxShowHideRibbonContent : IProvideShowHideRibbonContent, IRibbonContentInfoRestrictions
    {
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // A null element throws at GetType(). Unlike the numeric text box style ribbon, this
            // check does not test RadixNumericTextBox<> separately.
            if (!NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(), new Type[] { typeof(NumericTextBox<>) }))
                return AdornedTypeAcceptability.Unacceptable;

            return AdornedTypeAcceptability.ElementAcceptable;
        }

        public ShowHideInfo ShowHideInfo { get { return _showHideInfo; } }
        #region Member Variables

        private static PropertyInfoAndModelValueEntry[] _valueProperties =
            new PropertyInfoAndModelValueEntry[]
            {
                new NumericShowArrowsPropertyInfoAndModelValueEntry(),
                new NumericShowRadixPropertyInfoAndModelValueEntry()
            };
        /// <summary>
        /// Must stay after _valueProperties, because static initializers run top to bottom and
        /// reordering would hand ShowHideInfo a null array.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_valueProperties, true);
            

        #endregion
    }
}
