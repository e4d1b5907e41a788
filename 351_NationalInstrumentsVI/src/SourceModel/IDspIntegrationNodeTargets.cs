namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The envoy service of a multirate diagram that a <see cref="HostDspIntegrationNode"/> can call on the host (238's
    /// HostDspIntegrationNodeService provides it).
    /// </summary>
    public interface IHostDspIntegrationNodeTarget : NationalInstruments.SourceModel.IMethodCallTarget
    {
    }

    /// <summary>
    /// The envoy service of a multirate diagram that a <see cref="FpgaDspIntegrationNode"/> can call on an FPGA target (238's
    /// FpgaDspIntegrationNodeService provides it).
    /// </summary>
    public interface IFpgaDspIntegrationNodeTarget : NationalInstruments.SourceModel.IMethodCallTarget
    {
    }
}
