using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Kind that represents FIFO.
    /// </summary>
    [ExportKind(typeof(FifoKind))]
    public class FifoKind : SharedResourceKind
    {
        /// <summary>
        /// Fifo kind name.
        /// </summary>
        public static readonly KindName Name =
            KindName.Get("Process.Fifo",
                        "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
