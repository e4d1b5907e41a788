/*
 * Reports whether the current local time lies outside the half-open window from NotBefore up to
 * Expiry, where the Expiry instant itself counts as outside.
 */
using System;

internal class ValidityWindow
{
    internal readonly static DateTime NotBefore;
    internal readonly static DateTime Expiry;
    public static bool IsOutsideWindow()
    {
        DateTime AX = DateTime.Now;
        return AX >= Expiry || AX < NotBefore;
    }
}
