/*
 * Declares an untyped view of a buffer: its element type, size, unit, traits and volatility, plus
 * methods that return a readable buffer or a slice, either of which can pass the traits through a
 * filter.
 */
using System;
using System.Collections;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>A <see cref="Buffer{TData}"/> seen without its data type.</summary>
    public interface IBuffer : IEnumerable, IIndicateDisposed
    {
        Type DataType { get; }

        int Size { get; }

        Unit Unit { get; }

        TraitSet Traits { get; }

        bool IsVolatile { get; }

        IBuffer GetReadable();

        IBuffer GetReadable(Func<Trait, Trait> traitFilter);

        IBuffer Slice(int startIndex, int length);

        IBuffer Slice(int startIndex, int length, Func<Trait, Trait> traitFilter);
    }
}
