/*
 * Holds one wiring start and one wiring end together as a single settable range.
 */
namespace NationalInstruments.SourceModel.Modeling
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class WiringRange
    {
        /// <summary>
        /// Neither end is set by a constructor, so each stays null until assigned.
        /// </summary>
        public IWiringStart Start { get; set; }
        public IWiringEnd End { get; set; }
    }
}
