using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents a MXI Express cable.
    /// </summary>
    [ExportKind(typeof(MxiCableKind))]
    [StableApi]
    public class MxiCableKind : CableKind
    {
        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Channel.MxieCable", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
