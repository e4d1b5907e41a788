using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Helper class with extensions methods to make marshaling and unmarshaling OMID objects easier. 
    /// </summary>
    internal static partial class MarshalingHelper
    {
        /// <summary>
        /// Extensions method that converts unmanaged structure to a strongly typed object. 
        /// </summary>
        /// <typeparam name="T">Type to convert the structure to.</typeparam>
        /// <param name="unmanagedStructure">Unmanaged structure.</param>
        /// <returns>The strogly typed converted object.</returns>
        internal static T GetMarshaledStruct<T>(this System.IntPtr unmanagedStructure)
        {
            // Copies the structure into a managed value. Any pointers inside it still refer to
            // unmanaged memory that the owning wrapper must free.
            return (T)Marshal.PtrToStructure(unmanagedStructure, typeof(T));
        }
        
        internal static bool IsInputParameter(this ParameterInformation parameter)
        {
            // Each test checks only its own bit; other flag bits are ignored.
            return (parameter.ParameterFlags & ParameterFlags.ParameterIn) != 0;
        }

        internal static bool IsOutputParameter(this ParameterInformation parameter)
        {
            return (parameter.ParameterFlags & ParameterFlags.ParameterOut) != 0;
        }

        internal static bool IsInputOutputParameter(this ParameterInformation parameter)
        {
            // True only when both the in bit and the out bit are set.
            return IsInputParameter(parameter) && IsOutputParameter(parameter);
        }

        internal static bool IsParameterOfEnumType(this ParameterInformation parameter)
        {
            return (parameter.ParameterFlags & ParameterFlags.ParameterIsEnumType) != 0;
        }

        internal static bool IsPropertyOfEnumType(this PropertyInformation property)
        {
            return (property.Flags & 2048) != 0;
        }
    }
}
