using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The attributes that mark a data type made from a .NET type: the class of a .NET reference (a refnum that names
    /// its assembly), its localization ids, its methods, and the project assemblies it depends on.
    /// </summary>
    public static class DotNetValriTorHelper
    {
        private const string AssemblyPersistedNameAttributeName = "NI_DotNetAssemblyPersistedName";
        private const string DependencyAssemblyInformationAttributeName = "NI_DotNetDependencyAssemblyInformation";
        private const string ClassIdAttributeName = "NI_DotNetClassId";
        private const string ClassPropertyAttributeName = "NI_DotNetClassProperty";
        // The name 357's MethodCall reads to give a .NET method call its error terminals.
        private const string MethodAttributeName = "DotNetMethodHack";

        // The dependency map is persisted as text: one "assembly full name|project relative uri" line per assembly.
        private const char DependencySeparator = '\n';
        private const char AssemblyUriSeparator = '|';

        /// <summary>
        /// Records the name of the assembly a class comes from, as the type is persisted (the simple or the full name).
        /// </summary>
        public static void AddDotNetAssemblyPersistedName(NIAttributedBaseBuilder classBuilder, string assemblyName)
        {
            classBuilder.AddAttribute(AssemblyPersistedNameAttributeName, assemblyName, persisted: true);
        }

        /// <summary>
        /// Gets the persisted assembly name of a class made from a .NET type; null for any other type.
        /// </summary>
        public static string GetDotNetAssemblyPersistedName(this ValriTor type)
        {
            return type.TryGetAttributeValue(AssemblyPersistedNameAttributeName)?.Value as string;
        }

        /// <summary>
        /// Records the project relative locations of the project assemblies a class depends on, by assembly full name.
        /// </summary>
        public static void AddDependencyAssemblyInformationAttribute(NIAttributedBaseBuilder classBuilder, IReadOnlyDictionary<string, Uri> assemblyNameToProjectRelativeUri)
        {
            var value = string.Join(DependencySeparator.ToString(), assemblyNameToProjectRelativeUri.Select(pair => pair.Key + AssemblyUriSeparator + pair.Value.OriginalString));
            classBuilder.AddAttribute(DependencyAssemblyInformationAttributeName, value, persisted: true);
        }

        /// <summary>
        /// Gets the dependency locations recorded on a class (empty when none are).
        /// </summary>
        public static IReadOnlyDictionary<string, Uri> GetDependencyAssemblyInformationAttributeValue(ValriTor type)
        {
            return ParseDependencyAssemblyInformation(type.TryGetAttributeValue(DependencyAssemblyInformationAttributeName));
        }

        /// <summary>
        /// Gets the dependency locations recorded on a class being built (empty when none are).
        /// </summary>
        public static IReadOnlyDictionary<string, Uri> GetDependencyAssemblyInformationAttributeValue(NIAttributedBaseBuilder classBuilder)
        {
            return ParseDependencyAssemblyInformation(classBuilder.TryGetAttributeValue(DependencyAssemblyInformationAttributeName));
        }

        private static IReadOnlyDictionary<string, Uri> ParseDependencyAssemblyInformation(AttributeValue? attributeValue)
        {
            var dependencies = new Dictionary<string, Uri>();
            if (attributeValue?.Value is string value)
            {
                foreach (var line in value.Split(new[] { DependencySeparator }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var separatorIndex = line.LastIndexOf(AssemblyUriSeparator);
                    dependencies[line.Substring(0, separatorIndex)] = new Uri(line.Substring(separatorIndex + 1), UriKind.RelativeOrAbsolute);
                }
            }
            return dependencies;
        }

        /// <summary>
        /// Records the localization id of a class (its <see cref="HasLocalizableResourcesAttribute"/> resource id).
        /// </summary>
        public static void AddDotNetClassIdAttribute(NIAttributedBaseBuilder classBuilder, string classId)
        {
            classBuilder.AddAttribute(ClassIdAttributeName, classId, persisted: true);
        }

        /// <summary>
        /// Records the localization id of a property (its class's resource id and its name).
        /// </summary>
        public static void AddDotNetClassPropertyAttribute(NIAttributedBaseBuilder propertyBuilder, string propertyId)
        {
            propertyBuilder.AddAttribute(ClassPropertyAttributeName, propertyId, persisted: true);
        }

        /// <summary>
        /// Gets the localization id of a class recorded by <see cref="AddDotNetClassIdAttribute"/>; null when it has none.
        /// </summary>
        public static string GetDotNetClassIdAttribute(ValriTor type)
        {
            return type.TryGetAttributeValue(ClassIdAttributeName)?.Value as string;
        }

        /// <summary>
        /// Gets the localization id of a property recorded by <see cref="AddDotNetClassPropertyAttribute"/>; null when it
        /// has none.
        /// </summary>
        public static string GetDotNetClassPropertyAttribute(ValriTor property)
        {
            return property.TryGetAttributeValue(ClassPropertyAttributeName)?.Value as string;
        }

        /// <summary>
        /// Gets the name of the assembly of a class made from a .NET type (the name recorded with it,
        /// <see cref="GetDotNetAssemblyPersistedName"/>); null for any other type.
        /// </summary>
        public static string GetDotNetAssemblyName(this ValriTor type)
        {
            return type.GetDotNetAssemblyPersistedName();
        }

        /// <summary>
        /// Makes the data type of a .NET type (295's .NET interface, 313's and 316's .NET nodes).
        /// </summary>
        public static ValriTor CreateValriTorForDotNetType(this Type type)
        {
            return type.ConvertDotNetTypeToValriTorDeprecated();
        }

        /// <summary>
        /// Makes the data type of a .NET type that recorded the project relative locations of the project assemblies it
        /// depends on, by assembly full name.
        /// </summary>
        public static ValriTor CreateValriTorForDotNetType(this Type type, IReadOnlyDictionary<string, Uri> assemblyNameToProjectRelativeUri)
        {
            return type.ConvertDotNetTypeToValriTorDeprecated(assemblyNameToProjectRelativeUri);
        }

        /// <summary>
        /// Makes the data type of a method of a .NET type, declared by the given type, with the locations of the project
        /// assemblies it depends on.
        /// </summary>
        public static ValriTor CreateValriTorForDotNetMethodInfo(System.Reflection.MethodBase method, ValriTor declaringType, IReadOnlyDictionary<string, Uri> assemblyNameToProjectRelativeUri)
        {
            return method.ConvertDotNetMethodInfoToValriTorDeprecated(declaringType, assemblyNameToProjectRelativeUri);
        }

        /// <summary>
        /// Marks a function as a .NET method.
        /// </summary>
        public static void AddDotNetMethodAttribute(NIAttributedBaseBuilder functionBuilder)
        {
            functionBuilder.AddAttribute(MethodAttributeName, true, persisted: true);
        }

        /// <summary>
        /// Whether the type is a reference to a .NET object: a refnum class that names the assembly of its .NET type.
        /// </summary>
        public static bool IsDotNetReference(this ValriTor type)
        {
            return !type.IsUnset() && RefnumAttributes.IsRefnum(type) && type.GetDotNetAssemblyPersistedName() != null;
        }

        /// <summary>
        /// The older name of <see cref="IsDotNetReference"/>.
        /// </summary>
        public static bool IsDotNetRefnum(ValriTor type)
        {
            return type.IsDotNetReference();
        }

        /// <summary>
        /// Makes the type of a reference to a control (or panel, window, ...) whose proxy is the .NET class
        /// <paramref name="proxyType"/>: the class converted, which is a refnum naming its .NET assembly.
        /// </summary>
        /// <param name="proxyType">The .NET type of the proxy.</param>
        /// <param name="propertyDescriber">Describes the types of the proxy's properties, or null.</param>
        /// <param name="host">The composition host, or null.</param>
        /// <param name="typeResolver">Resolves the custom type ids of the proxy's properties, or null.</param>
        /// <returns>The reference type.</returns>
        public static ValriTor CreateControlReferenceValriTorForDotNetType(Type proxyType, NationalInstruments.SourceModel.IDescribePropertyType propertyDescriber, NationalInstruments.Composition.ICompositionHost host = null, IDiagramTypeIdResolver typeResolver = null)
        {
            return proxyType.ConvertDotNetTypeToValriTorDeprecated(propertyDescriber, host, typeResolver);
        }

        /// <summary>
        /// Makes the type of a reference to a control whose proxy is the .NET class <paramref name="proxyType"/>, with no
        /// composition host (the form 309's control method nodes and 351's VI reference helpers call).
        /// </summary>
        /// <param name="proxyType">The .NET type of the proxy.</param>
        /// <param name="propertyDescriber">Describes the types of the proxy's properties, or null.</param>
        /// <returns>The reference type.</returns>
        public static ValriTor CreateControlReferenceValriTorForDotNetType(Type proxyType, NationalInstruments.SourceModel.IDescribePropertyType propertyDescriber)
        {
            return CreateControlReferenceValriTorForDotNetType(proxyType, propertyDescriber, null);
        }

        /// <summary>
        /// Gets the type of a method of a control reference's .NET type (the proxy factory's method that finds or creates
        /// the reference), declared by the given type.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="declaringType">The type of the method's .NET type (<see cref="CreateControlReferenceValriTorForDotNetType(Type, NationalInstruments.SourceModel.IDescribePropertyType)"/>).</param>
        /// <param name="propertyDescriber">Describes the control's property types (the declaring type was made with it).</param>
        /// <param name="host">The composition host that resolves the method's parameter types, or null.</param>
        /// <returns>The method's type.</returns>
        public static ValriTor CreateControlReferenceValriTorForDotNetMethodInfo(System.Reflection.MethodInfo method, ValriTor declaringType, NationalInstruments.SourceModel.IDescribePropertyType propertyDescriber, NationalInstruments.Composition.ICompositionHost host = null)
        {
            return method.ConvertDotNetMethodInfoToValriTorDeprecated(declaringType, host);
        }
    }
}
