// Written for the tree: the modular-instrument exception helper the capability parts call and no part holds.
using System;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.Common
{
    public static class IviExceptionExtensions
    {
        /// <summary>True when the exception, or one it wraps, comes from an IVI-C driver.</summary>
        public static bool IsIviCDriverException(this Exception exception)
        {
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (current is IviCDriverException)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
