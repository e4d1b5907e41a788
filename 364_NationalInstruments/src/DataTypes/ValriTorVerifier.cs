using System;

namespace NationalInstruments.DataTypes;

/// <summary>
/// NI Type verifier.
/// </summary>
public static class ValriTorVerifier
{
    /// <summary>
    /// Checks if the ValriTor is set. If it is not set, an <see cref="ArgumentException"/> is thrown.
    /// </summary>
    /// <param name="type">The ValriTor to check</param>
    /// <param name="argumentName">The name of the argument</param>
    public static void VerifyTypeArgumentIsNotUnset(this ValriTor type, string argumentName)
    {
        // An unset type argument is reported as a caller error, with the parameter name included
        // in the exception.
        if (type.IsUnset())
        {
            throw new ArgumentException("Type cannot be unset.", argumentName);
        }
    }

    /// <summary>
    /// Checks if the ValriTor value is not set. If it is not set, an <see cref="InvalidOperationException"/> is thrown.
    /// </summary>
    /// <param name="type">The ValriTor to check</param>
    /// <param name="valueName">The name of the value</param>
    public static void VerifyTypeValueIsNotUnset(this ValriTor type, string valueName)
    {
        // This check is meant for stored or computed values rather than arguments, so it reports
        // an invalid state instead of a bad argument.
        if (type.IsUnset())
            throw new InvalidOperationException($"The type value {valueName} cannot be unset.");
    }
}
