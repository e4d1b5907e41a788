using System.Collections.Generic;

namespace NationalInstruments.DataValues
{
    // Written new: the buffer's rows as a typed sequence, as 288's graph panels read them (hist.First().First()); the
    // enumerator is the buffer's own.
    public partial class HistoryBuffer2D<T> : IEnumerable<WrappedHistoryBuffer<T>>
    {
    }
}
