using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.LauncherService
{
    /// <summary>
    /// ChangeResolutionEventHandler delegate
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "e", Justification = "TODO")]
    public delegate void ChangeResolutionEventHandler(object sender, ChangeResolutionEventArgs e);
}
