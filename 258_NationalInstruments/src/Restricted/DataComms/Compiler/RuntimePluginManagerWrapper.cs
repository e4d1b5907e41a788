/*
 * Asks the native DataComms runtime which plugin matches a resource configuration, and lists the
 * plugin descriptors found in the descriptors folder. GetPluginName builds a native configuration
 * through CreateConfiguration, which marshals each property into a native handle and registers it
 * with RequestProperty. It then queries the plugin name and deletes the configuration. Results are
 * memoized in a dictionary the caller supplies, and native handles are released in finally blocks.
 * Errors pass through a ref int, so once a code is negative the later property requests are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.Restricted.DataComms.Compiler
{
    /// <summary>
    /// Holds no state except the lazily computed descriptors path; callers supply the cache and the
    /// composition host.
    /// </summary>
    internal static class RuntimePluginManagerWrapper
    {
        //it is important that the descriptors are loaded from a folder different from the udr location. This is because both RPM and UDR pick the plugin from the first folder they locate the dlls in.
        public const string RPM = @"Imports\datacomms\Win64";
        public const string DeploymentDirectory = "Win64";
        /// <summary>
        /// Relative to the assembly directory; PluginDescriptorsFolderAbsolutePath resolves it.
        /// </summary>
        public const string PluginsDescriptorsDirectory = DeploymentDirectory + @"\datacomms\"; //this path is used in RT targets.

        /// <summary>
        /// Cached result of PluginDescriptorsFolderAbsolutePath; null until first access.
        /// </summary>
        private static string _descriptorsAbsolutePath;

        /// <summary>
        /// Returns the plugin name for a configuration, or null when the native lookup reports an
        /// error. Only successful lookups are stored, so a failed configuration is queried again on
        /// the next call.
        /// </summary>
        public static string GetPluginName(ResourceConfiguration configuration, Dictionary<ResourceConfiguration, string> cache, ICompositionHost host)
        {
            string result;
            var cacheConfig = new ResourceConfiguration(configuration);
            // The key has InitialValue cleared, so the initial value plays no part in the lookup.
            cacheConfig.InitialValue = null;

            if (cache.TryGetValue(cacheConfig, out result))
                return result;

            NativeDataType nativeType = null;
            var initialValueBuffer = IntPtr.Zero;
            var configurationRefnum = UIntPtr.Zero;
            // The native call writes the name into this buffer; bufferSize tells it the capacity
            // of 256 characters.
            var bufferSize = 256;
            var buffer = new StringBuilder(bufferSize);
            var error = 0;

            try
            {
                NativeRuntimeExecutionLibrary.VerifyLoaded();
                // True sends only Required properties. nativeType, initialValueBuffer and
                // configurationRefnum come back to this method, which releases them in the finally
                // block even when a later step throws.
                error = CreateConfiguration(cacheConfig, true, host, out nativeType, out initialValueBuffer, out configurationRefnum);

                // The path goes over as NUL-terminated UTF-8, and any error left by
                // CreateConfiguration is passed in through the ref parameter.
                NativeMethods.ni_datacomms_GetPluginName(GetUtf8Bytes(PluginDescriptorsFolderAbsolutePath), configurationRefnum, buffer, bufferSize, ref error);
                if (error == 0)
                    cache[cacheConfig] = buffer.ToString();
            }
            finally
            {
                // Releases the marshaled value, then its native type, then the native
                // configuration; DeleteConfiguration does nothing when no refnum was defined.
                DisposeIfNotNull(initialValueBuffer);
                nativeType?.Dispose();
                var deleteError = DeleteConfiguration(configurationRefnum);
                if (error == 0)
                    error = deleteError;
            }

            // Reads the cache rather than the buffer, so after an error nothing was stored and
            // null is returned.
            if (cache.TryGetValue(cacheConfig, out result))
                return result;
            return null;
        }

        /*
         * Configuration properties are in total a subset of those set during runtime.
         * "Required" properties are common, "Optional" are a subset of remaining runtime properties.
         * Checkout the relevant plugin implementation for details.
         * 
         * All other properties will be considered "Extra".
         */

        private static int CreateConfiguration(ResourceConfiguration configuration, bool useOnlyRequiredProperties, ICompositionHost host, out NativeDataType nativeType, out IntPtr initialValueBuffer, out UIntPtr configurationRefnum)
        {
            // Defines a native configuration and registers each property with its usage. With
            // useOnlyRequiredProperties set, only Required properties are sent, and the type's
            // default value is marshaled instead of the initial value.
            var error = 0;
            configurationRefnum = UIntPtr.Zero;

            nativeType = null;
            initialValueBuffer = IntPtr.Zero;

            var linkingRoleBuffer = IntPtr.Zero;
            var deterministicBuffer = IntPtr.Zero;
            var writeAccessBuffer = IntPtr.Zero;
            var accessBuffer = IntPtr.Zero;
            var paradigmBuffer = IntPtr.Zero;
            var pluginNameBuffer = IntPtr.Zero;
            var scopeBuffer = IntPtr.Zero;
            var timestampBuffer = IntPtr.Zero;
            var extraBuffer = IntPtr.Zero;

            // The plugin name is Required only when a real name is set; a null name or the
            // localized no-plugin display name makes it Optional, and then the check below never
            // sends it. Timestamp and deterministic access become Required only when enabled.
            var pluginNameUsage = configuration.PluginName == null || configuration.PluginName == LocalizedStrings.DataCommsCatalogConstants_NoPluginDisplayName ? PropertyUsage.Optional : PropertyUsage.Required;
            var timestampUsage = configuration.Timestamp ? PropertyUsage.Required : PropertyUsage.Optional;
            var deterministicPropertyUsage = configuration.HasDeterministicAccess ? PropertyUsage.Required : PropertyUsage.Optional;

            NativeDataType stringType = null;
            NativeDataType int32Type = null;
            NativeDataType boolType = null;

            try
            {
                // Native descriptors for the three scalar types used by the fixed and extra
                // properties; the finally block disposes them.
                var jsonSerializer = host.GetSharedExportedValue<IJsonTypeSerialization>();
                stringType = NativeDataTypeFactory.FromValriTorForExecution(PFTypes.String, jsonSerializer);
                int32Type = NativeDataTypeFactory.FromValriTorForExecution(PFTypes.Int32, jsonSerializer);
                boolType = NativeDataTypeFactory.FromValriTorForExecution(PFTypes.Boolean, jsonSerializer);
                var marshaler = new NativeMarshal(NativeRuntimeExecutionLibrary.Instance, host.GetSharedExportedValues<IRefnumNativeDataTypeToValriTorExecutionHelper>());

                /*
                 * Type cannot be serialized as type when fixed arrays are used.
                 * They must be converted to variable arrays, with no dimensions defined.
                 */
                if (configuration.DataType != ValriTor.Unset)
                {
                    var portableDatatype = configuration.DataType.IsOrContainsFixedSizeArray() ? NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisExtensions.ChangeFixedSizeArrayToVariable(configuration.DataType) : configuration.DataType;
                    nativeType = NativeDataTypeFactory.FromValriTorForExecution(portableDatatype, jsonSerializer);

                    // The initial value is written only in full mode and only when it is valid for
                    // the data type; otherwise the type's default value fills the buffer.
                    if (!useOnlyRequiredProperties && DfirBuilderHelper.IsValidInitialValue(configuration.DataType, configuration.InitialValue))
                        initialValueBuffer = marshaler.WriteIntoNativeHandle(nativeType, configuration.InitialValue);
                    else
                        initialValueBuffer = marshaler.WriteIntoNativeHandle(nativeType, configuration.DataType.CreateDefaultValue());
                }

                // A negative code here makes every later RequestProperty return without a native
                // call, though the marshaling overload still allocates its buffer, which finally
                // then frees.
                error = NativeMethods.ni_datacomms_DefineConfiguration(ref configurationRefnum);

                if (nativeType != null && initialValueBuffer != IntPtr.Zero)
                {
                    // The data type is always Required. The initial value reuses the same buffer
                    // and is Optional, so it is sent only in full mode.
                    RequestProperty(configurationRefnum, DataCommsConstants.RequestDataType, nativeType, initialValueBuffer, PropertyUsage.Required, ref error);

                    if (!useOnlyRequiredProperties)
                        RequestProperty(configurationRefnum, DataCommsConstants.RequestInitialValue, nativeType, initialValueBuffer, PropertyUsage.Optional, ref error);
                }

                // Example with useOnlyRequiredProperties true and Timestamp false: linking role,
                // access, write access and timestamp are skipped, and paradigm and scope are sent.
                // Deterministic access and plugin name are sent only when made Required above.
                RequestProperty(configurationRefnum, DataCommsConstants.LinkingRoleEndpointPropertyName, marshaler, int32Type, (int)configuration.LinkingRole, ref linkingRoleBuffer,
                    useOnlyRequiredProperties, PropertyUsage.Optional, ref error);

                RequestProperty(configurationRefnum, DataCommsConstants.RequestAccess, marshaler, int32Type, (int)configuration.Access, ref accessBuffer,
                    useOnlyRequiredProperties, PropertyUsage.Optional, ref error);

                RequestProperty(configurationRefnum, DataCommsConstants.RequestDeterministicAccess, marshaler, boolType, configuration.HasDeterministicAccess, ref deterministicBuffer,
                    useOnlyRequiredProperties, deterministicPropertyUsage, ref error);

                // Paradigm is sent as its enum name string, for example Stream, while linking
                // role, access and scope are sent as Int32 values.
                RequestProperty(configurationRefnum, DataCommsConstants.RequestParadigm, marshaler, stringType, configuration.Paradigm.ToString(), ref paradigmBuffer,
                    useOnlyRequiredProperties, PropertyUsage.Required, ref error);

                if (pluginNameUsage == PropertyUsage.Required)
                    RequestProperty(configurationRefnum, DataCommsConstants.RequestPluginName, marshaler, stringType, configuration.PluginName ?? string.Empty, ref pluginNameBuffer,
                        useOnlyRequiredProperties, pluginNameUsage, ref error);

                RequestProperty(configurationRefnum, DataCommsConstants.RequestScope, marshaler, int32Type, (int)configuration.Scope, ref scopeBuffer,
                    useOnlyRequiredProperties, PropertyUsage.Required, ref error);

                RequestProperty(configurationRefnum, DataCommsConstants.RequestTimestamp, marshaler, boolType, configuration.Timestamp, ref timestampBuffer,
                    useOnlyRequiredProperties, timestampUsage, ref error);

                RequestProperty(configurationRefnum, DataCommsConstants.RequestWriteAccess, marshaler, boolType, configuration.SupportsRemoteWrite, ref writeAccessBuffer,
                    useOnlyRequiredProperties, PropertyUsage.Optional, ref error);

                // Extra properties are tuples of name, value and usage; in required-only mode,
                // those not marked Required are filtered out.
                foreach (var extra in configuration.ExtraProperties.Where(p => useOnlyRequiredProperties ? p.Item3 == PropertyUsage.Required : true))
                {
                    NativeDataType extraNativeType;
                    if (extra.Item2 is int)
                    {
                        extraNativeType = int32Type;
                    }
                    else if (extra.Item2 is bool)
                    {
                        extraNativeType = boolType;
                    }
                    else if (extra.Item2 is string)
                    {
                        extraNativeType = stringType;
                    }
                    else continue; // no other types are supported

                    // Each extra buffer is freed right after its request and the variable is reset
                    // to zero, so the finally block frees only a buffer left over when an
                    // exception interrupts the loop.
                    extraBuffer = marshaler.WriteIntoNativeHandle(extraNativeType, extra.Item2);
                    RequestProperty(configurationRefnum, extra.Item1, extraNativeType, extraBuffer, extra.Item3, ref error);
                    DisposeIfNotNull(extraBuffer);
                    extraBuffer = IntPtr.Zero;
                }
            }
            finally
            {
                // JSON types must be disposed manually
                stringType?.Dispose();
                int32Type?.Dispose();
                boolType?.Dispose();

                // nativeType and initialValueBuffer are not freed here; they are out parameters
                // that the caller releases.
                DisposeIfNotNull(linkingRoleBuffer);
                DisposeIfNotNull(accessBuffer);
                DisposeIfNotNull(deterministicBuffer);
                DisposeIfNotNull(paradigmBuffer);
                DisposeIfNotNull(pluginNameBuffer);
                DisposeIfNotNull(writeAccessBuffer);
                DisposeIfNotNull(scopeBuffer);
                DisposeIfNotNull(timestampBuffer);
                DisposeIfNotNull(extraBuffer);
            }

            // Holds the result of the last native call made, which is the first negative code if
            // any request failed, because later requests are skipped.
            return error;
        }

        /// <summary>
        /// Zero means the handle was never allocated, so it is skipped.
        /// </summary>
        public static void DisposeIfNotNull(IntPtr buffer)
        {
            if (buffer != IntPtr.Zero)
                NativeRuntimeExecutionLibrary.Instance.DSDisposeHandle(buffer);
        }

        /// <summary>
        /// Registers one marshaled property. It returns at once if an earlier step left a negative
        /// error; otherwise it replaces error with the native result. PropertyUsage is passed as
        /// its int value: Required is 0 and Optional is 1.
        /// </summary>
        unsafe private static void RequestProperty(UIntPtr configurationRefnum, string propertyName, NativeDataType nativeType, IntPtr buffer, PropertyUsage propertyUsage, ref int error)
        {
            if (error < 0)
                return;

            error = NativeMethods.ni_datacomms_RequestPropertyStaticTag(configurationRefnum, GetUtf8Bytes(propertyName), nativeType.TdrPointer, (void*)buffer, (int)propertyUsage);
        }

        /// <summary>
        /// Marshals value into buffer and registers it only when ShouldRequestProperty allows;
        /// buffer is passed by ref so the caller's finally block can free it.
        /// </summary>
        private static void RequestProperty(UIntPtr configurationRefnum, string propertyName, NativeMarshal marshaler, NativeDataType nativeType, object value, ref IntPtr buffer, bool useOnlyRequiredProperties, PropertyUsage propertyUsage, ref int error)
        {
            if (ShouldRequestProperty(useOnlyRequiredProperties, propertyUsage))
            {
                buffer = marshaler.WriteIntoNativeHandle(nativeType, value);
                RequestProperty(configurationRefnum, propertyName, nativeType, buffer, propertyUsage, ref error);
            }
        }

        /// <summary>
        /// False only for an Optional property in required-only mode; in full mode every property
        /// passes.
        /// </summary>
        private static bool ShouldRequestProperty(bool useOnlyRequiredProperties, PropertyUsage propertyUsage)
        {
            return !useOnlyRequiredProperties || (propertyUsage == PropertyUsage.Required);
        }

        /// <summary>
        /// A zero refnum means no configuration was defined, so nothing is deleted and 0 is
        /// returned.
        /// </summary>
        private static int DeleteConfiguration(UIntPtr configurationRefnum)
        {
            if (configurationRefnum != UIntPtr.Zero)
                return NativeMethods.ni_datacomms_DeleteConfig(configurationRefnum);
            return 0;
        }

        /// <summary>
        /// Native calls take NUL-terminated UTF-8, so the array grows by one zero byte; a
        /// two-character ASCII name becomes 3 bytes.
        /// </summary>
        private static byte[] GetUtf8Bytes(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            Array.Resize(ref bytes, bytes.Length + 1);
            bytes[bytes.Length - 1] = 0;
            return bytes;
        }

        #region Plugin descriptors

        /// <summary>
        /// This lazy iterator makes its native calls each time it is enumerated. A missing native
        /// library leaves count at 0 and yields nothing, as does a negative status from either
        /// call.
        /// </summary>
        public static IEnumerable<PluginInfo> Plugins
        {
            get
            {
                DataCommsPluginInfo[] pluginDescriptors = null;
                var valueRet = 0;
                var count = 0;

                try
                {
                    NativeRuntimeExecutionLibrary.VerifyLoaded();
                    count = NativeMethods.ni_datacomms_GetPluginCount(GetUtf8Bytes(PluginDescriptorsFolderAbsolutePath), ref valueRet);
                }
                catch (DllNotFoundException)
                { }

                if (count > 0)
                {
                    if (valueRet < 0)
                        yield break;

                    pluginDescriptors = new DataCommsPluginInfo[count];
                    // The native call fills the array in place through the DataCommsPluginInfo
                    // layout.
                    NativeMethods.ni_datacomms_GetPlugins(GetUtf8Bytes(PluginDescriptorsFolderAbsolutePath), pluginDescriptors, count, ref valueRet);
                    if (valueRet < 0)
                        yield break;

                    // Distinct uses the struct's default field-wise equality, so descriptors with
                    // equal name, UDR class and paradigm are yielded once.
                    foreach (var descriptor in pluginDescriptors.Distinct())
                        yield return new PluginInfo { PluginName = descriptor.Name, Paradigm = descriptor.Paradigm, UdrClass = descriptor.UdrClass };
                }
            }
        }

        /// <summary>
        /// Computed on first access from the directory of the executing assembly's code base joined
        /// with PluginsDescriptorsDirectory, then reused.
        /// </summary>
        public static string PluginDescriptorsFolderAbsolutePath
        {
            get
            {
                if (_descriptorsAbsolutePath == null)
                    _descriptorsAbsolutePath = LongPath.Combine(LongPath.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), PluginsDescriptorsDirectory);

                return _descriptorsAbsolutePath;
            }
        }

        #endregion
    }
}
