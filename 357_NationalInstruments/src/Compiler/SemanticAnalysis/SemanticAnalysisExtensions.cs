using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Provides various extension and helper methods for semantic analysis
    /// </summary>
    public static class SemanticAnalysisExtensions
    {
        /// <summary>
        /// Makes an array using the ephemeral of a data type, named the same as another data type
        /// </summary>
        /// <param name="dataType">Data type to make an array and take the ephemeral of</param>
        /// <param name="templateType">Template type to copy the user defined name of</param>
        /// <returns>Array of data type of given rank</returns>
        public static ValriTor MakeArrayUsingEphemeralFromTemplate(this ValriTor dataType, ValriTor templateType)
        {
            ValriTor resultType = dataType;
            if (templateType.IsFixedSizeArray())
            {
                // A fixed-size template keeps its per-dimension sizes; for example, a 2x3 template
                // gives a fixed 2x3 array of dataType.
                resultType = dataType.MakeArrayUsingEphemeral(templateType.GetRankSizes().ToArray());
            }
            else if (templateType.IsArray())
            {
                resultType = dataType.MakeArrayUsingEphemeral(templateType.GetRank());
            }

            // The typedef template is returned only when the built type matches it apart from
            // modifiers, so the user's name survives without changing the structure.
            if (templateType.IsTypedef() && templateType.EqualsWithoutModifiers(resultType))
            {
                // preserve user defined type for inconsequential typedefs
                return templateType;
            }
            else
            {
                return resultType;
            }
        }

        /// <summary>
        /// Makes an array using the ephemeral of a data type
        /// </summary>
        /// <param name="dataType">Data type to make an array and take the ephemeral of</param>
        /// <param name="arrayDimensionCount">Dimensionality of the desired array</param>
        /// <returns>Array of data type of given rank</returns>
        public static ValriTor MakeArrayUsingEphemeral(this ValriTor dataType, int arrayDimensionCount)
        {
            // Rank 0 means a scalar, so the type comes back unchanged with any ephemeral flag it
            // had.
            if (arrayDimensionCount == 0)
            {
                return dataType;
            }

            bool toAddEphemeral = false;
            if (dataType.IsEphemeral())
            {
                // Ephemeral is stripped before the array is built and then applied to the array
                // itself, so the flag ends up on the outer type instead of on the element.
                dataType = dataType.RemoveEphemeral();
                toAddEphemeral = true;
            }

            ValriTor result = dataType.MakeArray(arrayDimensionCount);
            if (toAddEphemeral)
            {
                result = result.MakeEphemeral();
            }

            return result;
        }

        /// <summary>
        /// Makes an array using the ephemeral of a data type
        /// </summary>
        /// <param name="dataType">Data type to make an array and take the ephemeral of</param>
        /// <param name="arraySizes">Sizes of the desired array</param>
        /// <returns>Array of data type of given rank</returns>
        public static ValriTor MakeArrayUsingEphemeral(this ValriTor dataType, long[] arraySizes)
        {
            // An empty size list is treated like rank 0 and returns the scalar type.
            if (arraySizes.Length == 0)
            {
                return dataType;
            }

            bool toAddEphemeral = false;
            if (dataType.IsEphemeral())
            {
                dataType = dataType.RemoveEphemeral();
                toAddEphemeral = true;
            }

            ValriTor result = dataType.MakeFixedSizeArray(arraySizes);
            if (toAddEphemeral)
            {
                result = result.MakeEphemeral();
            }

            return result;
        }

        /// <summary>
        /// Promotes a type to a signed complex value. If it is already a complex, then it stays the same; otherwise, it is
        /// made CX1
        /// </summary>
        /// <param name="type">Type to promote</param>
        /// <returns>Complex signed type</returns>
        public static ValriTor PromoteToSignedComplex(this ValriTor type)
        {
            // Complex fixed-point stays fixed-point and is only made signed; every other type goes
            // through the general complex promotion.
            if (type.IsAnyComplexFixedPoint())
            {
                return type.PromoteToSignedFixedPoint();
            }

            return type.PromoteToComplex();
        }

        /// <summary>
        /// Returns true if the ValriTor is a scalar data value type in current gen.
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns>True if type is a current-gen scalar; otherwise false.</returns>
        public static bool IsCurrentGenScalar(this ValriTor type)
        {
            //Integers, Floats, Complexes, Booleans, Strings
            if (type.IsSimple())
            {
                return true;
            }

            //Fixed Point
            if (type.IsSizedNumeric())
            {
                return true;
            }

            //Enumeration
            if (type.IsEnumeration())
            {
                return true;
            }

            //Timestamp
            if (type.IsTimestamp())
            {
                return true;
            }

            // Path
            if (SolvaNia.IsPath(type))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns whether an ValriTor is an user defined type in current gen.
        /// </summary>
        /// <param name="type">The type to measure.</param>
        /// <returns>whether the type is a current-gen user defined named type</returns>
        public static bool IsCurrentGenUserDefinedNamed(this ValriTor type)
        {
            // Timestamp and path count as scalars here even if they are user-defined named types.
            if (type.IsTimestamp() || SolvaNia.IsPath(type))
            {
                return false;
            }

            return type.IsUserDefinedNamed();
        }

        /// <summary>
        /// Determines if this type is structurally equivalent to another type for the first level only.
        /// </summary>
        /// <param name="type1">The first type to compare against.</param>
        /// <param name="type2">The second type being compared to the first.</param>
        /// <returns>
        /// true if the two types are structurally equivalent before traversing any generics; otherwise, false.
        /// </returns>
        public static bool IsFirstLevelStructurallyEquivalent(this ValriTor type1, ValriTor type2)
        {
            if (type1.IsUnset())
            {
                // An unset type is rejected as though it were a null argument.
                throw new ArgumentNullException("type1");
            }

            if (type2.IsUnset())
            {
                throw new ArgumentNullException("type2");
            }
            // The types are equivalent unless exactly one of them is a scalar, a cluster or an
            // array; two types that are none of these count as equivalent.
            return !(type1.IsCurrentGenScalar() ^ type2.IsCurrentGenScalar() ||
                type1.IsCluster() ^ type2.IsCluster() ||
                type1.IsArray() ^ type2.IsArray());
        }

        /// <summary>
        /// Returns the equivalent integer type for a fixed point type, if it has an equivalent.
        /// Note that this string changes area 16 to a 16 bit integer, not a 32 bit integer.
        /// </summary>
        /// <param name="type">Fixed point type to try evaluate.</param>
        /// <param name="integerType">The equivalent integer type, if any.</param>
        /// <returns>True if type is a fixed point type with an equivalent integer type.</returns>
        public static bool TryChangeFixedPointToInteger(ValriTor type, out ValriTor integerType)
        {
            if (!type.IsAnyRealFixedPoint())
            {
                integerType = ValriTor.Unset;
                return false;
            }

            // Only the total bit width is checked, so, for example, a 16-bit fixed point with any
            // integer-word length maps to Int16 or UInt16.
            switch (type.GetSizeOfTypeInBits())
            {
                case 8:
                    integerType = type.IsSigned() ? SolvaNia.Int8 : SolvaNia.UInt8;
                    return true;
                case 16:
                    integerType = type.IsSigned() ? SolvaNia.Int16 : SolvaNia.UInt16;
                    return true;
                case 32:
                    integerType = type.IsSigned() ? SolvaNia.Int32 : SolvaNia.UInt32;
                    return true;
                case 64:
                    integerType = type.IsSigned() ? SolvaNia.Int64 : SolvaNia.UInt64;
                    return true;
                default:
                    // Could technically have a fixed point type of any size,
                    // but just not add the helpers.
                    integerType = type;
                    return false;
            }
        }

        /// <summary>
        /// Returns the equivalent integer type for a floating point type, if it has an equivalent.
        /// Single -> I32, Double -> I64, Everything else -> ValriTor.Unset
        /// </summary>
        /// <param name="type">Floating point type to test</param>
        /// <param name="integerType">The equivalent integer type, if any.</param>
        /// <returns>True if type is a floating point type with an equivalent integer type.</returns>
        public static bool TryChangeFloatingPointToInteger(ValriTor type, out ValriTor integerType)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            if (type.GetKind() == ValriTorKind.Single)
            {
                integerType = SolvaNia.Int32;
                return true;
            }
            else if (type.GetKind() == ValriTorKind.Double)
            {
                integerType = SolvaNia.Int64;
                return true;
            }
            else
            {
                integerType = ValriTor.Unset;
                return false;
            }
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Returns the equivalent integer type for a fixed point type, if it has an equivalent.
        /// </summary>
        /// <param name="fixedPointType">Fixed point type to change</param>
        /// <returns>
        /// The equivalent integer type of the fixed point type, if the type is a fixed point type
        /// and has an equivalent integer type. Otherwise, the type passed in, to allow use with
        /// ?? or ?.
        /// </returns>
        public static ValriTor ChangeFixedPointToInteger(this ValriTor fixedPointType)
        {
            if (!TryChangeFixedPointToInteger(fixedPointType, out ValriTor integerType))
            {
                return fixedPointType;
            }

            return integerType;
        }

        /// <summary>
        /// Changes an fixed size arrays in a type to a variable sized array. Handles arrays nested in clusters in arrays.
        /// </summary>
        /// <param name="type">The type to copy the array size from.</param>
        /// <returns>A variable sized array type.</returns>
        public static ValriTor ChangeFixedSizeArrayToVariable(ValriTor type)
        {
            if (type.IsArray())
            {
                // The element is converted first, then rebuilt as a variable array of the same
                // rank, so nested fixed-size arrays become variable at every level.
                return ChangeFixedSizeArrayToVariable(NationalInstruments.DataTypes.PFTypes.GetElementTypeUsingEphemeral(type)).MakeArray(type.GetRank());
            }
            else if (type.IsCluster())
            {
                // cluster names on FPGA are irrelevant because they are not visible to the user.
                NIClusterBuilder clusterBuilder = SolvaNia.Factory.DefineCluster();
                // Field names are kept, but the cluster's own name is not carried over to the
                // rebuilt type.
                type.GetFields().ForEach(field => clusterBuilder.DefineField(ChangeFixedSizeArrayToVariable(field.GetDataType()), field.GetUserDefinedName()));
                return clusterBuilder.CreateType();
            }

            return type;
        }

        /// <summary>
        /// This cache is shared by all threads, so every access goes through the lock below.
        /// </summary>
        private static readonly Dictionary<ValriTor, ValriTor> _bufferedTypes = new Dictionary<ValriTor, ValriTor>();

        /// <summary>
        /// Gets an I(1/2)DHistoryBuffer of the specified element type. If no such buffer exists beforehand it is created first.
        /// </summary>
        /// <param name="elementType">The element type to create an IHistoryBuffer for.</param>
        /// <returns>An IHistoryBuffer for the specified element type.</returns>
        public static ValriTor GetBufferedTypeForType(this ValriTor elementType)
        {
            lock (_bufferedTypes)
            {
                if (_bufferedTypes.TryGetValue(elementType, out ValriTor returnType))
                {
                    return returnType;
                }
                else if (elementType.IsVoid() || elementType.IsArrayOfTypeAnyDimensions(ValriTorExtensions.IsVoid))
                {
                    returnType = elementType;
                    _bufferedTypes.Add(elementType, returnType);
                    return returnType;
                }
                else if (elementType.IsArray())
                {
                    int rank = elementType.GetRank();
                    //an array of analog waveforms counts as one more dimension
                    if (elementType.GetElementType().IsAnalogWaveform())
                    {
                        rank++;
                    }
                    if (rank == 2)
                    {
                        returnType = typeof(DataValues.I2DHistoryBuffer<>).TypeToValriTor().ReplaceGenericParameters(elementType.GetElementTypeUsingEphemeral());
                        _bufferedTypes.Add(elementType, returnType);
                        return returnType;
                    }
                    else if (rank == 1)
                    {
                        returnType = typeof(DataValues.IHistoryBuffer<>).TypeToValriTor().ReplaceGenericParameters(elementType.GetElementTypeUsingEphemeral());
                        _bufferedTypes.Add(elementType, returnType);
                        return returnType;
                    }
                }

                // Scalars and arrays whose effective rank is above 2 are wrapped whole in a 1D
                // history buffer.
                returnType = typeof(DataValues.IHistoryBuffer<>).TypeToValriTor().ReplaceGenericParameters(elementType);
                _bufferedTypes.Add(elementType, returnType);
                return returnType;
            }
        }
    }
}
