using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// This class specifies the show/hide boolean options, available when configuration mode is clicked on the LVRadialProgressBar control.
    /// </summary>
    [ExportProvideShowHideRibbonContentAttribute(typeof(XamlElement), typeof(LVRadialProgressBar))]
    public class LVRadialProgressBarShowHideRibbonContent : IProvideShowHideRibbonContent
    {
        // Building the show/hide boolean options available when configuration mode is selected.
        private static PropertyInfoAndModelValueEntry[] _valueProperties = {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("IsPercentVisible"), "Percentage", typeof(bool))
        };

        /// <summary>
        /// The single ShowHideInfo is shared by every instance, so the entry array must be assigned
        /// before this line; static fields initialize in textual order, and moving it below would
        /// pass null.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_valueProperties, true);

        /// <summary>
        /// Gets the show/hide entries for LVRadialProgressBar
        /// </summary>
        public ShowHideInfo ShowHideInfo
        {
            // Returns the same shared instance every time, so callers should not modify its
            // entries.
            get { return _showHideInfo; }
        }
    }
}
