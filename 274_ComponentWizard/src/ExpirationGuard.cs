using System;

/// <summary>Contains information about the validity period of the build.</summary>
internal class ExpirationGuard
{
    // Call out the validity period of the build.
    #region Member Data

    /// <summary>The universal start date for this build.</summary>
    internal static readonly DateTime ValidFrom;

    /// <summary>The date from which this build is expired.</summary>
    internal static readonly DateTime ValidUntil;

    #endregion

    // Call out if this versions is expired.
    #region Methods

    /// <summary>The build is expired if it has been passed the build end date.</summary>
    public static bool IsExpired()
    {
        DateTime runTime = DateTime.Now;
        return (runTime >= ValidUntil || runTime < ValidFrom);
    }
    #endregion
}
