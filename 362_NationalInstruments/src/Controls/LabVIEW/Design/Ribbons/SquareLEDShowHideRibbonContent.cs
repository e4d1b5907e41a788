/*
 * Offers a single show/hide toggle for SquareLED elements on the ribbon, bound to the
 * ContentVisibility property under the label Content. The entry array and the ShowHideInfo built
 * from it are static, so every instance hands out the same object. Acceptance compares the
 * element's exact runtime type.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Ribbon content to show or hide properties
    /// </summary>
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(SquareLED))]
    public class SquareLEDShowHideRibbonContent :
        IProvideShowHideRibbonContent,
        IRibbonContentInfoRestrictions
    {
        private static PropertyInfoAndModelValueEntry[] _showHideEntries =
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("ContentVisibility"), "Content", typeof (Visibility))
          };

        /// <summary>
        /// Static field initializers run in textual order, so _showHideEntries must stay declared
        /// above this line or a null array would be passed in.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);
        /// <inheritdoc />
        public ShowHideInfo ShowHideInfo
        {
            get
            {
                return _showHideInfo;
            }
        }

        /// <inheritdoc />
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // Exact type equality, not IsAssignableFrom, so a subclass of SquareLED gets No; a
            // null element throws on GetType.
            if (element.GetType() != typeof(SquareLED))
                return AdornedTypeAcceptability.No;

            return AdornedTypeAcceptability.ExactOrSubType;
        }
    }
}
