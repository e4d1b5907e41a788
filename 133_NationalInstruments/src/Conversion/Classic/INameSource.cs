using System;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// An object that provides a name.
    /// </summary>
    public interface INameSource : IEquatable<INameSource>
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }
    }
}
