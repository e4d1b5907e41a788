using System;

namespace NationalInstruments.Reflection
{
    // Written new: the mark the VI model's DFIR primitives carry (as [Reflection.LoadableTypeAttribute]); no part of the
    // tree reads it.

    /// <summary>
    /// Marks a type that may be loaded by its name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class LoadableTypeAttribute : Attribute
    {
    }
}
