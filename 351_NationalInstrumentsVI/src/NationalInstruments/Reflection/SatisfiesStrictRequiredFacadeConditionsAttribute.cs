using System;

namespace NationalInstruments.Reflection
{
    // Written new: the mark the VI model's DFIR primitives carry (as [Reflection.SatisfiesStrictRequiredFacadeConditions]);
    // no part of the tree reads it.

    /// <summary>
    /// Marks a type that meets the stricter conditions of a required facade.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class SatisfiesStrictRequiredFacadeConditionsAttribute : Attribute
    {
    }
}
