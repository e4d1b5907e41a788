namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A generic delegate function used to replace types as needed.
    /// </summary>
    /// <param name="type">The type used by the delegate.</param>
    /// <returns>A <see cref="ValriTor"/>.</returns>
    public delegate ValriTor ReplaceType(ValriTor type);
}
