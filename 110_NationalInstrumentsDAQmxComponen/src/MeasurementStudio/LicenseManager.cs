// Stand-in for the Measurement Studio licensing service of the IDE integration (not in the tree): the designers ask it
// whether the installed edition grants the DAQmx component wizards. No licence can be checked here, so it always
// refuses; the callers then run no wizard.
using System;

namespace NationalInstruments.MeasurementStudio
{
    internal sealed class LicenseManager : IDisposable
    {
        public LicenseManager(IServiceProvider serviceProvider, bool silent)
        {
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
        }

        /// <summary>
        /// Whether the installed licence grants <paramref name="edition"/>: never, as no licence can be read.
        /// </summary>
        public bool CheckLicenseAndShowDialog(Interfaces90.LicensedEdition edition)
        {
            return false;
        }

        public void Dispose()
        {
        }
    }
}

namespace NationalInstruments.MeasurementStudio.Interfaces90
{
    /// <summary>
    /// The Measurement Studio editions a licence can grant (only the one the designers ask for).
    /// </summary>
    internal enum LicensedEdition
    {
        Advanced
    }
}
