/*
 * Adds binary search over a Buffer<TData> as an extension method that passes the buffer, the
 * value, the comparer and the out index straight through to BufferExtensions.BinarySearch.
 */
using NationalInstruments;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Primitives
{
  public static class BufferHelpers
  {
    public static int BinarySearch<TData>(this Buffer<TData> buffer,
                        TData value,
                        IOpComparison<TData> comparer,
                        out int index)
    {
      return BufferExtensions.BinarySearch(buffer, value, comparer, out index);
    }
  }
}
