using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents an arrow that can connect one entity in a system to another.
    /// </summary>
    [ExportKind(typeof(SystemHardwareArrowKind))]
    public class SystemHardwareArrowKind : DecorationKind
    {
        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.SystemHardwareArrow", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");
    }
}
