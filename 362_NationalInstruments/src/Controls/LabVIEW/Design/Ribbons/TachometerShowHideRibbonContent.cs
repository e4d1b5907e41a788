/*
 * Supplies the tachometer's show/hide ribbon content: a single entry that toggles the
 * WarningArcVisibility property, labelled "Warning Arc" and typed as Visibility, wrapped in one
 * shared ShowHideInfo.
 */
using System.Windows;
using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// ShowHideRibbonContent for Tachometer.
    /// </summary>
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(Controls.Tachometer))]
    public class TachometerShowHideRibbonContent : IProvideShowHideRibbonContent
    {
        /// <summary>
        /// The ShowHideInfo to use for ShowHide content.
        /// </summary>
        public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }

        static PropertyInfoAndModelValueEntry[] _showHideEntries = new[]
        { 
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("WarningArcVisibility"), "Warning Arc", typeof(Visibility))
        };

        /// <summary>
        /// Declared after the entry array because static initializers run in textual order; moved
        /// above it, this would be built from null.
        /// </summary>
        static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);
    }
}
