using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents the kind of a Automotive Ethernet Port
    /// </summary>
    [ExportKind(typeof(AutomotiveEthernetPortKind))]
    public class AutomotiveEthernetPortKind : ConnectorPortKind
    {
        /// <summary>
        /// The name of Automotive Ethernet port kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("XNET.AutomotiveEthernetPort", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }
}
