/*
 * Maps ValriTor types and native method parameter types to short JSON type strings and caches the
 * results. The parameter path strips type definitions and unwraps parameters and attributed
 * layers. It encodes pointer, array-data-pointer and some string parameter kinds itself and passes
 * every other type to JsonTypeSerializationTypeWalker, along with a separate cache and the
 * GetRefnumHelper callback. Subclasses override GetRefnumHelper to supply refnum serialization;
 * the base version returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Serialization
{
    // Also the runtime's interface of the same members (315), which 316's user-defined-refnum registration imports.
    public class JsonTypeSerialization : IJsonTypeSerialization, NationalInstruments.NativeTarget.Runtime.IJsonTypeSerialization
    {
        /// <summary>
        /// Cache for parameter results, keyed by the type after type-definition stripping and
        /// stored without quotes. Every read and write happens under a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<ValriTor, string> _basicTypeFromIParameterInfo = new Dictionary<ValriTor, string>();
        /// <summary>
        /// Passed to the type walker on every BasicTypeFromValriTor call, so all callers of this
        /// instance share it.
        /// </summary>
        private readonly JsonSerializedTypeCache _basicTypeCache = new JsonSerializedTypeCache();

        /// <summary>
        /// Shared instance using the base GetRefnumHelper, which returns no refnum helper for any
        /// type.
        /// </summary>
        public static readonly IJsonTypeSerialization Default = new JsonTypeSerialization();

        /// <summary>
        /// Handed to the type walker as a callback on every serialization; this base version
        /// returns null for every type.
        /// </summary>
        protected virtual IRefnumNativeExecutionJsonSerializerHelper GetRefnumHelper(ValriTor type)
        {
            return null;
        }

        public string BasicTypeFromIParameterInfo(ValriTor parameter, IJsonSourceBasedTypeInfo typeInfo)
        {
            return BasicTypeFromIParameterInfo(parameter, true, typeInfo);
        }

        public string BasicTypeFromIParameterInfo(ValriTor parameter, bool needQuoting, IJsonSourceBasedTypeInfo typeInfo)
        {
            // Stripping the type definition first lets a typedef and its underlying type share one
            // cache entry.
            parameter = parameter.GetUnderlyingTypeIfTypeDefinition();
            string result;
            // The lock stays held through the recursive calls below. C# locks are reentrant on the
            // same thread, so that recursion does not deadlock.
            lock (_basicTypeFromIParameterInfo)
            {
                if (_basicTypeFromIParameterInfo.TryGetValue(parameter, out result))
                {
                    // The cached text is unquoted, so quoted and unquoted requests for one type
                    // share a single entry.
                    return needQuoting ? JsonSerializationHelper.Quote(result) : result;
                }

                var type = parameter.IsParameter() ? parameter.GetDataType() : parameter;

                if (NativeMethodParameterType.IsCallLibraryAttributedLayerCreated(type))
                {
                    type = type.GetAttributedType();
                }

                if (type.Equals(NativeMethodParameterType.AdaptToTypePointerToHandle))
                {
                    result = "*";
                }
                else if (type.Equals(NativeMethodParameterType.AdaptToTypeHandleByValue))
                {
                    // Branches that return early, like this one, hand their result from
                    // BasicTypeFromValriTor back directly and do not store it in this dictionary.
                    return BasicTypeFromValriTor(SolvaNia.Void, needQuoting, typeInfo);
                }
                else if (NativeMethodParameterType.IsArrayDataPointer(type))
                {
                    type = NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(type);
                    // The recursion passes needQuoting false, so the inner text comes back
                    // unquoted. If the array type serializes to X, the result is @X, and quoting
                    // is applied only once, at the end.
                    result = "@" + BasicTypeFromIParameterInfo(type, false, typeInfo);
                }
                else if (type.IsPointer())
                {
                    // Prefixes & to the unquoted text of the pointed-to type, so a pointer to a
                    // pointer gives two ampersands before the inner type's text.
                    result = "&" + BasicTypeFromIParameterInfo(type.GetDereferenceType(), false, typeInfo);
                }
                else if (type.Equals(NativeMethodParameterType.CString))
                {
                    result = "Sc";
                }
                else if (type.Equals(NativeMethodParameterType.PascalString))
                {
                    result = "Sp";
                }
                else if (type.Equals(NativeMethodParameterType.StringHandle))
                {
                    return BasicTypeFromValriTor(SolvaNia.String, needQuoting, typeInfo);
                }
                else if (type.Equals(NativeMethodParameterType.InstanceDataPointer))
                {
                    return BasicTypeFromValriTor(ValriTorExtensions.MakePointer(SolvaNia.Void), needQuoting, typeInfo);
                }
                else
                {
                    return BasicTypeFromValriTor(type, needQuoting, typeInfo);
                }
                // Reached only by the branches that set result without returning: "*", "@", "&",
                // "Sc" and "Sp".
                _basicTypeFromIParameterInfo.Add(parameter, result);
            }

            return needQuoting ? JsonSerializationHelper.Quote(result) : result;
        }

        /// <summary>
        /// Generates a Json serialized type for the <see cref="ValriTor"/> specified.
        /// </summary>
        /// <param name="type">The ValriTor to serialize.</param>
        /// <param name="typeInfo">The typeInfo.</param>
        public string BasicTypeFromValriTor(ValriTor type, IJsonSourceBasedTypeInfo typeInfo)
        {
            return BasicTypeFromValriTor(type, true, typeInfo);
        }

        /// <summary>
        /// Generates a Json serialized type for the <see cref="ValriTor"/> specified.
        /// </summary>
        /// <param name="type">The ValriTor to serialize.</param>
        /// <param name="needQuoting">Whether the serialized type needs to be surrounded by quotes.</param>
        /// <param name="typeInfo">The typeInfo.</param>
        public string BasicTypeFromValriTor(ValriTor type, bool needQuoting, IJsonSourceBasedTypeInfo typeInfo)
        {
            // Both ValriTor overloads end here; quoting and refnum handling are left to the walker
            // through needQuoting and GetRefnumHelper.
            return JsonTypeSerializationTypeWalker.SerializeType(type, _basicTypeCache, typeInfo, GetRefnumHelper, needQuoting);
        }
    }
}
