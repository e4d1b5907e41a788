/*
 * Gives the show/hide ribbon group two visibility toggles for Compass elements: the reverse needle
 * and the numeric heading display. Both come from one static ShowHideInfo, which is returned to
 * every caller.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(Compass))]
    public sealed class CompassShowHideRibbonContent : IProvideShowHideRibbonContent
    {
        /// <summary>
        /// Despite its name, this array holds visibility entries. Each one maps a model property to
        /// its ribbon label and the Visibility type.
        /// </summary>
        private static PropertyInfoAndModelValueEntry[] _colorProperties = 
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("ReverseNeedleVisibility"), "Reverse Needle", typeof(Visibility)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("NumericHeadingVisibility"), "Numeric Heading Display", typeof(Visibility)),
        };

        private static ShowHideInfo _styleInfo = new ShowHideInfo(_colorProperties, true);

        #region IProvideShowHideRibbonContent implementation
        /// <summary>
        /// Information about the reverse needle and numeric heading display visibilities
        /// that appear on the group in the ribbon.
        /// </summary>
        public ShowHideInfo ShowHideInfo
        {
            get
            {
                return _styleInfo;
            }
        }
        #endregion
    }
}
