using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using System;

namespace NationalInstruments.VI.Common
{
    public static class ControlReferenceTypeExtensions
    {
        /// <summary>
        /// Returns false instead of throwing when the ValriTor has no runtime mapping; runtimeType
        /// must not be null.
        /// </summary>
        public static bool IsRuntimeTypeAssignableTo(this ValriTor valriTor, Type runtimeType)
        {
            Log.Assert(2313319137, runtimeType != null, "A non-null runtime type is required.");
            Type niRuntimeType;
            try
            {
                niRuntimeType = PFTypes.ValriTorToRuntimeType(valriTor);
            }
            catch (InvalidOperationException)
            {
                // A conversion that throws is treated as not assignable rather than passed to the
                // caller.
                return false;
            }

            if (niRuntimeType == null)
            {
                // Do not report an error when the type is unset.
                if (valriTor != ValriTor.Unset)
                {
                    Log.ReportErrorInternal(2164627426, "Runtime type was null for ValriTor: " + valriTor.AsFormattedString);
                }

                return false;
            }

            return niRuntimeType.IsAssignableTo(runtimeType);
        }
    }
}
