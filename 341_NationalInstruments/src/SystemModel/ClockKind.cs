using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Kind that represents Clock.
    /// </summary>
    [ExportKind(typeof(ClockKind))]
    public class ClockKind : ProcessKind
    {
        /// <summary>
        /// Clock kind name.
        /// </summary>
        public static readonly KindName Name =
            KindName.Get("Process.Clock", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
