// Stand-in for the FPGA module's base of the name scoping services of documents that run on an FPGA target (the
// multirate diagram's, 238): the module is absent, so its target scopes are named and shown as 405's base does it;
// each document type gives its own language name.
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Fpga.SourceModel
{
    /// <summary>
    /// The name scoping service of a document type on an FPGA target.
    /// </summary>
    public abstract class FpgaNameScopingInfoServiceBase : ProvideNameScopingInfo
    {
    }
}
