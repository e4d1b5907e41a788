/*
 * Offers one show/hide toggle, for PrimaryScaleVisibility, and limits which adorned elements get
 * it. The export is registered for any Control, but CanAcceptAdornedType accepts only elements
 * whose type derives from a closed form of the generic NumericPointer<,>, reporting them as
 * SubClass. Every other element is NotAccepted.
 */
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Controls;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    #region TankShowHide Ribbon Content

    /// <summary>
    /// Exports a content provider that will control the ability to show/hide property options for context ribbon elements.
    /// </summary>
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(Control))]
    public class TankShowHideRibbonContent : IProvideShowHideRibbonContent, IRibbonContentInfoRestrictions
    {
        #region Members

        #region Consts/statics

        /// <summary>
        /// The single entry's type argument is Visibility, the kind of value held by the
        /// PrimaryScaleVisibility property it toggles.
        /// </summary>
        private static readonly PropertyInfoAndModelValueEntry[] _showHideEntries = new PropertyInfoAndModelValueEntry[]
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("PrimaryScaleVisibility"), "Primary Scale", typeof(Visibility)),

        };

        /// <summary>
        /// Built after _showHideEntries because static fields initialise in declaration order; the
        /// shared instance is what ShowHideInfo returns.
        /// </summary>
        private static readonly ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);

        #endregion

        #endregion

        #region IRibbonContentInfoRestrictions Members

        public AdornedTypeAcceptability CanAcceptAdornedType(System.Windows.FrameworkElement element)
        {
            // Tests the runtime type from element.GetType(), so a null element throws before the
            // helper is reached.
            return
                NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(),
                                                                          typeof (NumericPointer<,>))
                    ? AdornedTypeAcceptability.SubClass
                    : AdornedTypeAcceptability.NotAccepted;
        }
        #endregion

        #region IProvideShowHideRibbonContent

        /// <inheritdoc />
        public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }
        #endregion
    }
    #endregion
}
