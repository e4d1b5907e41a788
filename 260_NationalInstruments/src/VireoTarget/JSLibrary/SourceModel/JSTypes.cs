using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// Common JS Types used in the moc defintion
    /// </summary>
    public static class JSTypes
    {
        /// <summary>
        /// Static fields initialize in textual order, so this name must stay above every field that
        /// calls MakeJavaScriptType. If it were moved below them, it would still be null while
        /// those fields are built.
        /// </summary>
        private static readonly string _javaScriptDataTypeAttributeName = "NationalInstruments.JavaScriptType";

        private static ValriTor MakeJavaScriptType(ValriTor originalType)
        {
            // Adds the marker attribute to the base type. Each field below is therefore a distinct
            // type from its PFTypes counterpart, and conversion between them needs the attribute
            // added or removed.
            return originalType.DefineAttributed(_javaScriptDataTypeAttributeName, string.Empty, true).CreateType();
        }

        /// <summary>
        /// Checks if a type has the attribute associated with a small JavaScript type
        /// </summary>
        /// <param name="type"></param>
        /// <returns>true if it is a valid jstype</returns>
        public static bool IsJavaScriptType(this ValriTor type)
        {
            // Only the attribute's presence is tested, not its value. A plain PFTypes type without
            // the attribute returns false.
            return type.TryGetAttributeValue(_javaScriptDataTypeAttributeName).HasValue;
        }

        /// <summary>
        /// The undefined JavaScript type, based on the void type
        /// </summary>
        public static readonly ValriTor Undefined = MakeJavaScriptType(PFTypes.Void);

        #region Definitions for common numeric types.
        /// <summary>
        /// Boolean
        /// </summary>
        public static readonly ValriTor Boolean = MakeJavaScriptType(PFTypes.Boolean);

        /// <summary>
        /// Int8
        /// </summary>
        public static readonly ValriTor Int8 = MakeJavaScriptType(PFTypes.Int8);

        /// <summary>
        /// Int16
        /// </summary>
        public static readonly ValriTor Int16 = MakeJavaScriptType(PFTypes.Int16);

        /// <summary>
        /// Int32
        /// </summary>
        public static readonly ValriTor Int32 = MakeJavaScriptType(PFTypes.Int32);

        /// <summary>
        /// UInt8
        /// </summary>
        public static readonly ValriTor UInt8 = MakeJavaScriptType(PFTypes.UInt8);

        /// <summary>
        /// UInt16
        /// </summary>
        public static readonly ValriTor UInt16 = MakeJavaScriptType(PFTypes.UInt16);

        /// <summary>
        /// UInt32
        /// </summary>
        public static readonly ValriTor UInt32 = MakeJavaScriptType(PFTypes.UInt32);

        /// <summary>
        /// Single
        /// </summary>
        public static readonly ValriTor Single = MakeJavaScriptType(PFTypes.Single);

        /// <summary>
        /// Double
        /// </summary>
        public static readonly ValriTor Double = MakeJavaScriptType(PFTypes.Double);

        /// <summary>
        /// String
        /// </summary>
        public static readonly ValriTor String = MakeJavaScriptType(PFTypes.String);

        /// <summary>
        /// Int8Array1D
        /// </summary>
        public static readonly ValriTor Int8Array1D = MakeJavaScriptType(PFTypes.Int8Array1D);

        /// <summary>
        /// UInt8Array1D
        /// </summary>
        public static readonly ValriTor UInt8Array1D = MakeJavaScriptType(PFTypes.UInt8Array1D);

        /// <summary>
        /// Int16Array1D
        /// </summary>
        public static readonly ValriTor Int16Array1D = MakeJavaScriptType(PFTypes.Int16Array1D);

        /// <summary>
        /// UInt16Array1D
        /// </summary>
        public static readonly ValriTor UInt16Array1D = MakeJavaScriptType(PFTypes.UInt16Array1D);

        /// <summary>
        /// Int32Array1D
        /// </summary>
        public static readonly ValriTor Int32Array1D = MakeJavaScriptType(PFTypes.Int32Array1D);

        /// <summary>
        /// UInt32Array1D
        /// </summary>
        public static readonly ValriTor UInt32Array1D = MakeJavaScriptType(PFTypes.UInt32Array1D);

        /// <summary>
        /// SingleArray1D
        /// </summary>
        public static readonly ValriTor SingleArray1D = MakeJavaScriptType(PFTypes.SingleArray1D);

        /// <summary>
        /// DoubleArray1D
        /// </summary>
        public static readonly ValriTor DoubleArray1D = MakeJavaScriptType(PFTypes.DoubleArray1D);
        #endregion

    }
}
