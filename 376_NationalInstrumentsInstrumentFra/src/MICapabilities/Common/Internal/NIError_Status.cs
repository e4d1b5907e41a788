/*
 * Mirrors the native status record that is passed by ref to each native call. NIErrStatus wraps
 * it, reads Code, and grows or frees the Json buffer through ReallocJson.
 */
namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System;

    /// <summary>
    /// Direct mapping to the CStatus Struct defined in API_defs.json of deviceRegistryCSharp.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.StyleCop.CSharp.MaintainabilityRules",
        "SA1401:FieldsMustBePrivate",
        Justification = "CStruct relies on public fields.")]
    internal struct NIError_Status
    {
        /// <summary>
        /// NIErrStatus treats a negative code as fatal, a positive one as a warning and zero as
        /// success.
        /// </summary>
        public int Code;
        public uint Capacity;
        public NIerr_ReallocJson ReallocJson;
        public IntPtr Json;

        public NIError_Status(NIerr_ReallocJson callback)
        {
            this.Code = 0;
            this.Capacity = 0;
            this.ReallocJson = callback;
            this.Json = System.IntPtr.Zero;
        }
    }
}
