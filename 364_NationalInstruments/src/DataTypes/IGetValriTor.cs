namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Exists internaly to get around an issue with "friend" of nitypelibrary.dll and CodeDomDotNetType.
    /// </summary>
    public interface IGetValriTor
    {
        /// <summary>
        /// Converts the specified .NET type into an ValriTor.
        /// </summary>
        /// <returns>The NI Type of the .NET object.</returns>
        ValriTor DataType();
    }
}
