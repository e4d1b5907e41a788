using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents an GPIB cable.
    /// </summary>
    [ExportKind(typeof(GpibCableKind))]
    [StableApi]
    public class GpibCableKind : CableKind
    {
        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Channel.GpibCable", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
