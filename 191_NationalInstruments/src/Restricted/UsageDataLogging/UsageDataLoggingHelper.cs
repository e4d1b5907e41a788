/*
 * Reports whether the native usage-data component is present, turning any exception that
 * ExceptionHelper marks catchable into false.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.UsageDataLogging
{
    internal static class UsageDataLoggingHelper
    {
        internal static bool IsInstalled()
        {
            bool isInstalled = false;
            try
            {
                // Only an exact return of 1 counts as installed; a caught exception leaves the
                // default false.
                isInstalled = NativeMethods.IsUDCInstalled() == 1;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
            return isInstalled;
        }
    }
}
