using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This interface is to be implemented by services that participate in MEF discovery so
    /// that is it possable for them build IProcess Services.
    /// </summary>
    [StableApi]
    public interface IProcessServiceBuilder
    {
        /// <summary>
        /// This method is called by the ProcessServiceBuilderProvider when the services are being discovered and IProcess services are being build.
        /// </summary>
        void Build(IProcessServiceBuilderHelper helper);
    }
}
