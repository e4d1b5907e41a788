using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using NationalInstruments.SystemModel;
using NationalInstruments.Gpib.Resources;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>
    /// Defines a GPIB accessory device
    /// </summary>
    [ExportKind(typeof(GpibAccessoryKind))]
    public class GpibAccessoryKind : DeviceKind
    {
        /// <summary>
        /// XML name of kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("GPIBAccessoryDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }
}
