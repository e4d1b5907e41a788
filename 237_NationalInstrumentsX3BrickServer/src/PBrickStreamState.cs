/*
 * Lists the stream states other code can assign to a brick transfer.
 */
using NationalInstruments;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.Casper;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerService.Core
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    public enum PBrickStreamState
    {
        /// <summary>
        /// As the first member, None has the underlying value zero, so it is the value of any field
        /// of this type that has not been assigned.
        /// </summary>
        None,
        Upload,
        UploadComplete,
        Download,
        FileList,
        EndOfFile
    }
}
