using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Allows to provide BlockInfoForDFIR structure and can be implemented by any nodes which will appear in VI diagram 
    /// </summary>
    public interface IProvideBlockInfoForDFIR
    {
        /// <summary>
        /// Return block info for DFIR, it's filled by the runtime model during generation process because
        /// some data is available only there.
        /// </summary>
        /// <returns>BlockInfoForDFIR object</returns>
        BlockInfoForDFIR GetBlockInfoForDFIR(ConfigurableMethodCall configurableMethodCall);
    }
}
