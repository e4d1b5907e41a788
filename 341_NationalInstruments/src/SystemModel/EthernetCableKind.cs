using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents an ethernet cable.
    /// </summary>
    [ExportKind(typeof(EthernetCableKind))]
    [StableApi]
    public class EthernetCableKind : CableKind
    {
        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Channel.EthernetCable", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
