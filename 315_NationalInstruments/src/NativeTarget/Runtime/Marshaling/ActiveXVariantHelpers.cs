/*
 * Translates between COM variant kinds (VarEnum) and ValriTor data types through one fixed lookup
 * table, and formats, parses and decomposes variant kinds that carry the VT_ARRAY or VT_BYREF
 * flags. The display string from GetActiveXVariantTypeToDisplay, such as "VT_ARRAY|VT_DATE", is
 * the form ParseActiveXVariantType reads back. Flag tests go through IsTypeOf, which
 * GetElementType relies on before it clears a flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.DataTypes;

using SolvaNia = NationalInstruments.DataTypes.SolvaNia;
using System.Linq;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    public static class ActiveXVariantHelpers
        {
            #region Fields

            /// <summary>
            /// Several kinds share a ValriTor: VT_EMPTY, VT_VOID and VT_NULL give Void; VT_I4,
            /// VT_INT and VT_ERROR give Int32; VT_R8 and VT_DATE give Double, since dates travel as
            /// OLE Automation doubles. Array kinds map only to 1D types, because a VarEnum carries
            /// no rank, and by-reference kinds have no entry.
            /// </summary>
            private static readonly Dictionary<VarEnum, ValriTor> _activeXVariantToValriTorMapping = new Dictionary<VarEnum, ValriTor>()
            {
                { VarEnum.VT_EMPTY, SolvaNia.Void },
                { VarEnum.VT_VOID, SolvaNia.Void },
                { VarEnum.VT_NULL, SolvaNia.Void },
                { VarEnum.VT_BSTR, SolvaNia.String },
                { VarEnum.VT_I1, SolvaNia.Int8 },
                { VarEnum.VT_I2, SolvaNia.Int16 },
                { VarEnum.VT_I4, SolvaNia.Int32 },
                { VarEnum.VT_I8, SolvaNia.Int64 },
                { VarEnum.VT_INT, SolvaNia.Int32 },
                { VarEnum.VT_UI1, SolvaNia.UInt8 },
                { VarEnum.VT_UI2, SolvaNia.UInt16 },
                { VarEnum.VT_UI4, SolvaNia.UInt32 },
                { VarEnum.VT_UI8, SolvaNia.UInt64 },
                { VarEnum.VT_UINT, SolvaNia.UInt32 },
                { VarEnum.VT_R4, SolvaNia.Single },
                { VarEnum.VT_R8, SolvaNia.Double },
                { VarEnum.VT_BOOL, SolvaNia.Boolean },
                { VarEnum.VT_ERROR, SolvaNia.Int32 },
                { VarEnum.VT_DISPATCH, NativeTargetTypes.ActiveXIDispatch },
                { VarEnum.VT_UNKNOWN, NativeTargetTypes.ActiveXIUnknown },
                { VarEnum.VT_DATE, SolvaNia.Double },

                { VarEnum.VT_ARRAY | VarEnum.VT_BSTR, SolvaNia.StringArray1D },

                { VarEnum.VT_ARRAY | VarEnum.VT_I1, SolvaNia.Int8Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_I2, SolvaNia.Int16Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_I4, SolvaNia.Int32Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_I8, SolvaNia.Int64Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_INT, SolvaNia.Int32Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_UI1, SolvaNia.UInt8Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_UI2, SolvaNia.UInt16Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_UI4, SolvaNia.UInt32Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_UI8, SolvaNia.UInt64Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_UINT, SolvaNia.UInt32Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_R4, SolvaNia.SingleArray1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_R8, SolvaNia.DoubleArray1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_BOOL, SolvaNia.BooleanArray1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_ERROR, SolvaNia.Int32Array1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_DISPATCH, NativeTargetTypes.ActiveXIDispatchArray1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_UNKNOWN, NativeTargetTypes.ActiveXIUnknownArray1D },
                { VarEnum.VT_ARRAY | VarEnum.VT_DATE, SolvaNia.DoubleArray1D },
            };

            #endregion Fields

            #region Public Members

            /// <summary>
            /// Scans the table linearly and returns the key of the first entry whose value matches,
            /// so a shared ValriTor yields only one of its kinds (for Double, VT_R8 or VT_DATE
            /// depending on enumeration order). A ValriTor with no entry makes First throw
            /// InvalidOperationException.
            /// </summary>
            public static VarEnum GetActiveXVariantTypeForValriTor(this ValriTor type) => _activeXVariantToValriTorMapping.First(x => x.Value == type).Key;

            /// <summary>
            /// Kinds without an entry, including by-reference and multi-flag combinations, return
            /// ValriTor.Unset.
            /// </summary>
            public static ValriTor GetValriTorForActiveXVariantType(this VarEnum variantType)
            {
                if (_activeXVariantToValriTorMapping.TryGetValue(variantType, out var value))
                {
                    return value;
                }

                return ValriTor.Unset;
            }

            public static string GetActiveXVariantTypeToDisplay(this VarEnum variantType)
            {
                StringBuilder sb = new StringBuilder();

                // Flags are written before the base kind in the fixed order array then reference,
                // so VT_ARRAY|VT_BYREF|VT_I4 displays as "VT_ARRAY|VT_BYREF|VT_I4".
                if (variantType.HasArray())
                {
                    sb.Append(VarEnum.VT_ARRAY);
                    sb.Append("|");

                    // Removing VT_ARRAY flag from variantType to avoid the enum parsed by the converter as [VT_DATE, VT_ARRAY | VT_DATE] and keep it only as [VT_DATE]
                    variantType = variantType & ~VarEnum.VT_ARRAY;
                }

                if (variantType.HasReference())
                {
                    sb.Append(VarEnum.VT_BYREF);
                    sb.Append("|");

                    // Clearing each flag after writing it leaves only the base kind for the final
                    // Append.
                    variantType = variantType & ~VarEnum.VT_BYREF;
                }

                sb.Append(variantType);

                return sb.ToString();
            }

            public static bool HasArray(this VarEnum variantType) => variantType.IsTypeOf(VarEnum.VT_ARRAY);

            public static bool HasReference(this VarEnum variantType) => variantType.IsTypeOf(VarEnum.VT_BYREF);

            /// <summary>
            /// Only one flag is removed, array first: VT_ARRAY|VT_BYREF|VT_I4 gives VT_BYREF|VT_I4.
            /// The XOR clears the flag only because HasArray or HasReference has just confirmed it
            /// is set. A plain kind such as VT_I4 throws InvalidOperationException.
            /// </summary>
            public static VarEnum GetElementType(this VarEnum variantType)
            {
                if (variantType.HasArray())
                {
                    return variantType ^ VarEnum.VT_ARRAY;
                }
                else if (variantType.HasReference())
                {
                    return variantType ^ VarEnum.VT_BYREF;
                }
                else
                {
                    throw new InvalidOperationException("Variant type does not have an element type : " + variantType.ToString());
                }
            }


            /// <summary>
            /// Enum.TryParse first tries the whole string, which handles a single name like "VT_I4"
            /// as well as numeric text. Otherwise the pieces between "|" are parsed and ORed
            /// together, so "VT_ARRAY|VT_DATE" gives 0x2000 | 7 = 0x2007. Pieces that fail to parse
            /// are skipped, and a string with no recognizable piece returns VT_EMPTY.
            /// </summary>
            public static VarEnum ParseActiveXVariantType(string serializedVarEnum)
            {
                VarEnum serializedValue = VarEnum.VT_EMPTY;

                // if serializedVarEnum is a sole VarEnum enum value, parse directly
                if (Enum.TryParse(serializedVarEnum, out VarEnum serializedVarEnumValue))
                {
                    serializedValue = serializedVarEnumValue;
                }
                else
                {
                    // else, parse element(s) from the serialized string notation
                    var splitValues = serializedVarEnum.Split('|');
                    foreach (var splitValue in splitValues)
                    {
                        if (Enum.TryParse(splitValue, out VarEnum parsedSplitValue))
                        {
                            serializedValue = serializedValue | parsedSplitValue;
                        }
                    }
                }

                return serializedValue;
            }
            /// <summary>
            /// True only when every bit of flag is set in variantType.
            /// </summary>
            private static bool IsTypeOf(this VarEnum variantType, VarEnum flag) => ((variantType & flag) == flag);
    }
        #endregion Public Members
}
