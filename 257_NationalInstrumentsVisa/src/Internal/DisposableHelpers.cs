/*
 * Provides an extension method that disposes an object only when the reference is not null, so
 * callers can write x.DisposeIfNotNull() without a separate null check.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Visa.Internal
{
    public static class DisposableHelpers
    {
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Views/doc/Object_Lifetime.xml DisposableHelpers")]
        public static void DisposeIfNotNull(this IDisposable disposable)
        {
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
