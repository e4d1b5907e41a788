using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents an Thndrbolt cable.
    /// </summary>
    [ExportKind(typeof(ThunderboltCableKind))]
    [StableApi]
    public class ThunderboltCableKind : CableKind
    {
        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Channel.ThunderboltCable", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
