using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// An attribute value of a method's type that takes part in comparing two signatures of the method: signature
    /// dependencies are up to date only while these values are equal.
    /// </summary>
    public interface IMethodAttributeComparable : IEquatable<IMethodAttributeComparable>
    {
    }
}
