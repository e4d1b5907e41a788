using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.DFIRVIModelTranslation;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Provides the runtime type name of the device model.
    /// </summary>
    [Export(typeof(IDeviceModel))]
    [PartMetadata("ForRootCatalog", null)]
    public class DeviceModelForDFIR : IDeviceModel
    {
        [Import]
        public DeviceModel DeviceModel;

        /// <summary>
        /// This is an explicit implementation, reachable only through IDeviceModel. It reads
        /// RuntimeType on every call rather than caching it.
        /// </summary>
        string IDeviceModel.GetRuntimeType()
        {
            return DeviceModel.RuntimeType;
        }
    }
}
