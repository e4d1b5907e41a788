/*
 * Supplies the show/hide ribbon entry for FuelGauge elements: a single "Warning Arc" toggle for
 * the Visibility-typed WarningArcVisibility property, held in static fields that all instances
 * share.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(FuelGauge))]
    public class FuelGaugeShowHideRibbonContent : IProvideShowHideRibbonContent
    {
        static PropertyInfoAndModelValueEntry[] _showHideEntries = new PropertyInfoAndModelValueEntry[] {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("WarningArcVisibility"), "Warning Arc", typeof(Visibility))};
        /// <summary>
        /// Static initializers run in textual order, so _showHideEntries must stay declared above
        /// this line.
        /// </summary>
        static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);

        public ShowHideInfo ShowHideInfo { get { return _showHideInfo; } }
    }
}
