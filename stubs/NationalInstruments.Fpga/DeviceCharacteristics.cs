// Stand-in for the FPGA module's device data (the absent module's description of an FPGA part). Its facts come from the
// module's device database, which is absent: only the type the callers hold and pass on stands here.
namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// The characteristics of the FPGA device that a diagram is compiled for.
    /// </summary>
    public class DeviceCharacteristics
    {
    }
}
