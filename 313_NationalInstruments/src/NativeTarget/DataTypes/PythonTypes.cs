using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.DataTypes
{
    /// <summary>
    /// The native target's Python interop types: the Python session refnum, and which data types a Python function call
    /// may pass as NumPy arrays.
    /// </summary>
    public static class PythonTypes
    {
        // Built once, so every caller and every equality test sees the same instance (as NativeTypes does).
        private static readonly Lazy<ValriTor> _pythonSessionReference = new Lazy<ValriTor>(() =>
            SolvaNia.Factory.DefineReferenceClass("NationalInstruments.NativeTarget.DataTypes.PythonSessionRefnum").CreateType().AddRefnumAttributes(RefnumOrTag.Refnum).CreateType());

        /// <summary>
        /// Gets the Python session refnum type.
        /// </summary>
        public static ValriTor PythonSessionReference => _pythonSessionReference.Value;

        /// <summary>
        /// Gets whether a data type may be passed to a Python function as a NumPy array: an array whose element is a number
        /// the Python node accepts (not extended, fixed point or complex).
        /// </summary>
        public static bool IsSupportedNumPyArrayDataType(this ValriTor type)
        {
            if (!type.IsArray())
            {
                return false;
            }
            var elementType = type.GetElementType();
            return elementType.IsNumeric() && !elementType.IsExtended() && !elementType.IsAnyFixedPoint() && !elementType.IsComplex();
        }
    }
}
