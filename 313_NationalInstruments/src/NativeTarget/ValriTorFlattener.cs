using System;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.DataTypes;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Utility for converting SolvaNia to strings (and back).
    /// One ValriTorFlattener object should be used to create multiple strings.
    /// </summary>
    public sealed class ValriTorFlattener : ITargetTypeSerializer, IDisposable
    {        
        /// <summary>When specifying the major version to flatten, use -1 for the current version.</summary>
        public const int CurrentApplicationVersion = -1;
            
        /// <summary>
        /// The major application version that flattened variant data is generated for.
        /// </summary>
        private readonly int _majorApplicationVersion;

        /// <summary>
        /// The default context used when creating strings.
        /// </summary>
        private LocalNativeExecutionTarget _defaultContextWrapper;

        /// <summary>
        /// The JSON type serializer used for plugin types.
        /// </summary>
        private IJsonTypeSerialization _typeSerializer;

        /// <summary>
        /// Instantiates a ValriTorFlattener
        /// </summary>
        public ValriTorFlattener() : this(CurrentApplicationVersion, JsonTypeSerialization.Default) { }

        /// <summary>
        /// Instantiates a ValriTorFlattener
        /// </summary>
        /// <param name="serializer">Json serialization.</param>
        public ValriTorFlattener(IJsonTypeSerialization serializer) : this(CurrentApplicationVersion, serializer) { }
        
        /// <summary>
        /// Instantiates a ValriTorFlattener
        /// </summary>
        /// <param name="majorApplicationVersion">The major version of the hosting app (we have to handle old versions too).</param>
        /// <param name="serializer">Json serializer implementation.</param>
        public ValriTorFlattener(int majorApplicationVersion, IJsonTypeSerialization serializer)
        {
            // -1, CurrentApplicationVersion, means the current version. It is passed unchanged to
            // variant flattening.
            _majorApplicationVersion = majorApplicationVersion;
            // A null serializer falls back to the default, so _typeSerializer is non-null until
            // Dispose.
            _typeSerializer = serializer ?? JsonTypeSerialization.Default;

            // One local execution target with no name, no TdInfo file, an empty path and constant
            // callbacks. Every instance method flattens against its context, so reusing one
            // flattener for many strings avoids repeating this setup.
            _defaultContextWrapper = new LocalNativeExecutionTarget(
                QualifiedName.Empty, 
                (Composition.ICompositionHost)null, 
                string.Empty /*tdInfoPath*/, 
                null, 
                () => string.Empty, 
                () => false, 
                DefaultRuntimeComponentManager.Instance);
            // Must run before LVContext is used by any instance method. Dispose(true) pairs it
            // with Uninitialize.
            _defaultContextWrapper.Initialize();
        }

        /// <summary>
        /// Finalizes an instance of the ValriTorFlattener class.
        /// </summary>
        ~ValriTorFlattener()
        {
            // false releases nothing. Uninitialize runs only through Dispose().
            Dispose(false);
        }

        /// <summary>
        /// Disposes the object 
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once disposed, the finalizer has nothing to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs freeing memory of the underlying memory of the object
        /// </summary>
        /// <param name="isDisposing">if it is managed or not</param>
        private void Dispose(bool isDisposing)
        {
            // Managed objects are touched only on the Dispose() path. The finalizer path must not
            // use other managed objects.
            if (isDisposing)
            {
                _defaultContextWrapper?.Uninitialize();
                _defaultContextWrapper = null;
                _typeSerializer = null;
            }
        }
        
        /// <summary>
        /// Flatten an ValriTor as wire data.
        /// </summary>
        /// <param name="context">LV Runtime Context</param>
        /// <param name="serializer">Json serialization.</param>
        /// <param name="type">The type to serialize.</param>
        /// <param name="overrideTopLevelTypeName">An optional name to rename the outermost layer with.</param>
        /// <returns>The serialized data.</returns>
        public static byte[] Flatten(
            NativeLVContext context,
            IJsonTypeSerialization serializer,
            ValriTor type,
            string overrideTopLevelTypeName)
        {
            // Two stages: the type is serialized to JSON with the given serializer, then native
            // code flattens that JSON under the chosen top-level name.
            string json = JsonSerializer.SerializeValriTor(type, serializer);
            return ValriTorFlattenerInterop.FlattenJsonEncodedType(context, json, GetTopLevelName(type, overrideTopLevelTypeName));
        }
        
        /// <summary>
        /// Unflatten wire data to an ValriTor.
        /// </summary>
        /// <param name="context">LV Runtime Context</param>
        /// <param name="typeSerializer">Json serialization.</param>
        /// <param name="flattenedType">Serialized data to deserialize.</param>
        /// <returns>Deserialized ValriTor. </returns>
        public static ValriTor Unflatten(NativeLVContext context, IJsonTypeSerialization typeSerializer, byte[] flattenedType)
        {
            return ValriTorFlattenerInterop.Unflatten(context, typeSerializer, flattenedType);
        }

        /// <summary>
        /// Flatten an ValriTor as wire data with the added Variant information.
        /// </summary>
        /// <param name="type">The type that should be encoded.</param>
        /// <param name="overrideTopLevelTypeName">An optional top-level name to use for the outermost type.</param>
        /// <returns>Wire data for the ValriTor encoded as a LabVIEW Variant (with flattened type)</returns>
        public byte[] FlattenAsVariant(ValriTor type, string overrideTopLevelTypeName)
        {
            // Uses this instance's context, serializer and major version.
            return FlattenAsVariant(
                _defaultContextWrapper.LVContext,
                type,
                _typeSerializer,
                overrideTopLevelTypeName,
                _majorApplicationVersion);
        }
        
        /// <summary>
        /// Flatten an ValriTor as wire data with the added Variant information.
        /// </summary>
        /// <param name="context">A LabVIEW context object.</param>
        /// <param name="type">The type that should be encoded.</param>
        /// <param name="overrideTopLevelTypeName">An optional top-level name to use for the outermost type.</param>
        /// <param name="typeSerializer">An implementation of JSON type serializer.</param>
        /// <returns>Wire data for the ValriTor encoded as a LabVIEW Variant (with flattened type).</returns>
        public static byte[] FlattenAsVariant(
            NativeLVContext context,
            ValriTor type,
            string overrideTopLevelTypeName,
            IJsonTypeSerialization typeSerializer)
        {
            // Always flattens for the current version. The private overload takes serializer
            // before the name, unlike this one.
            return FlattenAsVariant(context, type, typeSerializer, overrideTopLevelTypeName, CurrentApplicationVersion);
        }

        /// <summary>
        /// Flatten an ValriTor as wire data with the added Variant information.
        /// </summary>
        /// <param name="context">A LabVIEW context object.</param>
        /// <param name="type">The type that should be encoded.</param>
        /// <param name="serializer">An implementation of JSON type serializer.</param>
        /// <param name="overrideTopLevelTypeName">An optional top-level name to use for the outermost type.</param>
        /// <param name="majorApplicationVersion">The application version that this should represent (used when we introduce new types).</param>
        /// <returns>Wire data for the ValriTor encoded as a LabVIEW Variant (with flattened type).</returns>
        private static byte[] FlattenAsVariant(
            NativeLVContext context,
            ValriTor type,
            IJsonTypeSerialization serializer,
            string overrideTopLevelTypeName,
            int majorApplicationVersion)
        {
            // Only serializer is verified here. context and type go straight on to the serializer
            // and native call.
            Verifier.VerifyArgumentIsNotNull(serializer, nameof(serializer));
            string json = NationalInstruments.NativeTarget.Compiler.JsonSerializer.SerializeValriTor(type, serializer);
            // Examples: override "X" gives "X". Override "" gives "". Null override on a
            // user-defined named type "Foo" gives "Foo". Null override on an unnamed type gives
            // "".
            string topLevelName = GetTopLevelName(type, overrideTopLevelTypeName);
            return ValriTorFlattenerInterop.FlattenJsonEncodedTypeAsTypedVariant(
                context, 
                json, 
                topLevelName, 
                majorApplicationVersion);
        }

        /// <summary>
        /// Get the type from a wire value.
        /// </summary>
        /// <param name="flattenedVariant">Flattened variant data with embedded type.</param>
        /// <returns>The extracted type.</returns>
        public ValriTor ExtractTypeFromFlattenedVariant(byte[] flattenedVariant)
        {
            return ExtractTypeFromFlattenedVariant(
                _defaultContextWrapper.LVContext,
                _typeSerializer, 
                flattenedVariant);
        }
        
        /// <summary>
        /// Get the type from a wire value.
        /// </summary>
        /// <param name="context">LV context that includes all of the plugin types.</param>
        /// <param name="typeSerializer">Json serialization.</param>
        /// <param name="flattenedVariant">Flattened variant data with embedded type.</param>
        /// <returns>The extracted type.</returns>
        public static ValriTor ExtractTypeFromFlattenedVariant(
            NativeLVContext context,
            IJsonTypeSerialization typeSerializer,
            byte[] flattenedVariant)
        {
            // The variant's type comes back wrapped in a typedef. Exactly one layer is removed
            // below, unless the type is a plugin or encapsulated type; those keep their typedef.
            var type = ValriTorFlattenerInterop.ExtractTypeFromFlattenedVariant(context, typeSerializer, flattenedVariant);

            // remove the wrapped typedef for variants 
            if (type.IsTypedef() && !type.IsPluginType() && !type.IsEncapsulated())
            {
                // Only unwrap typedefs.
                type = type.GetUnderlyingType();
            }

            return type;
        }
        
        /// <summary>
        /// Applies a transform to the ValriTor name (if not null) or if it is null then to underlying type name.
        /// If underlying type name is null, returns string.Empty.
        /// </summary>
        /// <param name="type">The type that may change name.</param>
        /// <param name="overrideName">The name to use. If null, will try using the underlying type's name.</param>
        /// <returns>The transformed type.</returns>
        private static string GetTopLevelName(ValriTor type, string overrideName)
        {
            string newName = overrideName;
            // Only null falls back to the type's name. An empty override is used as is.
            if (overrideName == null)
            {
                // Types without a user-defined name yield an empty string, never null, so the
                // native flatten calls always receive a string.
                if (!type.IsUserDefinedNamed())
                {
                    return string.Empty;
                }

                newName = type.GetName();
            }

            return newName;
        }

        /// <summary>
        /// Create a run-time encoding for a concrete type (an ordered list of 
        /// DataItems each with an appropriate type tag).
        /// </summary>
        /// <param name="type">
        /// The LabVIEW Type. 
        /// </param>
        /// <param name="topLevelTypeName">Optional value to replace an existing name of the type.</param>
        /// <returns>The created string.</returns>
        public string CreateRuntimeTypeString(ValriTor type, string topLevelTypeName)
        {                            
            // Base64 of the flattened bytes, for example 3 bytes become 4 characters. The result
            // is the flattenedType input for UnflattenToManagedData.
            return Convert.ToBase64String(
                Flatten(
                    _defaultContextWrapper.LVContext,
                    _typeSerializer, 
                    type, 
                    topLevelTypeName));
        }

        /// <summary>
        /// Create a string with the wire data for a value of a given type.
        ///
        /// This is the compiler's implementation of "To String" or "Flatten to String" as it exists in LabVIEW.
        /// Use this to create a Base64 encoded string that contains a concrete run-time wire value.
        /// </summary>
        /// <param name="type">The type of the value to write.</param>
        /// <param name="value">The managed value to serialize as wire data.</param>
        /// <returns>A new string representing the run-time equivalent of the object.</returns>
        public string CreateRuntimeValueString(ValriTor type, object value)
        {
            // A new marshal is made per call, bound to this flattener's context and serializer.
            NativeCompilerMarshal marshal = new NativeCompilerMarshal(
                NativeExecutionLibrary.Instance, _typeSerializer, _defaultContextWrapper.LVContext);

            using (NativeDataType nType = NativeDataTypeFactory.FromValriTor(
                type, _typeSerializer, NativeExecutionLibrary.Instance, _defaultContextWrapper.LVContext))
            {
                // value must be a managed object that fits type. The marshal writes it into native
                // memory laid out as nType, and the flattening below reads from there.
                var pointer = marshal.WriteIntoNativeHandle(nType, value);

                try
                {
                    return Convert.ToBase64String(
                        NativeExecutionLibraryRestricted.FlattenTdrData(nType, pointer));
                }
                finally
                {
                    // The handle belongs to this method: its contents, then the handle, are released.
                    NativeExecutionLibrary.Instance.DeflateNativeData(nType, pointer);
                    NativeExecutionLibrary.Instance.DSDisposePointer(pointer);
                }
            }
        }
        
        /// <summary>
        /// Unflattens a value with the given type.
        /// </summary>
        /// <param name="flattenedType">
        /// A run-time flattened type string (created using CreateRuntimeTypeString)
        /// </param>
        /// <param name="flattenedValue">
        /// A Base64 encoding of flattened wire data.
        /// </param>
        /// <returns>
        /// A deserialized object.
        /// </returns>
        public object UnflattenToManagedData(string flattenedType, string flattenedValue)
        {
            var context = _defaultContextWrapper.LVContext;
            NativeCompilerMarshal marshal = new NativeCompilerMarshal(
                NativeExecutionLibrary.Instance, 
                _typeSerializer,
                context);

            // Both strings must be Base64, otherwise FormatException is thrown. The value is
            // decoded before the type.
            var flatData = Convert.FromBase64String(flattenedValue);
            var flatType = Convert.FromBase64String(flattenedType);

            // The type is disposed when this block ends, after the inner buffer's block.
            using (NativeDataType type = NativeExecutionLibrary.Instance.UnflattenNativeDataType(context, flatType))
            {
                // The buffer is allocated first because the unflatten call writes into an existing
                // buffer.
                IntPtr tdrData = NativeExecutionLibraryRestricted.AllocateTdrDataBuffer(type, false);
                try
                {
                    // Reads the whole flattened value from offset 0.
                    NativeExecutionLibraryRestricted.UnflattenDataToTdrDataPointer(flatData, flatData.Length, 0, type, tdrData);

                    // GetManagedValue runs before the buffer is disposed. Only the returned managed
                    // object outlives this block.
                    using (NativeDataBuffer buffer = NativeDataBuffer.CreateNativeDataBuffer(marshal, tdrData, type))
                    {
                        return buffer.GetManagedValue();
                    }
                }
                finally
                {
                    // The buffer copies the data, so the allocated one is released here, also when
                    // the unflatten call throws.
                    NativeExecutionLibrary.Instance.DeflateNativeData(type, tdrData);
                    NativeExecutionLibrary.Instance.DSDisposePointer(tdrData);
                }
            }
        }
    }
}
