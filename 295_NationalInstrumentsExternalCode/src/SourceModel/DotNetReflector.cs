using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    ///     Provides an abstraction over the <see cref="System.Reflection" /> namespace so that we
    ///     can load and use arbitrary .NET assemblies. This abstraction is needed so that if referenced
    ///     assemblies are deleted from the file system, the App Domain can be safely unloaded so we won't
    ///     permanently lock referenced assemblies.
    /// </summary>
    public static class DotNetReflector
    {
        /// <summary>
        ///     This delimiter is used to specify a nested type inside of a .NET type. The normal preceding
        ///     dot is not valid to use in the path of a nested .NET type.
        /// </summary>
        public const string NestedTypePrecedingDelimeter = "+";

        /// <summary>
        ///     Name of the new app domain that hosts these objects.
        /// </summary>
        private const string NewAppDomainName = "NewAppDomain";

        /// <summary>
        ///     Returns all the namespaces inside the given assembly
        /// </summary>
        /// <param name="assemblyFullName">full name of the assembly</param>
        /// <returns>Namespaces of the given assembly</returns>
        public static IEnumerable<string> GetAllNamespaces(string assemblyFullName)
        {
            if (string.IsNullOrEmpty(assemblyFullName))
            {
                return Enumerable.Empty<string>();
            }
            var assemblyName = new AssemblyName(assemblyFullName);
            return GetAllNamespaces(assemblyName);
        }
        /// <summary>
        /// Returns all the namespaces inside the given assembly.
        /// </summary>
        /// <param name="assemblyName">Assembly name object</param>
        /// <returns>Namespaces of the given assembly</returns>
        public static IEnumerable<string> GetAllNamespaces(AssemblyName assemblyName)
        {
            var assembly = LoadAssembly(assemblyName);
            if (assembly == null)
            {
                return Enumerable.Empty<string>();
            }

            // GetExportedTypes runs when the query is built, inside this try, so its
            // FileNotFoundException gives an empty list. The filter, Distinct and OrderBy run only
            // when the caller enumerates, outside the try. Types in the global namespace never
            // contribute.
            try
            {
                // Selects all the exported types in the given assembly but discards the null namespaces
                // since the default namespace is represented by a null in .NET metadata.
                // Orders all the namespaces alphabetically.
                return (from t in assembly.GetExportedTypes() where t.Namespace != null && IsTypeSupported(t) 
                    select t.Namespace).Distinct().OrderBy(n => n);
            }
            catch (System.IO.FileNotFoundException)
            {
              return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        ///     Gives the assembly's public key token string representation. If the token
        ///     bytes are empty then returns string.Empty
        /// </summary>
        /// <param name="assemblyName">Assembly Name whose token we would like to get</param>
        /// <returns>Hex string representation of the public key token string</returns>
        public static string GetAssemblyPublicKeyToken(AssemblyName assemblyName)
        {
            // A null assemblyName, a null token and an empty token all give string.Empty. For
            // example, token bytes 0x01, 0xAB become "01-AB" and then "01AB".
            return assemblyName?.GetPublicKeyToken() == null
                ? string.Empty
                : BitConverter.ToString(assemblyName.GetPublicKeyToken()).Replace("-", string.Empty);
        }

        /// <summary>
        ///     Returns all the supported types from the given namespace inside given assembly
        /// </summary>
        /// <param name="assemblyFullName">The full name of the assembly</param>
        /// <param name="dotNetNamespace">The .NET namespace defined in the .NET metadata</param>
        /// <returns>Supported types from the given namespace</returns>
        public static IEnumerable<Type> GetAllSupportedTypesFromGivenNamespace(string assemblyFullName, string dotNetNamespace)
        {
            if (string.IsNullOrEmpty(assemblyFullName))
                return Enumerable.Empty<Type>();
            var assemblyName = new AssemblyName(assemblyFullName);
            return GetAllSupportedTypesFromGivenNamespace(assemblyName, dotNetNamespace);
        }

        /// <summary>
        /// Returns all the supported types from the given namespace inside given assembly
        /// </summary>
        /// <param name="assemblyName">The assembly name object</param>
        /// <param name="dotNetNamespace">The .NET namespace defined in the .NET metadata</param>
        /// <returns>Supported types from the given namespace</returns>
        public static IEnumerable<Type> GetAllSupportedTypesFromGivenNamespace(AssemblyName assemblyName, string dotNetNamespace)
        {
            // dotNetNamespace must not be null, because Equals is called on it when the result is
            // enumerated. Types in the global namespace have a null Namespace and never match.
            var assembly = LoadAssembly(assemblyName);
            if (assembly == null)
            {
                return Enumerable.Empty<Type>();
            }
            // Selects all the exported types in the given assembly that are supported by us(currently we support class,struct,iterface
            // static class) and matched with the given namespace
            // Orders all the types alphabetically
            return from t in assembly.GetExportedTypes() where dotNetNamespace.Equals(t.Namespace) && IsTypeSupported(t) orderby t.Name select t;
        }

        /// <summary>
        ///     * Gives the DotNetTypeKind for the given .NET type.
        /// </summary>
        /// <param name="type">Type for which we have to compute the DotNetTypeKind</param>
        /// <returns>Returns appropriate DotNetTypeKind</returns>
        public static DotNetTypeKind GetDotNetTypeKind(this Type type)
        {
            // IsClass is tested first and the static check sits inside it, because a static class
            // is an abstract sealed class. Enums are value types but fail IsStruct, so they fall
            // through to NotSupported.
            if (type.IsClass)
            {
                if (type.IsStatic())
                {
                    return DotNetTypeKind.DotNetStaticClass;
                }

                return DotNetTypeKind.DotNetClass;
            }
            if (type.IsInterface)
            {
                return DotNetTypeKind.DotNetInterface;
            }

            if (type.IsStruct())
            {
                return DotNetTypeKind.DotNetStruct;
            }
            return DotNetTypeKind.NotSupported;
        }

        /// <summary>
        /// Based on whether Type is nested in another type or not will give the display name for the type
        /// </summary>
        /// <param name="type">For which display name is required</param>
        /// <returns>display name for the given type as a string</returns>
        public static string GetDotNetTypeDisplayName(this Type type)
        {
            if (type.IsNested)
            {
                // Recurses through each declaring type, so Inner inside Middle inside Outer
                // becomes Outer+Middle+Inner. The namespace is not included.
                return type.DeclaringType.GetDotNetTypeDisplayName() + NestedTypePrecedingDelimeter + type.Name;
            }
            return type.Name;
        }

        /// <summary>
        ///     Gives all the methods inside the given DotNet Class. It gets all the supported instance
        ///     and static methods for the given class.
        /// </summary>
        /// <param name="classType">Class inside given assembly</param>
        /// <returns>Sequence of all supported method infos inside given class</returns>
        public static IEnumerable<MethodInfo> GetAllSupportedMethodsForType(Type classType)
        {
            // There is no DeclaredOnly, so inherited public methods are included, unlike in
            // GetAllSupportedPropertiesForType.
            var bindingFlags = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
            // we don't want any special methods and generic methods
            var methods = classType.GetMethods(bindingFlags).Where(IsMethodSupported);

            // Indexer accessors are special-name methods, so IsMethodSupported drops them. They
            // are appended back here without its generic and nested-array checks. Accessors of
            // non-indexed properties stay excluded; those properties are listed by
            // GetAllSupportedPropertiesForType.
            foreach (var property in classType.GetProperties(bindingFlags).Where(prop => prop.GetIndexParameters().Length > 0))
            {
                if (property.GetGetMethod() != null)
                {
                    methods = methods.Append(property.GetGetMethod());
                }

                if (property.GetSetMethod() != null)
                {
                    methods = methods.Append(property.GetSetMethod());
                }
            }

            // The Where filter and the appends are deferred, so IsMethodSupported runs again on
            // every enumeration.
            return methods;
        }

        /// <summary>
        ///     Gives all the supported constructors inside the given Dot Net Class. It gets all public, non
        ///     generic constructors
        /// </summary>
        /// <param name="classType">Class inside given assembly</param>
        /// <returns>Sequence of all supported constructor infos inside given class</returns>
        public static IEnumerable<ConstructorInfo> GetAllSupportedConstructorsForType(Type classType)
        {
            // Instance only, so the static type initializer is never listed, and non-public
            // constructors are excluded.
            var bindingFlags = BindingFlags.Public | BindingFlags.Instance;
            return classType.GetConstructors(bindingFlags).Where(IsConstructorSupported);
        }

        /// <summary>
        ///     Gives all the supported properties inside the given Dot Net Class
        /// </summary>
        /// <param name="classType">Class inside given assembly</param>
        /// <returns>Sequence of all supported property infos inside given class</returns>
        public static IEnumerable<PropertyInfo> GetAllSupportedPropertiesForType(Type classType)
        {
            // DeclaredOnly limits the result to properties declared on this type itself. Indexers
            // are left out here and appear through their accessors in
            // GetAllSupportedMethodsForType.
            var bindingFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            // We can have indexed properties, we filter them out - since they are not supported as .NET Properties
            return classType.GetProperties(bindingFlags).Where(prop => prop.GetIndexParameters().Length == 0);
        }

        /// <summary>
        /// Given the full name of the assembly to load, the Type D.NET class Type, and the target method type that we want to be able to call
        /// We can load a set of all the matching .NET Method Signatures that will work including Constructors of the type
        /// </summary>
        /// <param name="dotNetClassType">The System.Type of the .NET class which we are going to parse for supported methods</param>
        /// <param name="methodType">The method type - infinite methodType on the DotNetEntryPoint method which determines the methods we support to model</param>
        /// <returns>All the matching ValriTor .NET signatures that we can use to call in the entry point text</returns>
        public static IEnumerable<ValriTor> GetMatchingSignaturesFromAssemblyForMethodType(Type dotNetClassType, ValriTor methodType)
        {
            var typesToReturn = new List<ValriTor>();
            IEnumerable<MethodBase> actualMethodDefinitions = null;
            
            var methodName = methodType.GetUserDefinedName();
            if (methodType.GetIsConstructor())
            {
                // DeclaringType.Name is the bare type name, so a nested type matches on its inner
                // name alone, for example Inner rather than Outer+Inner.
                actualMethodDefinitions = GetAllSupportedConstructorsForType(dotNetClassType).Where(info => info.DeclaringType?.Name == methodName);

                // For a value type the implicit parameterless constructor is added first, whether
                // or not any declared constructor matched. A constructor request on a struct
                // therefore never yields an empty list.
                if (dotNetClassType.IsValueType)
                {
                    // If the constructor for a .NET Value Type - we don't have a definition for this on the .NET class for the structure - we need to create this manually
                    var defaultValueTypeConstructorMethodType = DotNetMethodTypeCreator.GetImplicitDefaultConstructorTypeFromDotNetType(
                                                                                                                        dotNetClassType, methodType.GetDeclaringType());

                    typesToReturn.Add(defaultValueTypeConstructorMethodType);
                }
            }
            else
            {
                // Matching is by simple name only, so every overload produces its own signature,
                // including inherited ones and get_Item/set_Item indexer accessors.
                actualMethodDefinitions = GetAllSupportedMethodsForType(dotNetClassType).Where(info => info.Name == methodName);
            }

            if (actualMethodDefinitions != null && actualMethodDefinitions.Any())
            {
                // Now we just need to get all the matching signatures
                foreach (var methodInfo in actualMethodDefinitions)
                {
                    var methodSignature = DotNetMethodTypeCreator.BuildDotNetEntryPointMethodTypeForMethodInfo(methodInfo, dotNetClassType);
                    typesToReturn.Add(methodSignature);
                }
            }
            // When nothing matches, the result is an empty list, not null.
            return typesToReturn;
        }
        
        /// <summary>
        ///     Gets assembly file paths from the envoyManager in the current component.
        /// </summary>
        /// <param name="envoyManager">The envoy of the current SourceFile for this component</param>
        /// <returns>Returns sequence of all the assembly file paths from the envoyManager</returns>
        internal static IEnumerable<string> GetAssemblyPathsFromCurrentComponent(Envoy envoyManager)
        {
            // Null input returns null, not an empty sequence, so callers must check for it.
            if (envoyManager == null)
            {
                return null;
            }

            var result = new List<string>();

            var envoys = GetEnvoysOfValidAssembliesFromCurrentComponent(envoyManager);
            foreach (var envoy in envoys ?? Enumerable.Empty<Envoy>())
            {
                result.Add(envoy.GetFilePath());
            }

            return result;
        }

        /// <summary>
        ///     Method tries to load the given assembly in CLR's load context in a new app domain or the current app domain.
        ///     If the load of the assembly fails and if RecursivelySearchAllDependencies flag is set then it also collects
        ///     the information about assemblies that are present in the GAC and the assemblies that are not present in the GAC
        /// </summary>
        /// <returns>AssemblyLoadResult object that stores the information as to why load of assembly failed and also stores all the
        /// referenced assemblies that are not present in the GAC and invalid or missing assemblies and also the referenced assemblies that are
        /// coming from the remote source.</returns>
        internal static AssemblyLoadResult TryLoadAssemblyAndGetDependencyInformation(AssemblySearchOptions assemblySearchOptions, bool useNewAppDomain)
        {
            AppDomain newAppDomain = null;
            DotNetAssemblyDependencyFinder dotNetAssemblyDependencyFinder;
            try
            {
                // A separate domain lets AppDomain.Unload release the assemblies loaded during the
                // check. In the current domain, whatever gets loaded stays for the domain's lifetime.
                if (useNewAppDomain)
                {
                    // The new domain copies the current evidence and setup, so it probes the same
                    // application base and can load this assembly to create the finder.
                    newAppDomain = AppDomain.CreateDomain(NewAppDomainName, AppDomain.CurrentDomain.Evidence, AppDomain.CurrentDomain.SetupInformation);
                    // The finder derives from MarshalByRefObject, so this returns a proxy and the call
                    // below runs inside the new domain.
                    dotNetAssemblyDependencyFinder = (DotNetAssemblyDependencyFinder)newAppDomain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, typeof(DotNetAssemblyDependencyFinder).FullName);
                }
                else
                {
                    dotNetAssemblyDependencyFinder = new DotNetAssemblyDependencyFinder();
                }
                var assemblyLoadResult = dotNetAssemblyDependencyFinder.TryLoadAssemblyAndGetDependencyInformation(assemblySearchOptions);
                if (useNewAppDomain)
                {
                    // The result is copied so that it does not reference an object in the domain being unloaded.
                    var clonedAssemblyLoadResult = new AssemblyLoadResult(assemblyLoadResult);
                    return clonedAssemblyLoadResult;
                }
                return assemblyLoadResult;
            }
            finally
            {
                if (newAppDomain != null)
                {
                    AppDomain.Unload(newAppDomain);
                }
            }
        }

        /// <summary>
        ///     Creates a dictionary between the full name of the .NET references and their relative URIs for
        ///     the current component.
        /// </summary>
        /// <param name="dependencies">The referenced files being analyzed by this DotNetComponentReferenceModel.</param>
        /// <returns>
        ///     The public set of referenced file URIs mapped to their full assembly names.
        ///     The unmodified System.Uri object containing the Assembly Name is returned.
        /// </returns>
        internal static IReadOnlyDictionary<string, Uri> ConstructDictionaryFromDotNetAssemblyNameToProjectRelativeUri(DependencyCollection dependencies)
        {
            // A later dependency with the same full assembly name overwrites an earlier one.
            var assemblyNamesToUris = new Dictionary<string, Uri>();
            foreach (var currentDependency in dependencies)
            {
                // First throws for a dependency with no qualified target. GetAssemblyName reads
                // the file and throws if it is missing or is not an assembly.
                var referencedEnvoy = currentDependency.QualifiedTargets.First();
                var assemblyName = AssemblyName.GetAssemblyName(referencedEnvoy.GetFilePath());
                var projectRelativeUri = referencedEnvoy.GetReferencedFileService().TryMakeProjectRelativeUri();
                assemblyNamesToUris[assemblyName.FullName] = projectRelativeUri;
            }
            return assemblyNamesToUris;
        }

        /// <summary>
        ///     Check if array attribute has nested
        /// </summary>
        /// <param name="type">Type inside assembly</param>
        /// <returns>Returns true if this type is of type nested array</returns>
        private static bool IsNestedArrayType(Type type)
        {
            // A jagged array such as int[][] counts as nested. A rectangular int[,] has element
            // type int and does not.
            return type.IsArray && type.GetElementType().IsArray;
        }


        /// <summary>
        ///     Tells us whether or not this assembly type is supported - currently we don't support nested arrays.
        /// </summary>
        /// <param name="type">Type of parameters, fields, properties</param>
        /// <returns>Whether or not the data type is supported or not</returns>
        internal static bool IsDataTypeSupported(Type type)
        {
            return !IsNestedArrayType(type);
        }

        /// <summary>
        /// Loads into the current domain, where the assembly stays. Only the three exceptions below
        /// are logged and turned into null; any other exception propagates.
        /// </summary>
        private static Assembly LoadAssembly(AssemblyName assemblyName)
        {
            try
            {
                return Assembly.Load(assemblyName);
            }
            catch (System.IO.FileNotFoundException e)
            {
                Log.LogError(654853279, e, "Unable to find the assembly file to load assembly : " + assemblyName.FullName);
            }
            catch (System.IO.FileLoadException e)
            {
                Log.LogError(2375177198, e, "Unable to load the assembly : " + assemblyName.FullName);
            }
            catch (System.BadImageFormatException e)
            {
                Log.LogError(501681633, e, "Bad image format error while trying to load the assembly : " + assemblyName.FullName);
            }
            return null;
        }

        /// <summary>
        ///     The Exported Type is a Class/Interface/Value Type which is a valid Generic Type Definition (Not a constructed Generic Type).
        /// </summary>
        /// <returns> Returns whether or not this .NET Type is supported by us. Currently we support class,struct,static class,interface</returns>
        private static bool IsTypeSupported(Type type)
        {
            // Enums fail IsStruct, and delegates count as classes. Every generic type definition
            // is rejected, and GetExportedTypes returns generic types only as definitions, so no
            // generic type passes here.
            return (type.IsClass || type.IsInterface || type.IsStruct()) && (!type.IsGenericType || !type.IsGenericTypeDefinition);
        }

        private static bool IsStruct(this Type type)
        {
            return type.IsValueType && !type.IsEnum;
        }

        /// <summary>
        /// Decides whether or not the present type is a static class that cannot be instantiated
        /// </summary>
        /// <param name="type"> Type to test for being a static class</param>
        /// <returns> False if the class can be instantiated, true if it is a static type.</returns>
        private static bool IsStatic(this Type type)
        {
            // A C# static class is emitted as abstract sealed, and any other abstract sealed type
            // is treated as static too.
            return type.IsAbstract && type.IsSealed;
        }

        /// <summary>
        ///     This function has been seperated from the end condition so that we can do a pre
        ///     processing pass on the model and the end user, can still modify the parameter and return types.
        ///     This has been placed in the add condition and the library execution nodes do a smart filter of
        ///     the list before emitting a node.
        ///     The currently supported methods by our .NET Call Model are methods which are
        ///     Not compiler generated (no fSpecialName)
        ///     Does not contain any generic parameters and are not generic methods
        ///     Does not contain unsupported parameter types - like a multidimensional array
        /// </summary>
        /// <param name="methodInfo">The Method Info's we are going to test for validity to layout on the Block Diagram for support</param>
        private static bool IsMethodSupported(MethodInfo methodInfo)
        {
            // IsSpecialName drops property accessors, event accessors and operators. A return or
            // parameter of a generic type such as int? or List<int>, an array of one, or a jagged
            // array rejects the method.
            return !methodInfo.IsSpecialName
                   && !methodInfo.IsGenericMethod && !methodInfo.ContainsGenericParameters
                   && !IsMethodParameterTypeGeneric(methodInfo.ReturnType)
                   && !methodInfo.GetParameters().Any(p => IsMethodParameterTypeGeneric(p.ParameterType))
                   && IsDataTypeSupported(methodInfo.ReturnType)
                   && methodInfo.GetParameters().All(p => IsDataTypeSupported(p.ParameterType));
        }


        /// <summary>
        ///     Basically the same method with a couple of modifications to test for implicit Parameter Constructors which are invalid
        /// </summary>
        /// <param name="constructorInfo">The Constructor Info we are going to test for validity to layout on the Block Diagram for support</param>
        private static bool IsConstructorSupported(ConstructorInfo constructorInfo)
        {
            // There is no special-name check because constructors always carry that flag.
            // ContainsGenericParameters rejects the constructors of open generic types.
            return !constructorInfo.IsGenericMethod && !constructorInfo.ContainsGenericParameters
                   && !constructorInfo.GetParameters().Any(p => IsMethodParameterTypeGeneric(p.ParameterType))
                   && constructorInfo.GetParameters().All(p => IsDataTypeSupported(p.ParameterType));
        }

        /// <summary>
        ///     Accounts for generic Array definition types and regular generic type definition
        /// </summary>
        private static bool IsMethodParameterTypeGeneric(Type type)
        {
            // Only one array level is unwrapped: List<int>[] is caught here, while List<int>[][]
            // is rejected as a nested array instead.
            return type.IsGenericType || (type.IsArray && type.GetElementType().IsGenericType);
        }

        /// <summary>
        ///     Checks whether or not the assembly is present in Assembly Cache or not by checking the AssemblyLoadResult
        /// </summary>
        private static bool IsAssemblyPresentInGac(AssemblyName assemblyName)
        {
            // Runs a non-recursive load with no new domain, in whichever domain this code is
            // executing. During the breadth-first search that is the finder's own domain.
            var assemblyLoadResult = TryLoadAssemblyAndGetDependencyInformation(new AssemblySearchOptions(assemblyName), false);
            return assemblyLoadResult.IsAssemblyPresentInGac;
        }

        /// <summary>
        ///     Searches for all the envoys in the EnvoyManager and returns only valid external assemblies
        /// </summary>
        /// <param name="envoyManager">EnvoyManager of the component</param>
        /// <returns>Returns the envoys of the assemblies</returns>
        private static IEnumerable<Envoy> GetEnvoysOfValidAssembliesFromCurrentComponent(Envoy envoyManager)
        {
            var result = new List<Envoy>();

            // Go through all assembly envoys, and see if they are valid
            var envoys = envoyManager.EnvoyManager?.EnvoysInSourceFile.Where(e => e.IsExternalFile());

            foreach (var envoy in envoys ?? Enumerable.Empty<Envoy>())
            {
                // We have an assembly envoy - see if its valid - if so add it to the results
                if (FileUtilities.IsValidAssembly(envoy.GetFilePath()))
                {
                    result.Add(envoy);
                }
            }

            return result;
        }


        /// <summary>
        ///     This class AssemblyDependencyFinder is an internal .NET object which wraps around information provided by .NET CLR
        ///     Load Context
        ///     so that we can obtain the referenced assemblies of any given .NET assembly.
        ///     We have an internal nested class because we need to marshal this whole object whenever we reload - since all classes
        ///     within this have the serializable attribute marked and the whole heirarchy must be able to be serialized up
        /// </summary>
        private class DotNetAssemblyDependencyFinder : MarshalByRefObject
        {
            /// <summary>
            ///     Gets or sets the user specified search paths in which to look for the assemblies
            /// </summary>
            private IEnumerable<string> AssemblySearchPaths { get; set; }

            /// <summary>
            ///     Goes through all the referenced assemblies and all the assemblies in the AssemblySearchPaths
            ///     in a breadth first search manner and finds out does not present in GAC. It tests the dependency
            ///     validity by checking:
            ///     PathToFile - If this points to a valid absolute path.
            ///     Public Key Token: ECMA or Strong Name Key
            ///     Version Major value
            ///     It also tries to load the assembly with the loaded path.
            /// </summary>
            internal AssemblyLoadResult TryLoadAssemblyAndGetDependencyInformation(AssemblySearchOptions assemblySearchOptions)
            {
                return assemblySearchOptions.RecursivelySearchAllDependencies
                    ? this.TryLoadAssemblyAndGetFullAssemblyDependencyInformation(assemblySearchOptions)
                    : this.TryLoadAssemblyAndGetFirstLevelDependencyInformation(assemblySearchOptions);
            }

            private AssemblyLoadResult TryLoadAssemblyAndGetFirstLevelDependencyInformation(AssemblySearchOptions assemblySearchOptions)
            {
                // A null or empty name fails early with a not-loaded result and no dependency
                // lists.
                if (string.IsNullOrEmpty(assemblySearchOptions.FullName))
                {
                    return new AssemblyLoadResult(false);
                }

                if (assemblySearchOptions.ResolveOptionForMainAssembly == AssemblyResolveOption.ResolveByComparingWithSearchPaths)
                {
                    AssemblySearchPaths = assemblySearchOptions.SearchPathsForMainAssembly;

                    // We need to register an event to resolve the assembly reference
                    // Based on provided searchpaths.
                    AppDomain.CurrentDomain.AssemblyResolve += this.ResolveAssembly_ByComparingWithSearchPaths;
                }

                Assembly assembly = null;
                Exception exception = null;
                try
                {
                    // Every exception is caught so that it can be classified below.
                    assembly = Assembly.Load(assemblySearchOptions.FullName);
                }
                catch (Exception e)
                {
                    exception = e;
                }
                finally
                {
                    if (assemblySearchOptions.ResolveOptionForMainAssembly == AssemblyResolveOption.ResolveByComparingWithSearchPaths)
                    {
                        // Clean up the state
                        AssemblySearchPaths = null;
                        AppDomain.CurrentDomain.AssemblyResolve -= this.ResolveAssembly_ByComparingWithSearchPaths;
                    }
                }

                if (assembly == null)
                {
                    var results = new AssemblyLoadResult(false);
                    var assemblyName = new[] { new AssemblyName(assemblySearchOptions.FullName) };
                    // A blocked assembly goes into the second list and a missing or invalid one
                    // into the first. Any other failure returns a plain not-loaded result.
                    if (AssemblyLoadResult.IsBlockedAssembly(exception))
                    {
                        results = new AssemblyLoadResult(Enumerable.Empty<AssemblyName>(), assemblyName);
                    }
                    else if (AssemblyLoadResult.IsMissingOrInvalidAssembly(exception))
                    {
                        results = new AssemblyLoadResult(assemblyName, Enumerable.Empty<AssemblyName>());
                    }

                    return results;
                }
                // Only the direct references are reported; they are not loaded here.
                return assembly.GlobalAssemblyCache
                    ? new AssemblyLoadResult(true, true, assembly.GetReferencedAssemblies())
                    : new AssemblyLoadResult(true, false, assembly.GetReferencedAssemblies());
            }

            private AssemblyLoadResult TryLoadAssemblyAndGetFullAssemblyDependencyInformation(AssemblySearchOptions assemblySearchOptions)
            {
                // If the main assembly itself fails to load, its first-level result is returned
                // unchanged and no dependencies are searched.
                var firstLevelResult = TryLoadAssemblyAndGetFirstLevelDependencyInformation(assemblySearchOptions);
                if (!firstLevelResult.WasAssemblyLoaded)
                {
                    return firstLevelResult;
                }

                var finalNonGacAssembliesToConvert = new List<AssemblyName>();
                var finalMissingOrInvalidAssembliesToConvert = new List<AssemblyName>();
                var finalRemoteSourceAssembliesToConvert = new List<AssemblyName>();

                // We want to search through our set of assemblies that we have already found, and try
                // to load the remaining assemblies to see what their dependencies are
                // Our approach - is simple - we can do a n breadth first search and add the unloaded assemblies onto a queue
                // We search until the queue is empty
                var pendingAssemblies = new HashSet<string>();
                var assembliesToBeEnqueued = new Queue<AssemblyName>();

                // The main assembly and all its direct references are marked before the search
                // starts, so any later reference back to them is skipped and cycles end. The set
                // is keyed by full name, so two versions of one assembly are each visited.
                pendingAssemblies.Add(assemblySearchOptions.FullName);
                foreach (var referencedAssemblyName in firstLevelResult.ReferencedAssemblies)
                {
                    pendingAssemblies.Add(referencedAssemblyName.FullName);
                    // GAC references are marked but never queued, so their own dependencies are
                    // not searched.
                    if (!IsAssemblyPresentInGac(referencedAssemblyName))
                    {
                        assembliesToBeEnqueued.Enqueue(referencedAssemblyName);
                    }
                }

                var allNonGacDependencyAssembliesFound = true;
                // Example: Main references A (not in the GAC) and a GAC assembly, and A references
                // B, which fails to load. NonGacDependencyAssemblies becomes [A, B], B's failure
                // goes into the missing or remote-source list according to its exception, and
                // AreAllNonGacDependencyAssembliesFound is false.
                while (assembliesToBeEnqueued.Count > 0)
                {
                    // Now we need to see if we got the definition right for the referenced assembly 
                    // this is not in the GAC - we can confirm that the dependencies are okay
                    var assemblyName = assembliesToBeEnqueued.Dequeue();

                    // We have an assembly not in the GAC - indicate as such 
                    finalNonGacAssembliesToConvert.Add(assemblyName);

                    // We have an assembly not in the GAC - lets try to see if its present on disk/loadable - and get information associated with it
                    var assemblySearchOptionsForDependency = new AssemblySearchOptions(assemblyName, assemblySearchOptions.ResolveOptionForDependencyAssemblies, assemblySearchOptions.SearchPathsForDependencyAssemblies);
                    // Dependencies are loaded with the dependency resolve option and search paths,
                    // not with the main assembly's.
                    var dependencyResult = this.TryLoadAssemblyAndGetFirstLevelDependencyInformation(assemblySearchOptionsForDependency);
                    // A failed dependency marks the whole result incomplete, adds its own lists,
                    // and ends that branch of the search.
                    if (!dependencyResult.WasAssemblyLoaded)
                    {
                        allNonGacDependencyAssembliesFound = false;
                        finalMissingOrInvalidAssembliesToConvert.AddRange(dependencyResult.MissingOrInvalidNonGacDependencyAssemblies);
                        finalRemoteSourceAssembliesToConvert.AddRange(dependencyResult.AssembliesFromRemoteSource);
                    }
                    else
                    {
                        // We are going to breadth search all the dependencies that we can
                        foreach (var currentReferencedAssemblyName in dependencyResult.ReferencedAssemblies)
                        {
                            AssemblyName refAssemblyName = currentReferencedAssemblyName;
                            if (pendingAssemblies.Contains(refAssemblyName.FullName))
                                continue;
                            pendingAssemblies.Add(refAssemblyName.FullName);
                            if (!IsAssemblyPresentInGac(refAssemblyName))
                            {
                                assembliesToBeEnqueued.Enqueue(refAssemblyName);
                            }
                        }
                    }
                }
                // These four fields replace the ones from the first-level load. WasAssemblyLoaded
                // and ReferencedAssemblies keep their first-level values.
                firstLevelResult.AreAllNonGacDependencyAssembliesFound = allNonGacDependencyAssembliesFound;
                firstLevelResult.MissingOrInvalidNonGacDependencyAssemblies = finalMissingOrInvalidAssembliesToConvert;
                firstLevelResult.AssembliesFromRemoteSource = finalRemoteSourceAssembliesToConvert;
                firstLevelResult.NonGacDependencyAssemblies = finalNonGacAssembliesToConvert;

                return firstLevelResult;

            }

            /// <summary>
            ///     This AssemblyResolve method is only used when the user specifies the search paths
            ///     in which to search for the main assembly.
            ///     Resolve Dependencies under app base or bin path and may be path specified by codebase.
            ///     Performs one level of dependency resolution
            /// </summary>
            private Assembly ResolveAssembly_ByComparingWithSearchPaths(object sender, ResolveEventArgs args)
            {
                if (AssemblySearchPaths == null)
                {
                    return null;
                }

                // Every search path must name an assembly file, since GetAssemblyName reads each
                // one until a match is found. The first matching path wins.
                var matchingPath = AssemblySearchPaths
                    .FirstOrDefault(path => MatchAssemblies(AssemblyName.GetAssemblyName(path).FullName, args.Name));
                    
                if (matchingPath == null)
                {
                    // Returning null lets the runtime report the original load failure.
                    return null;
                }
                // LoadFrom loads by file path, not by display name.
                return Assembly.LoadFrom(matchingPath);
            }

            /// <summary>
            ///     Compares whether or not two assemblies are exactly same by comparing their assembly names!
            /// </summary>
            /// <returns>True if the assemblies are exactly same</returns>
            private static bool MatchAssemblies(string firstAssemblyFullName, string secondAssemblyFullName)
            {
                var firstAssemblyName = new AssemblyName(firstAssemblyFullName);
                var secondAssemblyName = new AssemblyName(secondAssemblyFullName);

                if (firstAssemblyName.Name != secondAssemblyName.Name)
                {
                    return false;
                }

                byte[] publicKeyTokenOffirstAssemblyName = firstAssemblyName.GetPublicKeyToken();
                byte[] publicKeyTokenFromSecondAssemblyName = secondAssemblyName.GetPublicKeyToken();

                // Two unsigned names match regardless of version, while a signed name never
                // matches an unsigned one.
                if (IsNullPublicKeyToken(publicKeyTokenOffirstAssemblyName) && IsNullPublicKeyToken(publicKeyTokenFromSecondAssemblyName))
                {
                    return true;
                }

                if (IsNullPublicKeyToken(publicKeyTokenOffirstAssemblyName) || IsNullPublicKeyToken(publicKeyTokenFromSecondAssemblyName))
                {
                    return false;
                }

                if (!publicKeyTokenOffirstAssemblyName.SequenceEqual(publicKeyTokenFromSecondAssemblyName))
                {
                    return false;
                }

                if (firstAssemblyName.Version.Major != secondAssemblyName.Version.Major)
                {
                    return false;
                }
                // No need to check for CPU architecture as of now

                return true;
            }

            /// <summary>
            ///     Check whether or not the public key token bytes array is valid empty byte array or not
            /// </summary>
            private static bool IsNullPublicKeyToken(byte[] publicKeyToken)
            {
                // A null token and an empty token are treated alike.
                return publicKeyToken == null || publicKeyToken.Length == 0;
            }
        }
    }
}
