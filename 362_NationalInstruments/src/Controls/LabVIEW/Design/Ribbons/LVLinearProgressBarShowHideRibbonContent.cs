using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents show hide ribbon content for LVLinearProgressBar.
    /// </summary>
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(Controls.LVLinearProgressBar))]
    public class LVLinearProgressBarShowHideRibbonContent : IProvideShowHideRibbonContent
    {
        /// <summary>
        /// Only the percentage indicator can be shown or hidden, as a bool on IsPercentVisible.
        /// </summary>
        private static PropertyInfoAndModelValueEntry[] _valueProperties = new PropertyInfoAndModelValueEntry[]
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("IsPercentVisible"), "Percentage", typeof(bool))          
        };

        /// <summary>
        /// The static instance is shared by every linear progress bar selection.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo( _valueProperties, true);

        /// <summary>
        /// Get the set of properties that can be shown and hidden for this element type
        /// </summary>
        public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }
    }
}
