using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents an USB cable.
    /// </summary>
    [ExportKind(typeof(UsbCableKind))]
    [StableApi]
    public class UsbCableKind : CableKind
    {
        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Channel.UsbCable", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
