/*
 * Supplies the show/hide entries for text boxes: toggles for vertical and horizontal scroll bar
 * visibility, both typed as ScrollBarVisibility. Acceptance covers TextBox, StringControl and any
 * subclass of either. The identifiers, the entry array and the ShowHideInfo are all static and
 * shared by every instance.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Ribbon content to show or hide elements in Textbox. Currently all configuration occurs in the Configuration tab.
    /// </summary>
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(TextBox))]
    public class TextBoxControlShowHideRibbonContent :
        IProvideShowHideRibbonContent, IRibbonContentInfoRestrictions
    {
        /// <inheritdoc />
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // IsAssignableFrom on the runtime type accepts subclasses. For example, a class
            // derived from TextBox passes the first test and gets ExactOrSubType, while any other
            // element gets No.
            if (!typeof(TextBox).IsAssignableFrom(element.GetType()) &&
                !typeof(StringControl).IsAssignableFrom(element.GetType()))
                return AdornedTypeAcceptability.No;

            return AdornedTypeAcceptability.ExactOrSubType;
        }

        /// <summary>
        /// These identifiers must stay declared above _showHideEntries, since static initializers
        /// run in textual order and the array reads them.
        /// </summary>
        private static readonly PropertyIdentifier _vScrollBarVisIdentifier =
            new PropertyIdentifier("VerticalScrollBarVisibility");
        private static readonly PropertyIdentifier _hScrollBarVisIdentifier =
            new PropertyIdentifier("HorizontalScrollBarVisibility");

        private static PropertyInfoAndModelValueEntry[] _showHideEntries =
        {
            new PropertyInfoAndModelValueEntry(_vScrollBarVisIdentifier, 
                "Vertical Scroll Bar",
                typeof (ScrollBarVisibility)),
            new PropertyInfoAndModelValueEntry(_hScrollBarVisIdentifier, 
                "Horizontal Scroll Bar",
                typeof (ScrollBarVisibility))
        };

        /// <summary>
        /// Built after the array it wraps; moving it above _showHideEntries would pass null.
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
    }
}
