using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using NationalInstruments.SystemModel;
using NationalInstruments.Gpib.Resources;
using NationalInstruments.Desktop.SystemModel;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>
    /// Defines a GPIB-ExpressCard module
    /// </summary>
    [ExportKind(typeof(GpibExpressCardModuleKind))]
    public class GpibExpressCardModuleKind : DesktopModuleKind
    {
        /// <summary>
        /// XML name of kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("GPIBExpressCardModuleDefinition", @"http://www.ni.com/Gpib/SystemModel");
    }
}
