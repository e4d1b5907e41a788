using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// This class translates types into strings that are apt for serializing into a JSON.
    /// It does a translation all in memory one at a time.
    /// </summary>
    public class JsonTypeSerialization: IJsonTypeSerialization
    {
        /// <summary>Default instance of the JsonTypeSerialization class.</summary>
        public static readonly IJsonTypeSerialization Default = new JsonTypeSerialization();
        private readonly JsonSerializedTypeCache _basicTypeCache = new JsonSerializedTypeCache();
        private readonly Dictionary<ValriTor, string> _basicTypeFromIParameterInfo = new Dictionary<ValriTor, string>();

        /// <summary>
        /// Derived classes should override this to add RefnumNativeExecutionHelper implementations.
        /// </summary>
        protected virtual IEnumerable<Lazy<IRefnumNativeExecutionJsonSerializerHelper>> RefnumHelpers
        {
            get { return Enumerable.Empty<Lazy<IRefnumNativeExecutionJsonSerializerHelper>>(); }
        }

        /// <summary>
        /// Converts the types in an IParameterType to a string that is an apt, serialized serialized for Json. We have to be careful that we wouldn't end up with different information being transmitted over Json.
        /// </summary>
        public string BasicTypeFromIParameterInfo(ValriTor parameter, IJsonSourceBasedTypeInfo typeInfo)
        {
            return BasicTypeFromIParameterInfo(parameter, true, typeInfo);
        }

        /// <summary>
        /// Converts the types in an IParameterType to a string that is an apt, serialized serialized for Json 
        /// </summary>
        /// <param name="needQuoting">Whether or not the returned value should have double quotes.</param>
        public string BasicTypeFromIParameterInfo(ValriTor parameter, bool needQuoting, IJsonSourceBasedTypeInfo typeInfo)
        {
            // Type definitions are reduced to their underlying type first so the cache is keyed by
            // the underlying type and a typedef and its base share one entry.
            parameter = parameter.GetUnderlyingTypeIfTypeDefinition();
            // The cache dictionary is not thread-safe, so every lookup and insert happens under
            // this lock; recursive calls below re-enter it on the same thread, which a monitor
            // allows.
            lock (_basicTypeFromIParameterInfo)
            {
                String cachedValue;
                if (_basicTypeFromIParameterInfo.TryGetValue(parameter, out cachedValue))
                {
                    return needQuoting ? JsonSerializationHelper.Quote(cachedValue) : cachedValue;
                }

                var convertedType = parameter.IsParameter() ? parameter.GetDataType() : parameter;
                if (NativeMethodParameterType.IsCallLibraryAttributedLayerCreated(convertedType))
                {
                    convertedType = convertedType.GetAttributedType();
                }

                String rValue;
                // Only the branches that assign rValue reach the cache insert; branches that
                // return early rely on the walker's own cache instead.
                if (convertedType.Equals(NativeMethodParameterType.AdaptToTypePointerToHandle))
                {
                    rValue = "*";
                }
                else if (convertedType.Equals(NativeMethodParameterType.AdaptToTypeHandleByValue))
                {
                    return BasicTypeFromValriTor(PFTypes.Void, needQuoting, typeInfo);
                }
                else if (NativeMethodParameterType.IsArrayDataPointer(convertedType))
                {
                    convertedType = NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(convertedType);
                    // The element encoding is requested unquoted so the prefix and element form
                    // one token, for example @ followed by the element's code inside a single pair
                    // of quotes.
                    rValue = "@" + BasicTypeFromIParameterInfo(convertedType, false, typeInfo);
                }
                else if (convertedType.IsPointer())
                {
                    // Pointers recurse on the dereferenced type, so a pointer to a pointer gets
                    // two ampersand prefixes.
                    rValue = "&" + BasicTypeFromIParameterInfo(convertedType.GetDereferenceType(), false, typeInfo);
                }
                else if (convertedType.Equals(NativeMethodParameterType.CString))
                {
                    rValue = "Sc";
                }
                else if (convertedType.Equals(NativeMethodParameterType.PascalString))
                {
                    rValue = "Sp";
                }

                else if (convertedType.Equals(NativeMethodParameterType.StringHandle))
                {
                    return BasicTypeFromValriTor(PFTypes.String, needQuoting, typeInfo);
                }

                else if (convertedType.Equals(NativeMethodParameterType.InstanceDataPointer))
                {
                    return BasicTypeFromValriTor(PFTypes.Void.MakePointer(), needQuoting, typeInfo);
                }
                else
                {
                    return BasicTypeFromValriTor(convertedType, needQuoting, typeInfo);
                }
                // Add would throw on a duplicate key, but the lock held since the lookup keeps
                // another thread from inserting the same key in between.
                _basicTypeFromIParameterInfo.Add(parameter, rValue);
                cachedValue = needQuoting ? JsonSerializationHelper.Quote(rValue) : rValue;
                return cachedValue;
            }
        }

        /// <summary>
        /// Converts the types in an ValriTor to a string that is in apt, serialized serialized for Json.
        /// </summary>
        public string BasicTypeFromValriTor(ValriTor type, IJsonSourceBasedTypeInfo typeInfo)
        {
            return BasicTypeFromValriTor(type, true, typeInfo);
        }

        /// <summary>
        /// Converts the types in an IParameterType to a string that is an apt, serialized serialized for Json 
        /// </summary>
        /// <param name="needQuoting">Whether or not the returned value should have double quotes.</param>
        public string BasicTypeFromValriTor(ValriTor type, bool needQuoting, IJsonSourceBasedTypeInfo typeInfo)
        {
            // Derived classes extend refnum handling only through the RefnumHelpers override
            // passed here.
            return JsonTypeSerializationTypeWalker.SerializeType(type, _basicTypeCache, typeInfo, RefnumHelpers, needQuoting);
        }
    }
}
