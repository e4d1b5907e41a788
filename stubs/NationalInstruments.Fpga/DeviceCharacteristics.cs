// Stand-in for the FPGA module's device data (the absent module's description of an FPGA part). Its facts come from the
// module's device database, which is absent: only the type the callers hold and pass on stands here.
namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// The characteristics of the FPGA device that a diagram is compiled for.
    /// </summary>
    public class DeviceCharacteristics
    {
        /// <summary>
        /// The device a diagram is compiled for when its target serves none (the multirate compile's default part). Its facts are
        /// the module's device database's, which is absent: the device stands without them.
        /// </summary>
        public static DeviceCharacteristics Create7975Device()
        {
            return new DeviceCharacteristics { DeviceFamily = "kintex7" };
        }

        /// <summary>
        /// The part family of the device, all lower case (the IP core generator's device family, e.g. "kintex7").
        /// </summary>
        public string DeviceFamily { get; private set; }
    }
}
