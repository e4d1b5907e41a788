using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.DataTypes;
using NationalInstruments.Restricted.FeatureToggles;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Static class for parsing a dotnet type into an ValriTor
    /// </summary>
    /// <remarks>This class is deprecated, please use DotNetTypeParseHelper instead.</remarks>
    public static class DotNetTypeParseHelperDeprecated
    {

        /// <summary>
        /// Helper class to store information about the assembly path that the type or method
        /// originated in
        /// </summary>
        private struct AssemblyDependencyInfo
        {
            /// <summary>
            /// This is a struct, but it holds a reference to its dictionary. Copies passed by value
            /// to helpers all add into the same DependencyAssemblyInformation, and that is how a
            /// callee reports assemblies back to the type being built.
            /// </summary>
            public AssemblyDependencyInfo(IReadOnlyDictionary<string, Uri>? assemblyNameToProjectRelativeUri)
            {
                AssemblyNameToProjectRelativeUri = assemblyNameToProjectRelativeUri;
                DependencyAssemblyInformation = new Dictionary<string, Uri>();
            }
            public IReadOnlyDictionary<string, Uri>? AssemblyNameToProjectRelativeUri { get; }
            public Dictionary<string, Uri> DependencyAssemblyInformation { get; }
        }

        /// <summary>
        /// Attempts to convert primitive type to ValriTor.
        /// </summary>
        /// <remarks>Primitive types are Numbers, Booleans and Strings.</remarks>
        /// <param name="type"></param>
        /// <param name="propertyDescriber"></param>
        /// <param name="valriTor"></param>
        /// <returns><langword name="true"/> if conversion succeeds, <langword name="false"/> otherwise</returns>
        public static bool TryConvertPrimitiveTypeDeprecated(Type type, IDescribePropertyType propertyDescriber, out ValriTor valriTor)
        {
            try
            {
                if (typeof(void) == type)
                {
                    valriTor = SolvaNia.Void;
                    return true;
                }
                else if (type.IsEnum)
                {
                    valriTor = DotNetTypeToValriTorConverter.ConvertToUnsignedEnum(type).GetTypeWithoutModifier();
                    // Sparse enums are replaced by their underlying integer type, so an int-backed
                    // enum becomes a plain Int32.
                    if (valriTor.IsSparseEnum())
                    {
                        valriTor = ConvertEnumToUnderlyingType(type);
                    }
                    return true;
                }

                var currentTypeCode = Type.GetTypeCode(type);
                // Object covers classes, structs, interfaces, arrays and nullable types. Returning
                // false sends them to class conversion.
                if (currentTypeCode == TypeCode.Object)
                {
                    valriTor = SolvaNia.Unknown;
                    return false;
                }
                if (currentTypeCode.Equals(Type.GetTypeCode(typeof(DateTime))))
                {
                    valriTor = SolvaNia.Timestamp;
                    return true;
                }
                // Decimal is narrowed to Double, which keeps about 15 to 17 significant digits
                // instead of decimal's 28 to 29.
                if (currentTypeCode.Equals(TypeCode.Decimal))
                {
                    valriTor = SolvaNia.Double;
                    return true;
                }
                if (currentTypeCode.Equals(TypeCode.Char))
                {
                    // A char becomes its UTF-16 code unit, for example 'A' becomes 65.
                    valriTor = SolvaNia.UInt16;
                    return true;
                }
                valriTor = DotNetTypeToValriTorConverter.ConvertTypeCode(SolvaNia.Factory, currentTypeCode);
                return true;
            }
            catch (NotImplementedException)
            {
                valriTor = SolvaNia.Unknown;
            }
            return false;
        }

        private static ValriTor ConvertEnumToUnderlyingType(Type type)
        {
            var underlyingType = Enum.GetUnderlyingType(type);
            return DotNetTypeToValriTorConverter.ConvertTypeCode(SolvaNia.Factory, Type.GetTypeCode(underlyingType));
        }

        internal static ValriTor ConvertDotNetTypeToValriTorDeprecated(this Type mainType)
        {
            // Conversion with no describer, host or resolver, so only plain reflection is used.
            return ConvertDotNetTypeToValriTorDeprecated(mainType, null, host: null);
        }

        internal static ValriTor ConvertDotNetTypeToValriTorDeprecated(this Type mainType, IReadOnlyDictionary<string, Uri>? assemblyNameToProjectRelativeUri)
        {
            // Passing the assembly map turns on dependency tracking for project assemblies when
            // the feature toggle is set.
            return ConvertDotNetTypeToValriTorCoreDeprecated(mainType, null, null, null, assemblyNameToProjectRelativeUri);
        }

        /// <summary>
        /// Converts a .Net type to an ValriTor.
        /// </summary>
        /// <param name="mainType">Input .Net type.</param>
        /// <param name="propertyDescriber">The optional type describer for properties.</param>
        /// <param name="host">The host that can be queried for additional information, such as IDiagramTypeIdResolver</param>
        /// <returns>An ValriTor based on mainType. Will have an assigned parent.</returns>
        public static ValriTor ConvertDotNetTypeToValriTorDeprecated(this Type mainType, IDescribePropertyType propertyDescriber, ICompositionHost host)
        {
            return ConvertDotNetTypeToValriTorCoreDeprecated(mainType, propertyDescriber, host, null, null);
        }

        /// <summary>
        /// Converts a .Net type to an ValriTor, resolving the type ids of its properties with
        /// <paramref name="propertyTypeResolver"/> (no property describer or host).
        /// </summary>
        /// <param name="mainType">Input .Net type.</param>
        /// <param name="propertyTypeResolver">The type resolver for the type ids of the properties.</param>
        /// <returns>An ValriTor based on mainType. Will have an assigned parent.</returns>
        public static ValriTor ConvertDotNetTypeToValriTorDeprecated(this Type mainType, IDiagramTypeIdResolver propertyTypeResolver)
        {
            return ConvertDotNetTypeToValriTorCoreDeprecated(mainType, null, null, propertyTypeResolver, null);
        }

        /// <summary>
        /// Converts a .Net type to an ValriTor.
        /// </summary>
        /// <param name="mainType">Input .Net type.</param>
        /// <param name="propertyDescriber">The optional type describer for properties.</param>
        /// <param name="typeResolver">Optional type resolver to use when during conversion to resolve type IDs</param>
        /// <returns>An ValriTor based on mainType. Will have an assigned parent.</returns>
        public static ValriTor ConvertDotNetTypeToValriTorDeprecated(this Type mainType, IDescribePropertyType propertyDescriber, IDiagramTypeIdResolver typeResolver)
        {
            return ConvertDotNetTypeToValriTorCoreDeprecated(mainType, propertyDescriber, null, typeResolver, null);
        }

        /// <summary>
        /// Converts a .Net type to an ValriTor.
        /// </summary>
        /// <param name="mainType">Input .Net type.</param>
        /// <param name="propertyDescriber">The optional type describer for properties.</param>
        /// <param name="host">The host that can be queried for additional information, such as IDiagramTypeIdResolver</param>
        /// <param name="typeResolver">Optional type resolver to use when during conversion to resolve type IDs</param>
        /// <returns>An ValriTor based on mainType. Will have an assigned parent.</returns>
        public static ValriTor ConvertDotNetTypeToValriTorDeprecated(this Type mainType, IDescribePropertyType propertyDescriber, ICompositionHost host, IDiagramTypeIdResolver typeResolver)
        {
            return ConvertDotNetTypeToValriTorCoreDeprecated(mainType, propertyDescriber, host, typeResolver, null);
        }

        /// <summary>
        /// Tries to convert ValriTor to .Net type.
        /// This works only if type was converted from .Net to ValriTor in this session.
        /// </summary>
        /// <returns>.Net type if ValriTor was converted, or null otherwise.</returns>
        public static Type? GetTypeIfPreviouslyConverted(ValriTor type)
        {
            // Returns null for types that were not converted from .NET, or that were not cached
            // because of an invalid key.
            lock (_convertedTypeLock)
            {
                _convertedValriTorToDotNetType.TryGetValue(type, out var resultType);
                return resultType;
            }
        }

        /// <summary>
        /// Gets the .NET method a function type was converted from.
        /// This works only if the method was converted from .Net to ValriTor in this session.
        /// </summary>
        /// <returns>The method, or null when the function type wasn't converted from one.</returns>
        public static MethodBase? GetMethodIfPreviouslyConverted(ValriTor functionType)
        {
            lock (_convertedTypeLock)
            {
                foreach (var functionsOnType in _convertedFunctionsCache.Values)
                {
                    foreach (var pair in functionsOnType)
                    {
                        if (pair.Value.Equals(functionType))
                        {
                            return pair.Key;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the types that describe a particular ValriTor
        /// </summary>
        /// <param name="valriTor"></param>
        /// <returns></returns>
        public static IEnumerable<ValriTor> GetDescribedTypes(ValriTor valriTor)
        {
            lock (_convertedTypeLock)
            {
                // Types that have no recorded dependencies give an empty sequence.
                if (!_convertedValriTorToDescribedTypes.TryGetValue(valriTor, out var cache))
                {
                    return Enumerable.Empty<ValriTor>();
                }

                // A fresh visited set per call, so cyclic dependency graphs are walked once.
                var visited = new HashSet<RecursiveDescribedTypeCache>();
                var result = new List<ValriTor>();
                cache.GetDescribedTypes(visited, result);
                return result;
            }
        }

        /// <summary>
        /// Convert methods to NI Function signatures
        /// </summary>
        /// <param name="method">The methodInfo to convert to an NI type signature</param>
        /// <param name="declaringType">The declaring NI type for the method</param>
        /// <returns>The NIFunction which contains all parameter and return types from the .Net method</returns>
        public static ValriTor ConvertDotNetMethodInfoToValriTorDeprecated(this MethodBase method, ValriTor declaringType)
        {
            return ConvertDotNetMethodInfoToValriTorCoreDeprecated(method, declaringType, null, null);
        }

        /// <summary>
        /// Convert methods to NI Function signatures
        /// </summary>
        /// <param name="method">The methodInfo to convert to an NI type signature</param>
        /// <param name="declaringType">The declaring NI type for the method</param>
        /// <param name="assemblyNameToProjectRelativeUri"></param>
        /// <returns>The NIFunction which contains all parameter and return types from the .Net method</returns>
        internal static ValriTor ConvertDotNetMethodInfoToValriTorDeprecated(this MethodBase method, ValriTor declaringType, IReadOnlyDictionary<string, Uri>? assemblyNameToProjectRelativeUri)
        {
            return ConvertDotNetMethodInfoToValriTorCoreDeprecated(method, declaringType, null, assemblyNameToProjectRelativeUri);
        }

        /// <summary>
        /// Convert methods to NI Function signatures
        /// </summary>
        /// <param name="method">The methodInfo to convert to an NI type signature</param>
        /// <param name="declaringType">The declaring NI type for the method</param>
        /// <param name="host">The host that can be queried for additional information, such as IDiagramTypeIdResolver</param>
        /// <returns>The NIFunction which contains all parameter and return types from the .Net method</returns>
        public static ValriTor ConvertDotNetMethodInfoToValriTorDeprecated(this MethodBase method, ValriTor declaringType, ICompositionHost host)
        {
            return ConvertDotNetMethodInfoToValriTorCoreDeprecated(method, declaringType, host, null);
        }

        /// <summary>
        /// Convert methods to NI Function signatures
        /// </summary>
        /// <param name="method">The methodInfo to convert to an NI type signature</param>
        /// <param name="declaringType">The declaring NI type for the method</param>
        /// <param name="host">The host that can be queried for additional information, such as IDiagramTypeIdResolver</param>
        /// <param name="assemblyNameToProjectRelativeUri"></param>
        /// <returns>The NIFunction which contains all parameter and return types from the .Net method</returns>
        private static ValriTor ConvertDotNetMethodInfoToValriTorCoreDeprecated(this MethodBase method, ValriTor declaringType, ICompositionHost? host, IReadOnlyDictionary<string, Uri>? assemblyNameToProjectRelativeUri)
        {
            ValriTor type = ValriTor.Unset;

            lock (_convertedTypeLock)
            {
                Dictionary<MethodBase, ValriTor>? functionsOnType = null;
                // The cache is keyed only by declaring type and method. The host and the assembly
                // map are not part of the key, so later calls with different arguments get the
                // first result.
                if (_convertedFunctionsCache.TryGetValue(declaringType, out functionsOnType))
                {
                    if (functionsOnType.TryGetValue(method, out type))
                    {
                        return type;
                    }
                }

                ValriTorBuilder funcBuilder = ImportMethod(method, declaringType, assemblyNameToProjectRelativeUri);
                type = funcBuilder?.CreateType() ?? ValriTor.Unset;
                if (functionsOnType is null)
                {
                    functionsOnType = new Dictionary<MethodBase, ValriTor>();
                }
                // Re-storing the inner dictionary is a no-op when it already existed. It is needed
                // only for the first method of a declaring type.
                _convertedFunctionsCache[declaringType] = functionsOnType;
                functionsOnType[method] = type;
            }

            return type;
        }

        /// <summary>
        /// Returns assembly full name (as specified in .NET assembly metadata) if the type was converted from .NET.
        /// </summary>
        /// <exception cref="InvalidOperationException">Assembly information was not saved for given ValriTor</exception>
        public static string? GetAssemblyFullName(ValriTor type)
        {
            Type refType = GetTypeIfPreviouslyConverted(type);
            if (refType != null)
            {
                return refType.Assembly.FullName;
            }
            else
            {
                // Types that were never converted throw instead of returning null.
                throw new InvalidOperationException("Assembly information doesn't exist for given ValriTor");
            }
        }

        /// <summary>
        /// Returns path of the assembly as a file path if the type was converted from .NET. Path is empty if assembly is in GAC.
        /// </summary>
        /// <exception cref="InvalidOperationException">Assembly information was not saved for given ValriTor</exception>
        public static string? GetAssemblyPath(ValriTor type)
        {
            Type refType = GetTypeIfPreviouslyConverted(type);
            if (refType != null)
            {
                var assembly = refType.Assembly;
                if (!assembly.GlobalAssemblyCache)
                {
                    return assembly.Location;
                }
                else
                {
                    // GAC assemblies report an empty path rather than their location.
                    return string.Empty;
                }
            }
            else
            {
                throw new InvalidOperationException("Assembly information doesn't exist for given ValriTor");
            }
        }

        /// <summary>
        /// Method for clearing cache used in ConvertDotNetTypeToValriTorCoreDeprecated.
        /// </summary>
        internal static void ClearCache()
        {
            // Only the type cache is cleared. The method cache, the reverse map and the
            // described-types map keep their entries.
            lock (_convertedTypeLock)
            {
                _convertedDotNetToValriTorCache.Clear();
            }
        }


        //Uses the cache or creates SolvaNia with the ValriTorFactory.
        private static ValriTor ConvertDotNetTypeToValriTorCoreDeprecated(this Type mainType, IDescribePropertyType? propertyDescriber, ICompositionHost? host, IDiagramTypeIdResolver? typeResolver, IReadOnlyDictionary<string, Uri>? assemblyNameToProjectRelativeUri)
        {
            var typeKey = new TypeBuilderCacheKey(mainType, propertyDescriber);
            lock (_convertedTypeLock)
            {
                if (_convertedDotNetToValriTorCache.TryGetValue(typeKey, out var cachedType))
                {
                    return cachedType;
                }
                // A provider exists only if a describer, host or resolver was given. Without one,
                // no custom property types are looked up.
                var provider = propertyDescriber != null || host != null || typeResolver != null
                    ? new CustomValriTorProvider(propertyDescriber, host, typeResolver)
                    : null;

                var type = CreateValriTorIgnoringPrimitiveTypesAndCacheResults(mainType, provider, false, assemblyNameToProjectRelativeUri);
                // Only valid keys are logged. Cache hits return above and are not logged again.
                if (typeKey.IsValid)
                {
                    PlatformFrameworkEventSource.Log.DotNetTypeConverted(mainType);
                }
                return type;
            }
        }

        private static NIAttributedBaseBuilder ConvertDotNetTypeToValriTorBuilderDeprecated(this Type mainType, CustomValriTorProvider? customValriTorProvider, bool ignoreSystemType, Dictionary<Type, NIAttributedBaseBuilder> dotNetTypeToTypeBuilderCache, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, AssemblyDependencyInfo parentAssemblyDependencyInfo)
        {
            //If it is a primitive type, return ValriTorBuilder for primitive type.

            if (TryConvertPrimitiveTypeDeprecated(mainType, customValriTorProvider?.PropertyDescriber, out var valriTor))
            {
                return valriTor.DefineAttributed();
            }
            else
            {
                return ConvertDotNetTypeToValriTorBuilderIgnoringPrimitiveTypesDeprecated(mainType, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, parentAssemblyDependencyInfo);
            }
        }

        //Core method for filling in the ValriTorBuilder with class members. This method also gathers all types used in the class for BasicCreateType, so the factory dies not get recreated
        private static NIAttributedBaseBuilder ConvertDotNetTypeToValriTorBuilderIgnoringPrimitiveTypesDeprecated(this Type mainType, CustomValriTorProvider? customValriTorProvider, bool ignoreSystemType, Dictionary<Type, NIAttributedBaseBuilder> dotNetTypeToTypeBuilderCache, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, AssemblyDependencyInfo parentAssemblyDependencyInfo)
        {
            //Generic types should map to void.  These types create issues when attempting to convert them to a reference builder with a name as
            //<type name>`1 that can not be converted back to a type.
            if (mainType.IsGenericType)
            {
                // Callers treat this Void builder as empty. Base type and interface setters skip
                // it.
                return SolvaNia.Void.DefineAttributed();
            }
            var describer = customValriTorProvider?.PropertyDescriber;
            var mainKey = new TypeBuilderCacheKey(mainType, describer);
            NIClassBuilder classBuilder;

            var dependenciesCache = new RecursiveDescribedTypeCache();

            lock (_convertedTypeLock)
            {
                // This is a hit from an earlier top-level conversion. Its recorded dependency
                // assemblies are merged into the parent so they are not lost.
                if (_convertedDotNetToValriTorCache.TryGetValue(mainKey, out var fullyQualifiedValriTor))
                {
                    if (PlatformFrameworkFeatureToggles.IsPersistTypeDependencyInformationEnabled)
                    {
                        parentAssemblyDependencyInfo.DependencyAssemblyInformation.UnionWith(
                            DotNetValriTorHelper.GetDependencyAssemblyInformationAttributeValue(fullyQualifiedValriTor));
                    }
                    return fullyQualifiedValriTor.DefineAttributed();
                }

                if (dotNetTypeToTypeBuilderCache.TryGetValue(mainType, out var classBuilderCachedType))
                {
                    if (PlatformFrameworkFeatureToggles.IsPersistTypeDependencyInformationEnabled)
                    {
                        parentAssemblyDependencyInfo.DependencyAssemblyInformation.UnionWith(
                            DotNetValriTorHelper.GetDependencyAssemblyInformationAttributeValue(classBuilderCachedType));
                    }
                    return classBuilderCachedType;
                }

                // Once set, the flag stays set for every type reached from this one: base types,
                // interfaces, members and array elements.
                ignoreSystemType = ignoreSystemType || mainType.GetCustomAttributes<IgnoreSystemTypeMembersAttribute>().Any();
                if (mainType.IsArray)
                {
                    var elementType = mainType.GetElementType();
                    var rank = mainType.GetArrayRank();
                    // Arrays are not cached themselves; only their element type is. The element
                    // goes through the primitive-aware path, and the rank is kept: a
                    // two-dimensional array of int becomes a rank-2 array of Int32.
                    return ConvertDotNetTypeToValriTorBuilderDeprecated(elementType, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, parentAssemblyDependencyInfo).DefineArray(rank);
                }

                classBuilder = GetClassBuilderForType(mainType);
                // Registering the builder before any member is converted is what ends recursion. A
                // self-referencing property, or a base type or interface that refers back to this
                // type, finds this entry at the per-call cache check above and reuses the same
                // builder instead of converting again. Both per-call caches are set together, so a
                // class builder from this call always has a dependencies entry.
                dotNetTypeToTypeBuilderCache[mainType] = classBuilder;
                dotNetTypeToDependenciesCache[mainType] = dependenciesCache;
            }
            // Each type collects its own assembly dependencies. They are merged into the parent
            // only after all members have been converted.
            var currentAssemblyDependencyInfo = new AssemblyDependencyInfo(parentAssemblyDependencyInfo.AssemblyNameToProjectRelativeUri);

            // For project assemblies, store the project relative location of the type's own assembly
            // in the dependency assembly information.
            if (PlatformFrameworkFeatureToggles.IsPersistTypeDependencyInformationEnabled &&
                IsProjectAssembly(mainType.Assembly, currentAssemblyDependencyInfo.AssemblyNameToProjectRelativeUri))
            {
                // The indexer cannot throw here, because IsProjectAssembly has just confirmed that
                // the key is present.
                currentAssemblyDependencyInfo.DependencyAssemblyInformation[mainType.Assembly.FullName] = currentAssemblyDependencyInfo.AssemblyNameToProjectRelativeUri[mainType.Assembly.FullName];
            }

            ConvertAndSetBaseType(mainType, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, classBuilder, currentAssemblyDependencyInfo);

            ConvertAndSetImplementedInterfaces(mainType, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, classBuilder, currentAssemblyDependencyInfo);

            AddMethodsAndConstructorsNames(mainType, ignoreSystemType, classBuilder);

            ConvertAndSetProperties(mainType, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, dependenciesCache, classBuilder, currentAssemblyDependencyInfo);

            //Fields may require model decoration. The model may need a reference to the new class builder so constructing fully before
            //going back and adding properties isn't really possible.
            ConvertAndSetFields(mainType, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, classBuilder, currentAssemblyDependencyInfo);

            if (PlatformFrameworkFeatureToggles.IsDotNetEventsSupportEnabled)
            {
                ConvertAndSetEvents(mainType, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, dependenciesCache, classBuilder, currentAssemblyDependencyInfo);
            }
            AddAttributesOnClassBuilder(mainType, classBuilder, currentAssemblyDependencyInfo);

            if (PlatformFrameworkFeatureToggles.IsPersistTypeDependencyInformationEnabled)
            {
                // Entries from this type overwrite the parent's entries that have the same
                // assembly name.
                parentAssemblyDependencyInfo.DependencyAssemblyInformation.UnionWith(
                    currentAssemblyDependencyInfo.DependencyAssemblyInformation);
            }

            return classBuilder;
        }

        private static void ConvertAndSetEvents(Type mainType, CustomValriTorProvider? customValriTorProvider, bool ignoreSystemType, Dictionary<Type, NIAttributedBaseBuilder> dotNetTypeToTypeBuilderCache, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, RecursiveDescribedTypeCache dependenciesCache, NIClassBuilder dotNetClassBuilder, AssemblyDependencyInfo assemblyDependencyInfo)
        {
            const BindingFlags eventBindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
            foreach (var eventInformation in mainType.GetEvents(eventBindingFlags))
            {

                // The handler delegate's Invoke gives the event signature. The event's parameters
                // are the delegate's parameters.
                var handlerMethodInformation = eventInformation.EventHandlerType.GetMethod("Invoke");

                // Events whose handler has generic parts or is excluded are dropped, and so are
                // handlers returning Type when system types are ignored.
                if (handlerMethodInformation.IgnoreMethod(ignoreSystemType))
                {
                    continue;
                }

                var eventBuilder = dotNetClassBuilder.DefineEvent(eventInformation.Name, NIAccessScope.Public);

                var handlerParameters = handlerMethodInformation.GetParameters();
                CreateValriTorFromDotNetTypeAndDefineParameter(eventBuilder, handlerParameters, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, assemblyDependencyInfo);
            }
        }

        private static void UnionWith<TKey, TValue>(this Dictionary<TKey, TValue> mergeTo, IReadOnlyDictionary<TKey, TValue> mergeFrom)
            where TKey : notnull
        {
            foreach (var kvp in mergeFrom)
            {
                // Assignment rather than Add, so duplicate keys take the mergeFrom value instead
                // of throwing.
                mergeTo[kvp.Key] = kvp.Value;
            }
        }

        private static void ConvertAndSetBaseType(Type mainType, CustomValriTorProvider? customValriTorProvider, bool ignoreSystemType, Dictionary<Type, NIAttributedBaseBuilder> dotNetTypeToTypeBuilderCache, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, NIClassBuilder dotNetClassBuilder, AssemblyDependencyInfo assemblyDependencyInfo)
        {
            // Get if there is a base class
            var baseType = mainType.BaseType;
            if (baseType != null)
            {
                var baseTypeBuilder = ConvertDotNetTypeToValriTorBuilderIgnoringPrimitiveTypesDeprecated(baseType, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, assemblyDependencyInfo);
                SetBaseTypeAndCacheItsDescribedTypes(mainType, dotNetTypeToDependenciesCache, dotNetClassBuilder, baseTypeBuilder, baseType);
            }
        }

        private static void ConvertAndSetImplementedInterfaces(Type mainType, CustomValriTorProvider? customValriTorProvider, bool ignoreSystemType, Dictionary<Type, NIAttributedBaseBuilder> dotNetTypeToTypeBuilderCache, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, NIClassBuilder dotNetClassBuilder, AssemblyDependencyInfo assemblyDependencyInfo)
        {
            foreach (var implementedInEumerable in mainType.GetInterfaces())
            {
                if (implementedInEumerable.GetCustomAttribute<ExcludeFromValriTorAttribute>() != null)
                {
                    continue;
                }
                var implementedInterfaceBuilder = ConvertDotNetTypeToValriTorBuilderIgnoringPrimitiveTypesDeprecated(implementedInEumerable, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, assemblyDependencyInfo);
                SetImplementedInterfacesType(dotNetClassBuilder, implementedInterfaceBuilder);
            }
        }

        private static void AddMethodsAndConstructorsNames(Type mainType, bool ignoreSystemType, NIClassBuilder dotNetClassBuilder)
        {
            var methodBindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
            // IsSpecialName removes property accessors, event add and remove methods, and
            // operators. Indexer accessors are appended again on the next line, so they still
            // appear as get_Item and set_Item.
            var methods = mainType.GetMethods(methodBindingFlags).Where(m => !m.IsSpecialName);
            // Properties are declared-only here, so only this type's own indexers are added, while
            // GetMethods above also returns inherited public methods.
            methods = AddIndexerPropertiesAsMethods(FindAllPublicPropertiesForCurrentType(mainType).Where(prop => prop.GetIndexParameters().Length > 0), methods);
            foreach (var methodInformation in methods)
            {
                if (methodInformation.IgnoreMethod(ignoreSystemType))
                {
                    continue;
                }

                dotNetClassBuilder.AddFunctionName(methodInformation.Name, NIAccessScope.Public);
            }

            var constructorBindingFlags = BindingFlags.Instance | BindingFlags.Public;
            // Value types always get a constructor name, because they can be created without an
            // explicit public constructor. Static constructors are excluded by the binding flags.
            if (mainType.GetConstructors(constructorBindingFlags).Any() || mainType.IsValueType)
            {
                dotNetClassBuilder.AddFunctionName(mainType.Name, NIAccessScope.Public);
            }
        }

        private static void ConvertAndSetProperties(Type mainType, CustomValriTorProvider? customValriTorProvider, bool ignoreSystemType, Dictionary<Type, NIAttributedBaseBuilder> dotNetTypeToTypeBuilderCache, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, RecursiveDescribedTypeCache dependenciesCache, NIClassBuilder dotNetClassBuilder, AssemblyDependencyInfo assemblyDependencyInfo)
        {
            // Declared-only, so inherited properties reach the class only through its base class.
            var propertiesInformation = FindAllPublicPropertiesForCurrentType(mainType).Where(prop => prop.GetIndexParameters().Length == 0);
            foreach (var propertyInformation in propertiesInformation)
            {
                //We cannot support generics so ignore gereric properties.

                var nonIndexTypes = propertyInformation.PropertyType;
                if (nonIndexTypes.IsGenericType)
                {
                    continue;
                }
                if (!FeatureToggleSupport.HasRequiredFeatureToggle(propertyInformation))
                {
                    continue;
                }
                if (propertyInformation.GetCustomAttribute<ExcludeFromValriTorAttribute>() != null)
                {
                    continue;
                }

                var getMethodName = propertyInformation.CanRead ? "get_" + propertyInformation.Name : null;
                var setMethodName = propertyInformation.CanWrite ? "set_" + propertyInformation.Name : null;

                // There are three outcomes. Null means no custom type, so normal conversion runs.
                // Unset means the property is skipped. Any other value is used as the property
                // type directly.
                var valriTor = customValriTorProvider?.GetCustomValriTor(propertyInformation, propertyInformation.Name, dependenciesCache);

                if (valriTor.HasValue && valriTor.Value.IsUnset())
                {
                    // If the property has the GetTypeForDynamicPropertySymbolAttribute attribute then use the specified PropertyName attribute
                    // property to query the specified IStateModel object for the property type. If that succeeds continue on with the normal property build
                    // otherwise skip this property.
                    continue;
                }

                NIPropertyBuilder? propertyBuilder = null;
                if (valriTor is null)
                {
                    //Build NI type for the property's return type.
                    var attribRetTypeBuilder = ConvertDotNetTypeToValriTorBuilderDeprecated(nonIndexTypes, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, assemblyDependencyInfo);
                    //Define the property using the type builder that we created.
                    propertyBuilder = SetPropertyTypeAndCacheItsDescribedTypes(mainType, dotNetTypeToDependenciesCache, dotNetClassBuilder, attribRetTypeBuilder, propertyInformation);
                }
                else
                {
                    //If the property type was custom specified and decorated with the CustomDiagramTypeIdAttribute, resolve that type
                    propertyBuilder = dotNetClassBuilder.DefineProperty(valriTor.Value, propertyInformation.Name, getMethodName, setMethodName, NIAccessScope.Public);
                }
                AddDotNetClassPropertyAttributeOnPropertyBuilder(propertyInformation, propertyBuilder);
            }
        }

        private static void ConvertAndSetFields(Type mainType, CustomValriTorProvider? customValriTorProvider, bool ignoreSystemType, Dictionary<Type, NIAttributedBaseBuilder> dotNetTypeToTypeBuilderCache, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, NIClassBuilder dotNetClassBuilder, AssemblyDependencyInfo assemblyDependencyInfo)
        {
            // Declared-only, so inherited fields come only through the base class.
            const BindingFlags bindingFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;

            var fields = mainType.GetFields(bindingFlags);
            foreach (var fieldInformation in fields)
            {
                if (fieldInformation.GetCustomAttribute<ExcludeFromValriTorAttribute>() != null)
                {
                    continue;
                }

                // readonly and const fields become DoNotSet, and every other public field becomes
                // SetOnce.
                var policies = fieldInformation.IsInitOnly || fieldInformation.IsLiteral ? NIFieldAccessPolicies.DoNotSet : NIFieldAccessPolicies.SetOnce;
                var fieldType = fieldInformation.FieldType;
                // Generic fields are left out entirely, unlike generic classes, which convert to
                // Void.
                if (fieldType.IsGenericType)
                {
                    continue;
                }
                var attributedType = ConvertDotNetTypeToValriTorBuilderDeprecated(fieldType, customValriTorProvider, ignoreSystemType, dotNetTypeToTypeBuilderCache, dotNetTypeToDependenciesCache, assemblyDependencyInfo);
                dotNetClassBuilder.DefineField(attributedType, fieldInformation.Name, policies);
            }
        }

        private static void SetBaseTypeAndCacheItsDescribedTypes(Type mainType, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, NIClassBuilder dotNetClassBuilder, NIAttributedBaseBuilder? baseTypeBuilder, Type baseType)
        {
            if (baseTypeBuilder is NIClassBuilder baseTypeClassBuilder)
            {
                // A class builder here comes from this call's per-type caches, which are filled
                // together. So the dependencies entry for the base type always exists, and the one
                // for mainType was added before its base type was converted.
                var cacheEntry = dotNetTypeToDependenciesCache[baseType];

                // Only non-empty dependency caches are linked, which keeps the described-type
                // graph small.
                if (cacheEntry.Dependencies.Any())
                {
                    dotNetTypeToDependenciesCache[mainType].Dependencies.Add(cacheEntry);
                }

                dotNetClassBuilder.DefineBaseClassFromExisting(baseTypeClassBuilder);
            }
            else if (baseTypeBuilder is NIAttributedBuilder baseTypeAttributedBuilder)
            {
                var baseTypeValriTor = baseTypeAttributedBuilder.AttributedType;
                // Generic base types convert to Void. In that case no base class is set and the
                // type appears to derive from nothing.
                if (baseTypeValriTor != SolvaNia.Void)

                {
                    // An attributed builder means the base came from the global cache or from a
                    // primitive. Its described types can only be found in the global map.
                    if (_convertedValriTorToDescribedTypes.TryGetValue(baseTypeValriTor, out var cacheEntry))
                    {
                        dotNetTypeToDependenciesCache[mainType].Dependencies.Add(cacheEntry);
                    }

                    dotNetClassBuilder.DefineBaseClassFromExisting(baseTypeAttributedBuilder);
                }
            }
        }

        private static void SetImplementedInterfacesType(NIClassBuilder dotNetClassBuilder, NIAttributedBaseBuilder implementedInterfaceBuilder)
        {
            if (implementedInterfaceBuilder is NIClassBuilder classBuilder)
            {
                dotNetClassBuilder.DefineImplementedInterfaceFromExisting(classBuilder);
            }
            else if (implementedInterfaceBuilder is NIAttributedBuilder namedBuilder)
            {
                var interfaceType = namedBuilder.AttributedType;
                // Generic interfaces convert to Void and are left out of the implemented list.
                if (interfaceType != SolvaNia.Void)
                {
                    dotNetClassBuilder.DefineImplementedInterfaceFromExisting(interfaceType);
                }
            }
        }

        private static IEnumerable<PropertyInfo> FindAllPublicPropertiesForCurrentType(Type mainType)
        {
            var propertyBindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly;

            return mainType.GetProperties(propertyBindingFlags);
        }

        private static IEnumerable<MethodInfo> AddIndexerPropertiesAsMethods(IEnumerable<PropertyInfo> indexProperties, IEnumerable<MethodInfo> methods)
        {
            foreach (PropertyInfo property in indexProperties)
            {
                if (property.GetCustomAttribute<ExcludeFromValriTorAttribute>() != null)
                {
                    continue;
                }
                var getter = property.GetGetMethod();
                if (getter != null)
                {
                    methods = methods.Append(getter);
                }
                var setter = property.GetSetMethod();
                if (setter != null)
                {
                    methods = methods.Append(setter);
                }
            }

            return methods;
        }

        /// <summary>
        /// Sets Property's type using <see cref="NIClassBuilder.DefineProperty(ValriTorBuilder, string, string, string, NIAccessScope, NIAccessScope)"/>.
        /// If given type is resolved by discovering, updates cache respectively.
        /// </summary>
        private static NIPropertyBuilder SetPropertyTypeAndCacheItsDescribedTypes(Type mainType, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, NIClassBuilder dotNetClassBuilder, NIAttributedBaseBuilder propertyValriTorBuilder, PropertyInfo propertyInformation)
        {
            if (propertyValriTorBuilder is NIAttributedBuilder attributedPropertyValriTorBuilder)
            {
                var typeOfProperty = attributedPropertyValriTorBuilder.AttributedType;
                if (_convertedValriTorToDescribedTypes.TryGetValue(typeOfProperty, out var cacheEntry))
                {
                    dotNetTypeToDependenciesCache[mainType].Dependencies.Add(cacheEntry);
                }
            }
            else
            {
                var fieldOrPropertyType = propertyInformation.PropertyType;
                // For arrays, the dependencies are tracked on the element type
                var type = fieldOrPropertyType.IsArray ? fieldOrPropertyType.GetElementType() : fieldOrPropertyType;
                if (dotNetTypeToDependenciesCache.TryGetValue(type, out var cacheEntry))
                {
                    if (cacheEntry.Dependencies.Any())
                    {
                        dotNetTypeToDependenciesCache[mainType].Dependencies.Add(cacheEntry);
                    }
                }
            }

            var getMethodName = propertyInformation.CanRead ? "get_" + propertyInformation.Name : null;
            var setMethodName = propertyInformation.CanWrite ? "set_" + propertyInformation.Name : null;
            return dotNetClassBuilder.DefineProperty(propertyValriTorBuilder, propertyInformation.Name, getMethodName, setMethodName, NIAccessScope.Public);
        }

        private static void AddDotNetClassPropertyAttributeOnPropertyBuilder(PropertyInfo propertyInformation, NIPropertyBuilder? propertyBuilder)
        {
            // The resource id of the declaring type is used, so an inherited property takes the id
            // of the class that declares it. For example, resource id "Widget" and property
            // "Width" give "Widget_Width".
            var resIDAttribute = HasLocalizableResourcesAttribute.GetFromType(propertyInformation.DeclaringType!);

            if (resIDAttribute is not null)
            {
                var localizationID = resIDAttribute.ResourceId + "_" + propertyInformation.Name;
                if (propertyBuilder is not null)
                {
                    DotNetValriTorHelper.AddDotNetClassPropertyAttribute(propertyBuilder, localizationID);
                }
            }
        }

        private static void AddAttributesOnClassBuilder(Type mainType, NIClassBuilder dotNetClassBuilder, AssemblyDependencyInfo assemblyDependencyInfo)
        {
            RefnumAttributes.AddRefnumAttributes(dotNetClassBuilder, RefnumOrTag.Refnum);
            AssemblyName assemblyName = mainType.Assembly.GetName();
            if (PlatformFrameworkFeatureToggles.IsPersistTypeDependencyInformationEnabled &&
                IsProjectAssembly(mainType.Assembly, assemblyDependencyInfo.AssemblyNameToProjectRelativeUri))
            {
                // Project assemblies keep their full name and their dependency locations, so they
                // can be traced back within the project.
                DotNetValriTorHelper.AddDotNetAssemblyPersistedName(dotNetClassBuilder, assemblyName.FullName);
                DotNetValriTorHelper.AddDependencyAssemblyInformationAttribute(dotNetClassBuilder, assemblyDependencyInfo.DependencyAssemblyInformation);
            }
            else
            {
                // GAC assemblies keep the full name. Other assemblies keep only the simple name,
                // such as "MyLib" rather than the name with version, culture and public key token.
                DotNetValriTorHelper.AddDotNetAssemblyPersistedName(dotNetClassBuilder, mainType.Assembly.GlobalAssemblyCache ? assemblyName.FullName : assemblyName.Name);
            }

            // HasLocalizableResourcesAttribute will return null if there are no custom attributes of it on the provided type.
            var resIDAttribute = HasLocalizableResourcesAttribute.GetFromType(mainType);
            var resourceId = resIDAttribute?.ResourceId;
            if (!string.IsNullOrEmpty(resourceId))
            {
                DotNetValriTorHelper.AddDotNetClassIdAttribute(dotNetClassBuilder, resourceId);
            }
        }

        private static bool IsProjectAssembly(Assembly assembly, IReadOnlyDictionary<string, Uri>? assembliesFromCurrentComponent)
        {
            // GAC assemblies are never project assemblies. With no map, nothing is, so nothing is
            // persisted for dependencies.
            if (assembly.GlobalAssemblyCache || assembliesFromCurrentComponent is null)
            {
                return false;
            }

            // If the assemblies from current component includes the assembly, then we know it is a project assembly.
            if (assembliesFromCurrentComponent.ContainsKey(assembly.FullName))
            {
                return true;
            }

            return false;
        }

        private static bool IgnoreMethod(this MethodInfo methodInfo, bool ignoreSystemType)
        {
            // A method is skipped when it or any parameter or return type has open generic
            // parameters, when it is excluded, or when its feature toggle is off. When system
            // types are ignored, methods returning Type are skipped as well.
            return methodInfo.ContainsGenericParameters ||
                methodInfo.GetCustomAttribute<ExcludeFromValriTorAttribute>() != null ||
                methodInfo.GetParameters().Any(parameterInfo => parameterInfo.ParameterType.ContainsGenericParameters) ||
                methodInfo.ReturnType.ContainsGenericParameters ||
                !FeatureToggleSupport.HasRequiredFeatureToggle(methodInfo) ||
                ((methodInfo.ReturnType == typeof(Type)) && ignoreSystemType);
        }

        //Used by the two NICreateType overloads that use MethodInfo's
        private static NIFunctionBuilder ImportMethod(MethodBase method, ValriTor declaringType, IReadOnlyDictionary<string, Uri>? assemblyNameToProjectRelativeUri)
        {
            // Whether system types are ignored is taken only from the method's own declaring type,
            // not from the type the method is converted for.
            bool ignoreSystemType = method.DeclaringType!.GetCustomAttributes<IgnoreSystemTypeMembersAttribute>().Any();
            NIFunctionBuilder funcBuilder;
            if (method.IsConstructor)
            {
                // Constructors take the type's simple name and always return Void.
                funcBuilder = SolvaNia.Factory.DefineFunction(method.DeclaringType.Name);
                funcBuilder.IsConstructor = true;
            }
            else
            {
                funcBuilder = SolvaNia.Factory.DefineFunction(method.Name);
            }
            funcBuilder.IsStatic = method.IsStatic;
            DotNetValriTorHelper.AddDotNetMethodAttribute(funcBuilder);
            funcBuilder.SetDeclaringType(declaringType);

            foreach (var (name, type, passingRule, niParameterPassingRule) in
                GetParameterCreationInformation(method.GetParameters()))
            {
                var paramType = CreateValriTorAndCacheResults(type, ignoreSystemType, assemblyNameToProjectRelativeUri);
                funcBuilder.DefineParameter(paramType, name, passingRule, niParameterPassingRule);
            }

            if (method.IsConstructor)
            {
                funcBuilder.SetReturnType(SolvaNia.Void);
            }
            else
            {
                // The cast is valid because the only non-constructor MethodBase from reflection
                // here is a MethodInfo.
                ValriTor returnType = CreateValriTorAndCacheResults(((MethodInfo)method).ReturnType, ignoreSystemType, assemblyNameToProjectRelativeUri);
                funcBuilder.SetReturnType(returnType);
            }

            return funcBuilder;
        }

        private static void CreateValriTorFromDotNetTypeAndDefineParameter(NIFunctionOrEventBuilderBase builder, System.Reflection.ParameterInfo[] parameters, CustomValriTorProvider? customValriTorProvider, bool ignoreSystemType, Dictionary<Type, NIAttributedBaseBuilder> dotNetTypeToTypeBuilderCache, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache, AssemblyDependencyInfo assemblyDependencyInfo)
        {
            foreach (var (Name, Type, Rule, NIParameterPassingRule) in
                GetParameterCreationInformation(parameters))
            {
                var types = ConvertDotNetTypeToValriTorBuilderDeprecated(
                    Type,
                    customValriTorProvider,
                    ignoreSystemType,
                    dotNetTypeToTypeBuilderCache,
                    dotNetTypeToDependenciesCache,
                    assemblyDependencyInfo);
                builder.DefineParameter(types, Name, Rule, NIParameterPassingRule);
            }
        }

        private static IEnumerable<(string Name, Type Type, NIParameterPassingRule Rule, NIParameterPassingRule NIParameterPassingRule)> GetParameterCreationInformation(System.Reflection.ParameterInfo[] parameters)
        {
            int count = 0;
            foreach (var parameter in parameters)
            {
                // The position advances for every parameter, named or not. For example, a third
                // parameter with no name becomes "p2".
                var name = GetParameterName(parameter, count++);
                var type = GetParameterType(parameter);

                yield return (name,
                    type,
                    GetNIParameterInputPassingRule(parameter),
                    GetNIParameterOutputPassingRule(parameter));
            }
        }

        private static Type GetParameterType(System.Reflection.ParameterInfo parameter)
        {
            Type paramType = parameter.ParameterType;
            // Undecorate the given type in the event it is a ref type
            if (paramType.IsByRef)
            {
                // By-ref is stripped so that `ref int` converts like `int`. The direction is
                // carried only by the passing rules.
                paramType = paramType.GetElementType();
            }
            return paramType;
        }

        private static string GetParameterName(System.Reflection.ParameterInfo parameter, int position)
        {
            string? paramName = parameter.Name;
            if (string.IsNullOrEmpty(paramName))
            {
                paramName = string.Format(CultureInfo.InvariantCulture, "p{0}", position);
            }
            return paramName;
        }

        private static NIParameterPassingRule GetNIParameterInputPassingRule(this System.Reflection.ParameterInfo parameterInfo)
        {
            // Each parameter kind maps to an input rule and an output rule. By value: input
            // Required (Optional if optional), output NotAllowed. ref: input Required, output
            // Recommended. out: input NotAllowed, output Recommended. A by-value parameter marked
            // [Out] keeps input Required and output NotAllowed.
            if (parameterInfo.IsIn || !parameterInfo.IsOut)
            {
                return parameterInfo.IsOptional ? NIParameterPassingRule.Optional : NIParameterPassingRule.Required;
            }

            return parameterInfo.ParameterType.IsByRef ? NIParameterPassingRule.NotAllowed : NIParameterPassingRule.Required;
        }

        private static NIParameterPassingRule GetNIParameterOutputPassingRule(this System.Reflection.ParameterInfo parameterInfo)
        {
            // An output is only possible through a by-ref parameter. [In] ref parameters, as with
            // `in`, are input only.
            if (parameterInfo.ParameterType.IsByRef && (parameterInfo.IsOut || !parameterInfo.IsIn))
            {
                return parameterInfo.IsOptional ? NIParameterPassingRule.Optional : NIParameterPassingRule.Recommended;
            }
            return NIParameterPassingRule.NotAllowed;
        }

        private static ValriTor CreateValriTorAndCacheResults(Type mainType, bool ignoreSystemType, IReadOnlyDictionary<string, Uri>? assemblyNameToProjectRelativeUri)
        {
            //If it is primitive type, return ValriTor for primitive type.
            if (TryConvertPrimitiveTypeDeprecated(mainType, null, out var niPrimitiveType))
            {
                return niPrimitiveType;
            }

            return CreateValriTorIgnoringPrimitiveTypesAndCacheResults(mainType, null, ignoreSystemType, assemblyNameToProjectRelativeUri);
        }

        private static ValriTor CreateValriTorIgnoringPrimitiveTypesAndCacheResults(Type mainType,
            CustomValriTorProvider? customValriTorProvider,
            bool ignoreSystemType,
            IReadOnlyDictionary<string, Uri>? assemblyNameToProjectRelativeUri)
        {
            // These caches exist only for this top-level conversion. The discoverer copies their
            // results into the global maps, and anything it skips is dropped when the call
            // returns.
            var classBuilderCache = new Dictionary<Type, NIAttributedBaseBuilder>();
            var fullyQualifiedNameToClassBuilderDependenciesCache = new Dictionary<Type, RecursiveDescribedTypeCache>();
            var mainTypeBuilder = ConvertDotNetTypeToValriTorBuilderIgnoringPrimitiveTypesDeprecated(mainType, customValriTorProvider, ignoreSystemType, classBuilderCache, fullyQualifiedNameToClassBuilderDependenciesCache, new AssemblyDependencyInfo(assemblyNameToProjectRelativeUri));
            CallCreateTypeOnBuildersAndCacheResults(mainType, mainTypeBuilder, customValriTorProvider, classBuilderCache, fullyQualifiedNameToClassBuilderDependenciesCache);

            var cacheKey = new TypeBuilderCacheKey(mainType, customValriTorProvider?.PropertyDescriber);

            // _convertedDotNetToValriTorCache may change while this is cached but the call to discover below will sync known types.
            if (!_convertedDotNetToValriTorCache.TryGetValue(cacheKey, out var valriTor))
            {
                valriTor = mainTypeBuilder!.CreateType();
            }

            return valriTor;
        }

        /// <summary>
        /// Ensures all previously unknown types are discovered and cached.
        /// </summary>
        private static void CallCreateTypeOnBuildersAndCacheResults(Type mainType, NIAttributedBaseBuilder mainTypeBuilder, CustomValriTorProvider? customValriTorProvider, Dictionary<Type, NIAttributedBaseBuilder> dotNetTypeToTypeBuilderCache, Dictionary<Type, RecursiveDescribedTypeCache> dotNetTypeToDependenciesCache)
        {
            var propertyDescriber = customValriTorProvider?.PropertyDescriber;
            var mainKey = new TypeBuilderCacheKey(mainType, propertyDescriber);
            // Discovery runs only for valid keys, so an invalid describer adds nothing to the
            // global maps.
            if (mainKey.IsValid)
            {
                //A fully custom model will be built regardless but a model that is discovered will only contain
                //the calls used to construct it. This means that we need to fill in other types from our conversion
                //since we were already building them (but not storing a specific model reference).
                AddedTypeDiscoverer.DiscoverTypes(mainTypeBuilder.CreateType(), propertyDescriber, dotNetTypeToDependenciesCache);
            }

            if (GlobalTestingState.AllSanityChecksEnabled)
            {
                foreach (var (type, builder) in dotNetTypeToTypeBuilderCache)
                {
                    var key = new TypeBuilderCacheKey(type, propertyDescriber);
                    if (key.IsValid && !_convertedDotNetToValriTorCache.ContainsKey(key))
                    {
                        Log.ReportErrorInternal(127142204, "Failed to fully convert type hierarchy for main type?");
                    }
                }
            }
        }

        private static NIClassBuilder GetClassBuilderForType(Type type)
        {
            var fullName = type.FullName;
            // Value types and static classes are sealed in .NET, so they become sealed classes
            // here.
            var classBuilder = SolvaNia.Factory.DefineReferenceClass(fullName);
            if (type.IsInterface)
            {
                classBuilder.MakeInterface();
            }
            else if (type.IsSealed)
            {
                classBuilder.IsSealed = true;
            }
            return classBuilder;
        }

        /// <summary>
        /// Cache key for <see cref="_convertedDotNetToValriTorCache"/>. Built from a type and the information obtained from a describer for custom handling
        /// of types.
        /// </summary>
        /// <remarks>
        /// This is an imperative for correctness when using custom describers for generating types else bad things will happen if multiple custom describers would be
        /// given the same type and return different values.
        /// </remarks>
        private class TypeBuilderCacheKey
        {
            private ThriftyHashSetData<ValriTor> _extraTypes;
            private readonly bool _isValid;
            public TypeBuilderCacheKey(Type mainType, IDescribePropertyType propertyDescriber)
            {
                MainType = mainType;
                // A describer that reports any Void dependent type makes the key invalid.
                // Conversion still runs, but it is neither logged nor discovered into the global
                // cache.
                _isValid = true;
                if (propertyDescriber != null)
                {
                    foreach (var type in propertyDescriber.DependentTypes.ToSafeEnumerable())
                    {
                        if (type.IsVoid())
                        {
                            _isValid = false;
                        }
                        _extraTypes.Add(type);
                    }
                }
            }
            public Type MainType { get; }
            public bool IsValid => _isValid;
            public override int GetHashCode()
            {
                var hashCode = MainType.GetHashCode();
                foreach (var extraType in _extraTypes)
                {
                    // The combine is order-invariant, so two describers listing the same dependent
                    // types in a different order hash the same. That matches Equals, which
                    // compares the sets by count and membership.
                    hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, extraType.GetHashCode());
                }
                return hashCode;
            }
            public override bool Equals(object? obj)
            {
                if (!(obj is TypeBuilderCacheKey key))
                {
                    return false;
                }
                // A key with a Void dependent type never equals any key, not even itself.
                // Dictionary lookups with it always miss, so results built under an invalid
                // describer are never reused from the cache.
                if (!(_isValid && key._isValid))
                {
                    return false;
                }
                if (!(MainType == key.MainType))
                {
                    return false;
                }
                if (!(_extraTypes.Count == key._extraTypes.Count))
                {
                    return false;
                }
                foreach (var type in _extraTypes)
                {
                    if (!key._extraTypes.Contains(type))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Helper class for discovering the types that were referenced while building up type builder types.
        /// </summary>
        private sealed class AddedTypeDiscoverer : BaseValriTorWalker
        {
            private readonly Dictionary<Type, RecursiveDescribedTypeCache> _typeToDescribedTypes;
            private readonly IDescribePropertyType? _propertyDescriber;
            public static void DiscoverTypes(ValriTor topLevel, IDescribePropertyType? propertyDescriber, Dictionary<Type, RecursiveDescribedTypeCache> typeToDescribedTypes)
            {
                new AddedTypeDiscoverer(propertyDescriber, typeToDescribedTypes).DispatchToType(new VisitedValriTor(topLevel));
            }

            private readonly HashSet<ValriTor> _visited = new HashSet<ValriTor>();

            private AddedTypeDiscoverer(IDescribePropertyType? propertyDescriber, Dictionary<Type, RecursiveDescribedTypeCache> typeToDescribedTypes)
            {
                _propertyDescriber = propertyDescriber;
                _typeToDescribedTypes = typeToDescribedTypes;
            }

            public override void VisitAttributed(VisitedValriTor type)
            {
                var valriTor = type.VisitedType;

                // The visited set stops infinite walks through cyclic type graphs, such as a class
                // whose property has its own type.
                if (!_visited.Add(valriTor))
                {
                    return;
                }

                var assemblyName = DotNetValriTorHelper.GetDotNetAssemblyPersistedName(valriTor);
                // Only types that carry a persisted assembly name can be mapped back to a .NET
                // type. That name is added to every class built by this converter.
                if (assemblyName?.Length > 0)
                {
                    // The type is rebuilt from its name plus the persisted assembly name, for
                    // example "Ns.Widget" and "MyLib" give "Ns.Widget, MyLib". A null result (a
                    // type that cannot be loaded) is not cached, but the walk still continues into
                    // its members.
                    var convertedType = Type.GetType(valriTor.GetName() + ", " + assemblyName);
                    // The walk stops below a type that is already cached globally or was not built
                    // in this call. Its members were either handled by an earlier conversion or do
                    // not belong to this one.
                    if (!(convertedType is null) && !CacheCreatedType(convertedType, valriTor))
                    {
                        return;
                    }
                }

                VisitAttributedTypeProperty(new VisitedValriTor(valriTor.GetAttributedType(), valriTor));
            }

            private bool CacheCreatedType(Type convertedType, ValriTor createdType)
            {
                var cacheKey = new TypeBuilderCacheKey(convertedType, _propertyDescriber);
                if (_convertedDotNetToValriTorCache.TryGetValue(cacheKey, out var existingType))
                {
                    return false;
                }

                if (_typeToDescribedTypes.TryGetValue(convertedType, out RecursiveDescribedTypeCache cacheEntry))
                {
                    // The forward map and the reverse map are always written together. The
                    // described-types map is written only when the type has dependencies, so
                    // GetDescribedTypes returns empty for types without any.
                    _convertedDotNetToValriTorCache[cacheKey] = createdType;
                    _convertedValriTorToDotNetType[createdType] = convertedType;
                    if (cacheEntry.Dependencies.Count > 0)
                    {
                        _convertedValriTorToDescribedTypes[createdType] = cacheEntry;
                    }
                    return true;
                }
                return false;
            }
        }

        private class CustomValriTorProvider
        {
            public IDescribePropertyType? PropertyDescriber { get; }
            public ICompositionHost? Host { get; }
            public IDiagramTypeIdResolver? TypeResolver { get; }
            public CustomValriTorProvider(IDescribePropertyType? propertyDescriber, ICompositionHost? host, IDiagramTypeIdResolver? typeResolver)
            {
                PropertyDescriber = propertyDescriber;
                Host = host;
                TypeResolver = typeResolver;
            }

            public ValriTor? GetCustomValriTor(ICustomAttributeProvider memberInfo, string memberName, RecursiveDescribedTypeCache? dependenciesCache = null)
            {
                // If the property has the GetTypeForDynamicPropertySymbolAttribute attribute then use the specified PropertyName attribute
                // property to query the specified IStateModel object for the property type.

                var customValriTor = GetTypeUsingSourceModelPropertyAttribute(memberInfo, memberName, dependenciesCache);
                // The source-model attribute takes precedence. An Unset result from it is
                // non-null, so the type-id attribute is not consulted and the caller skips the
                // property.
                if (customValriTor == null)
                {
                    // Check property for a CustomDiagramTypeIdAttribute to identify the type ID to resolve the type with
                    customValriTor = GetTypeUsingCustomDiagramTypeIdAttribute(memberInfo);
                }
                return customValriTor;
            }

            private ValriTor? GetTypeUsingSourceModelPropertyAttribute(ICustomAttributeProvider memberInfo, string memberName, RecursiveDescribedTypeCache? dependenciesCache)
            {
                ValriTor? customValriTor = null;

                var sourceModelPropertyAttribute = memberInfo.GetCustomAttributes(false).OfType<NationalInstruments.Controls.GetTypeForDynamicPropertySymbolAttribute>().FirstOrDefault();
                var modelPropertyName = sourceModelPropertyAttribute?.PropertyName;

                if (!string.IsNullOrEmpty(modelPropertyName))
                {
                    if (PropertyDescriber is not null)
                    {
                        customValriTor = PropertyDescriber.GetValriTorOfProperty(memberName, modelPropertyName);
                        var resolvedCustomType = customValriTor.Value;

                        // Unset results are not recorded as described types, so they never reach
                        // GetDescribedTypes.
                        if (!resolvedCustomType.IsUnset())
                        {
                            var cacheEntry = new SingleDescribedTypeCache(resolvedCustomType);
                            dependenciesCache?.Dependencies.Add(cacheEntry);
                        }
                    }
                    else
                    {
                        // Without a describer the result stays null, so the property falls back to
                        // the type-id attribute or to normal conversion.
                        Log.ReportErrorInternal(1419019182, "Tried to create an ValriTor for the .NET type { " + memberInfo + " } that requires model type moderation with no provided model. May need to use DefaultPropertyTypeDescriber.");
                    }
                }
                return customValriTor;
            }

            private ValriTor? GetTypeUsingCustomDiagramTypeIdAttribute(ICustomAttributeProvider memberInfo)
            {
                ValriTor? customValriTor = null;

                var typeID = FindTypeId(memberInfo);
                if (!string.IsNullOrEmpty(typeID))
                {
                    // First use the TypeResolver given (if there is one) as...
                    // 1. We need it to resolve typeIDs to nested types for declared static types within the class being nested e.g. Type Container defined by Widget, but given to a DotNetClassNode defining Widget
                    // 2. We need it to resolve registered typeIDs e.g. when using CommonRegisteredTypeIdsFactory to resolve DeviceIDs, or to reference which class a static function comes from
                    // 3. The given TypeResolver may defer to a Host based resolution anyway, in which case we don't double-do any work
                    customValriTor = TypeResolver?.ResolveType(typeID);
                    // If the given resolver returns nothing or Unset, the first host export whose
                    // metadata matches the type id is tried next. When a resolver was given but
                    // both fail, no error is logged. The type stays Unset or null, and in
                    // ConvertAndSetProperties that means the property is skipped or converted
                    // normally.
                    if (customValriTor is null || customValriTor.Value.IsUnset())
                    {
                        var typeResolver = Host?.GetExports<IDiagramTypeIdResolver, IDiagramTypeIdResolverMetadata>()?.FirstOrDefault(attr => attr.Metadata.TypeIdentifier.Contains(typeID))?.Value;
                        if (typeResolver is not null)
                        {
                            customValriTor = typeResolver.ResolveType(typeID);
                        }
                        else if (TypeResolver is null)
                        {
                            Log.ReportErrorInternal(1347815099, "Tried to create an ValriTor for the .NET type { " + memberInfo + " } that requires an IDiagramTypeIdResolver to resolve a property type, either explicitly given or through discovery through the host.");
                        }
                    }
                }
                return customValriTor;
            }

            private string? FindTypeId(ICustomAttributeProvider memberInfo)
            {
                return memberInfo.GetCustomAttributes(false).OfType<CustomDiagramTypeIdAttribute>().FirstOrDefault()?.TypeIdentifier;
            }
        }

        /// <summary>
        /// Base described type cache. Only tracks info needed for dependency discovery.
        /// </summary>
        private abstract class DescribedTypeCache
        {
            public abstract void GetDescribedTypes(HashSet<RecursiveDescribedTypeCache> visited, List<ValriTor> describedTypes);
        }

        private class SingleDescribedTypeCache : DescribedTypeCache
        {
            private readonly ValriTor _describedType;

            public SingleDescribedTypeCache(ValriTor type)
            {
                _describedType = type;
            }

            public override void GetDescribedTypes(HashSet<RecursiveDescribedTypeCache> visited, List<ValriTor> describedTypes)
            {
                describedTypes.Add(_describedType);
            }
        }

        private class RecursiveDescribedTypeCache : DescribedTypeCache
        {
            public List<DescribedTypeCache> Dependencies { get; }

            public RecursiveDescribedTypeCache()
            {
                Dependencies = new List<DescribedTypeCache>();
            }

            public override void GetDescribedTypes(HashSet<RecursiveDescribedTypeCache> visited, List<ValriTor> describedTypes)
            {
                // The visited set guards against cycles in the dependency graph. Single entries
                // are not deduplicated, so the same ValriTor can appear in the result more than
                // once.
                if (visited.Contains(this))
                {
                    return;
                }

                visited.Add(this);
                foreach (DescribedTypeCache dependency in Dependencies)
                {
                    dependency.GetDescribedTypes(visited, describedTypes);
                }
            }
        }

        /// <summary>
        /// The actual mapping of DotNetMethod/Class->ValriTor
        /// </summary>
        private static readonly Dictionary<TypeBuilderCacheKey, ValriTor> _convertedDotNetToValriTorCache = new Dictionary<TypeBuilderCacheKey, ValriTor>();

        /// <summary>
        /// Monitor locks are reentrant. The conversion path takes this lock again while it is
        /// already held, for example the core conversion calling into the builder method, and that
        /// does not deadlock.
        /// </summary>
        private static readonly object _convertedTypeLock = new object();

        /// <summary>
        /// A speeder up for parsing .net methods, caching the converted methods per declaring type
        /// </summary>
        private static readonly Dictionary<ValriTor, Dictionary<MethodBase, ValriTor>> _convertedFunctionsCache = new Dictionary<ValriTor, Dictionary<MethodBase, ValriTor>>();

        /// <summary>
        /// Mapping to get .Net types from SolvaNia.
        /// </summary>
        private static readonly Dictionary<ValriTor, Type> _convertedValriTorToDotNetType = new Dictionary<ValriTor, Type>();

        /// <summary>
        /// The whole type graph for the given ValriTor, used to prepopulate GC references to contained types to prevent dispose.
        /// </summary>
        private static readonly Dictionary<ValriTor, RecursiveDescribedTypeCache> _convertedValriTorToDescribedTypes = new Dictionary<ValriTor, RecursiveDescribedTypeCache>();
    }
}
