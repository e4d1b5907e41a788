using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents an serial cable.
    /// </summary>
    [ExportKind(typeof(SerialCableKind))]
    [StableApi]
    public class SerialCableKind : CableKind
    {
        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Channel.SerialCable", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
