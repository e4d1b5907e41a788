using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Desktop.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Describes the kind of RTSI cable.
    /// </summary>
    [ExportKind(typeof(RtsiKind))]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class RtsiKind : DesktopModuleKind
    {
        /// <summary>
        /// The name of the kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("DAQmx.RtsiCable", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
