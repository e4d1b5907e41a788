/*
 * Offers a single "Content" visibility toggle in the show/hide ribbon group for button-like
 * controls. The export names ButtonBase, but CanAcceptAdornedType limits support to an explicit
 * list of concrete types. The static ShowHideInfo is shared by every instance and returned
 * unchanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideShowHideRibbonContentAttribute(typeof(XamlElement), typeof(ButtonBase))]
    public class ButtonShowHideRibbonContent : IProvideShowHideRibbonContent, IRibbonContentInfoRestrictions
    {
        #region Private member data

        /// <summary>
        /// One entry: the model's ContentVisibility property, labelled "Content" and typed as
        /// Visibility.
        /// </summary>
        private static PropertyInfoAndModelValueEntry[] _showHideEntries =
            new PropertyInfoAndModelValueEntry[]
            {
                new PropertyInfoAndModelValueEntry(new PropertyIdentifier("ContentVisibility"),
                    "Content",
                    typeof (Visibility)),
            };

        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);
        /// <summary>
        /// Contains compares exact types, so a subclass of NIButton, or any ButtonBase not listed
        /// here such as a plain ToggleButton, gets DoesNotSupport. A new control type must be added
        /// here to get the Content toggle.
        /// </summary>
        private static readonly Type[] _contentVisibilityBooleanTypes = new[] { typeof(NIButton), typeof(RoundButton), typeof(ArrowButton), typeof(LVCheckBox), typeof(LVRadioButton) };
        #endregion

        #region IProvideShowHideRibbonContent implementation
        /// <summary>
        /// Setup the group with input data
        /// </summary>
        public ShowHideInfo ShowHideInfo
        {
            get
            {
                return _showHideInfo;
            }
        }

        #endregion
        /// <summary>
        /// Determines if this object can provide show/hide info for the selected object
        /// </summary>
        /// <param name="element"></param>
        /// <returns>enumeration providing the level of support</returns>
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            Type type = element.GetType();
            // For example, an LVCheckBox element is found in the list and yields Supports.
            bool isContentBooleanType = _contentVisibilityBooleanTypes.Contains(type);
            return (isContentBooleanType)
                ? AdornedTypeAcceptability.Supports : AdornedTypeAcceptability.DoesNotSupport;
        }
    }
}
