/*
 * Turns native runtime error codes into exceptions: any code other than NoError throws an
 * NIErrorException carrying the numeric code, with either a generated message naming the native
 * call or a message the caller supplies.
 */
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NativeTarget.Runtime
{
    public static class MgErrExtensions
    {
        public static void ThrowIfError(this RuntimeErrorCode mgErr, string nativeMethod)
        {
            if (mgErr !=  RuntimeErrorCode.NoError)
            {
                // The message names the native method and the enum value, for example
                // "InitLVClient returned" followed by the code's name.
                throw new NIErrorException((int)mgErr, $"{nativeMethod} returned {mgErr}");
            }
        }

        public static void ThrowIfErrorWithCustomMessage(this RuntimeErrorCode mgErr, string exceptionMessage)
        {
            if (mgErr != RuntimeErrorCode.NoError)
            {
                throw new NIErrorException((int)mgErr, exceptionMessage);
            }
        }
    }
}
