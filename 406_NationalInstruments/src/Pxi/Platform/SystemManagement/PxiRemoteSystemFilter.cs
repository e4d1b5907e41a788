/*
 * Limits remote PXI systems to NI-Linux x64 targets; SupportsSystem applies the same device class
 * and architecture strings that the export attribute lists.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    [ExportRemoteSystemFilter("PXI", new[] { "NI-Linux x64" })]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class PxiRemoteSystemFilter : IRemoteSystemFilter
    {
        public const string DeviceClass = "PXI";
        public bool SupportsSystem(IRemoteSystem system)
        {
            return system.DeviceClass == DeviceClass && system.OperatingSystemArchitecture == "NI-Linux x64";
        }
    }
}
