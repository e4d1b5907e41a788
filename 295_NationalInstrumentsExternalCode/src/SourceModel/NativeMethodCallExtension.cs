/*
 * Converts four source model enums (calling convention, threading restriction, error checking
 * level and string encoding) into the matching native method call types, with one extension method
 * per enum. Each method is a switch that maps each listed member to exactly one target member. Any
 * other value throws InvalidEnumArgumentException. A member added to a source enum without a
 * matching case therefore fails at run time instead of falling back to a default.
 */
using NationalInstruments.DataTypes;
using System.ComponentModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    internal static class NativeMethodCallExtension
    {
        /// <summary>
        /// Cdecl and StdCall map to the System.Runtime.InteropServices members of the same name.
        /// Both types are spelled out in full because the source enum and the interop enum are both
        /// called CallingConvention.
        /// </summary>
        public static System.Runtime.InteropServices.CallingConvention NativeMethodCallingConvention(this ExternalCode.SourceModel.CallingConvention callingConvention)
        {
            switch (callingConvention)
            {
                case ExternalCode.SourceModel.CallingConvention.Cdecl:
                    return System.Runtime.InteropServices.CallingConvention.Cdecl;
                case ExternalCode.SourceModel.CallingConvention.StdCall:
                    return System.Runtime.InteropServices.CallingConvention.StdCall;
                default:
                    throw new InvalidEnumArgumentException("Unknown calling convention");
            }
        }

        /// <summary>
        /// UserInterfaceThread becomes UIThread and AnyThread becomes Any, so the member names
        /// differ between the two enums.
        /// </summary>
        public static NativeMethodThreadingRestriction NativeMethodThreadingRestriction(this ExternalCode.SourceModel.ThreadingRestriction threadingRestriction)
        {
            switch (threadingRestriction)
            {
                case ExternalCode.SourceModel.ThreadingRestriction.UserInterfaceThread:
                    // The return values are qualified with DataTypes because, inside this class,
                    // the bare name NativeMethodThreadingRestriction resolves to this method in
                    // expression context. The same holds for the other methods named after their
                    // return types.
                    return DataTypes.NativeMethodThreadingRestriction.UIThread;
                case ExternalCode.SourceModel.ThreadingRestriction.AnyThread:
                    return DataTypes.NativeMethodThreadingRestriction.Any;
                default:
                    throw new InvalidEnumArgumentException("Unknown threading restriction");
            }
        }

        /// <summary>
        /// Default, Maximum and Disabled map one to one by name; for example, Maximum yields
        /// DataTypes.NativeMethodErrorCheckingLevel.Maximum.
        /// </summary>
        public static NativeMethodErrorCheckingLevel NativeMethodErrorCheckingLevel(this ExternalCode.SourceModel.ErrorCheckingLevel errorCheckingLevel)
        {
            switch (errorCheckingLevel)
            {
                case ExternalCode.SourceModel.ErrorCheckingLevel.Default:
                    return DataTypes.NativeMethodErrorCheckingLevel.Default;
                case ExternalCode.SourceModel.ErrorCheckingLevel.Maximum:
                    return DataTypes.NativeMethodErrorCheckingLevel.Maximum;
                case ExternalCode.SourceModel.ErrorCheckingLevel.Disabled:
                    return DataTypes.NativeMethodErrorCheckingLevel.Disabled;
                default:
                    throw new InvalidEnumArgumentException("Unknown error checking level");
            }
        }

        /// <summary>
        /// Utf8 and CodePage each map to the native encoding of the same name. Any other value throws.
        /// </summary>
        public static NativeMethodStringEncoding NativeMethodStringEncoding(this ExternalCode.SourceModel.StringEncoding stringEncoding)
        {
            switch (stringEncoding)
            {
                case ExternalCode.SourceModel.StringEncoding.Utf8:
                    return DataTypes.NativeMethodStringEncoding.Utf8;
                case ExternalCode.SourceModel.StringEncoding.CodePage:
                    return DataTypes.NativeMethodStringEncoding.CodePage;
                default:
                    throw new InvalidEnumArgumentException("Unknown string encoding");
            }
        }
    }
}
