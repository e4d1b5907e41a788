using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Text.RegularExpressions;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.Composition;
using System.ComponentModel.Composition;
using NationalInstruments.Core;


namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Resolves XAML names to runtime types and caches the results in static tables with no
    /// locking.
    /// </summary>
    public static class XamlHelpers
    {
        /// <summary>
        /// Group 2 is the CLR namespace and group 4 is the assembly text, which may still carry
        /// version details.
        /// </summary>
        private static Regex _assemblyRegex = new Regex(@"(clr-namespace:([^;]+);?)(assembly=(.+))?");
        /// <summary>
        /// Results are memoised per (name, namespace) pair, including null results for types that
        /// were not found.
        /// </summary>
        private static Memo<KeyValuePair<string, string>, Type> _resolveTypeMemo = new FuncMemo<KeyValuePair<string, string>, Type>(kvp=>ResolveType(kvp));
        
        public static Type ResolveType(string name, string ns)
        {
            return _resolveTypeMemo[new KeyValuePair<string, string>(name, ns)];
        }

        private static Type ResolveType(KeyValuePair<string, string> xamlName)
        {
            var matches = MatchXmlNamespace(xamlName.Value);
            // Candidates are tried in order and the first assembly that has the full name
            // "ClrNamespace.Name" wins.
            var type = matches.Select(thing => FindFullNamedTypeInAssembly(thing.Value, thing.Key + "." + xamlName.Key))
                .FirstOrDefault(type1 => type1 != null);

            return type;
        }

        /// <summary>
        /// Attempts to resolve a namespace-qualified type name where the namespace is implicitly defined and not declared.
        /// This is a last resort attempt and should only be used when a declared namespace cannot be provided (like for the Type
        /// markup extension).
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        internal static Type ResolveNamespaceQualifiedType(string typeName)
        {
            var matches = ReflectionHelpers.AvailableAssemblies;
            var type = matches.Select(a => FindFullNamedTypeInAssembly(a, typeName)).FirstOrDefault(type1 => type1 != null);
            return type;
        }

        private static IEnumerable<KeyValuePair<string, Assembly>> MatchXmlNamespace(string ns)
        {
            var matches = new List<KeyValuePair<string, Assembly>>();
            var match = _assemblyRegex.Match(ns);
            if(match.Success)
            {
                //clr-namespace usually indicates that the type is contained within
                //the namespace of the containing assembly - when no assembly is explicitly specified.
                //However, when an assembly is specified it's still possible to have its 
                //subnamespaces. Pretty weird, but there you go.
                var clrNamespace = match.Groups[2].Value;
                
                //some xmlns declarations will define version etc which we don't need - just 
                //open by namespace so filter using string comparison.
                var assemblyName = match.Groups[4].Value;

                //weeding out the GAC assemblies (silverlight only) helps speed up the thing by a factor of 10
                var filteredAssemblies = from a in ReflectionHelpers.AvailableAssemblies
                    where a.FullName.StartsWith(assemblyName, StringComparison.Ordinal)
                    select a;
                
                //projecting at this level -  so we have a nice non-equal kvp list to work from
                var kvps = filteredAssemblies.Select(assembly =>
                    new KeyValuePair<string, Assembly>(clrNamespace, assembly));
                matches.AddRange(kvps);
            }
            else
            {
                // A namespace that is not clr-namespace is looked up as a URI definition. An
                // unknown URI gives no matches, so the type resolves to null.
                var definition = ReflectionHelpers.GetDefinitionFromXmlns(ns);

                if(definition != null)
                {
                    matches.AddRange(definition.Select(definition1 => new KeyValuePair<string, Assembly>(definition1.ClrNamespace, definition1.Assembly)));
                }
            }
            return matches;
        }

        /// <summary>
        /// Each assembly's GetTypes is cached, because scanning is repeated for every lookup. Types
        /// that fail to load are skipped.
        /// </summary>
        private static Memo<Assembly, Type[]> _typesPerAssemblyMemo = new FuncMemo<Assembly, Type[]>(assembly=>GetLoadableTypes(assembly));

        private static Type[] GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null).ToArray();
            }
        }

        private static Type[] GetTypesForAssembly(Assembly assembly)
        {
            return _typesPerAssemblyMemo[assembly];
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private static Type FindTypeInAssembly(Assembly assembly, string typeName)
        {
            return GetTypesForAssembly(assembly).FirstOrDefault(t => (t.Name == typeName));
        }

        private static Type FindFullNamedTypeInAssembly(Assembly assembly,string fullName)
        {
            return GetTypesForAssembly(assembly).FirstOrDefault(t => (t.FullName == fullName));
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Qualifed", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Onwer", Justification = "TODO")]
        public static DependencyProperty ResolveDependencyProperty(string fullQualifedPropertyName, Type knownOnwerType, string defaultNamespace)
        {
            // Both '.' and ':' act as separators, so "p:Owner.Prop" splits into three parts and
            // the prefix part is dropped.
            var parts = fullQualifedPropertyName.Split(new char[]{'.',':'});
            Type ownerType;
            switch (parts.Length)
            {
                case 1:
                    //No namespace and no owner component. This means that an attached attached property
                    //is being declared on the knownOnwerType.
                    ownerType = knownOnwerType;
                    break;
                case 2:
                    //No namespace, but it does have an owner component such as ListBox.SelectedItem. This more that the property
                    //is defined within the default namespace.
                    ownerType = ResolveType(parts[0], defaultNamespace);
                    break;
                case 3:
                    //Namespace AND owner component, give me all you've got!
                    ownerType = ResolveType(parts[1], defaultNamespace);
                    break;
                default:
                    throw new ArgumentException("Qualified property name should not have more than three parts.");
            }

            return XamlElement.GetAttachedPropertyObject(ownerType,parts.Last()) as DependencyProperty;
        }

        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "1#", Justification = "wedon'tneedtheuriversion")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "expectedOwnerType", Justification = "TODO")]
        public static PropertyIdentifier MakePropertyIdentifier(string propertyName, string namespaceUri, Type expectedOwnerType)
        {
            // Only "Class.Property" is split. A name with three or more parts throws.
            if (propertyName.Contains('.'))
            {
                // The string is formatted like: Class.Property; 
                string[] parts = propertyName.Split('.');
                if(parts.Length > 2)
                {
                    throw new ArgumentException("Property name has too many parts.","propertyName");
                }
                string typeName = parts[0];
                string property = parts[1];


                // The owner is resolved in namespaceUri. If it cannot be resolved, the identifier
                // has a null owner.
                Type ownerType = ResolveType(typeName, namespaceUri);

                if(ownerType != null)
                {
                    PropertyInfo propInfo = ownerType.GetProperty(property, BindingFlags.Public | BindingFlags.Static);
                    //if the property is static, we interpret the Namespace.Class as an owner Type, and the property as one of its static
                    //public properties.
                    if (propInfo != null)
                    {
                        // A public static property means the name refers to a static member, not
                        // an attached property, so no owner is attached.
                        ownerType = null;
                    }
                    // Otherwise, we interpret the Namespace.Class as an owner Type, and the property as a dependency property.
                }

                return new PropertyIdentifier(property,ownerType);
            }
            // Otherwise, we just assume that it's an attribute or element on the class.
            return new PropertyIdentifier(propertyName);
        }

        public static object MatchPublicStaticProperty(Type owningType, string fieldName)
        {
            PropertyInfo propInfo = owningType.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static);

            if(propInfo == null)
            {
                return null;
            }

            // Only properties are matched, not fields. Any exception from the getter propagates to
            // the caller.
            return propInfo.GetValue(null, null);
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CLR", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        public static IEnumerable<PropertyEntry> GetCLRPropertyEntriesForType(Type t, ICompositionHost host)
        {
            // The cache is keyed by type only. The host seen on the first call fixes the metadata
            // provider for later calls.
            if (!_clrPropertyEntriesPerType.ContainsKey(t))
            {
                var properties = ReflectionHelpers.GetPropertiesForType(t);

                if(properties != null)
                {
                    var propertyMetadata = host.CompositionContainer.GetExportedValueOrDefault<IPropertyMetadataProvider>();
                    _clrPropertyEntriesPerType[t] =
                        properties.Select(
                            info => new CLRPropertyEntry(info, propertyMetadata))
                            .ToArray();
                }
                else
                {
                    // Types without properties cache an empty sequence, so they are not looked up
                    // again.
                    _clrPropertyEntriesPerType[t] = Enumerable.Empty<PropertyEntry>();
                }
                
            }
            return _clrPropertyEntriesPerType[t];
        }

        /// <summary>
        /// Cache of the CLR property entries per type.
        /// </summary>
        private static Dictionary<Type, IEnumerable<PropertyEntry>> _clrPropertyEntriesPerType = new Dictionary<Type, IEnumerable<PropertyEntry>>();


        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ident", Justification = "TODO")]
        public static Type GetPropertyType(Type ownerType, PropertyIdentifier propIdent)
        {
            // One memo per owner type, holding a lookup for each property identifier on that type.
            if(!_propertyTypeMemos.ContainsKey(ownerType))
            {
                _propertyTypeMemos[ownerType] = new FuncMemo<PropertyIdentifier, Type>(identifier => FindPropertyType(ownerType, identifier));
            }
            return (_propertyTypeMemos[ownerType])[propIdent];
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private static Type FindPropertyType(Type reflectedType, PropertyIdentifier propIdent)
        {
            var propertyObject = propIdent.GetPropertyObject(reflectedType, false);
            if (propertyObject != null)
            {
                if (propertyObject is PropertyInfo)
                {
                    return (propertyObject as PropertyInfo).PropertyType;
                }
                if (propertyObject is DependencyProperty)
                {
                    //DPs don't have the ability to statically determine type information, so we have to look
                    //at the accessors. I've attempted to use the fields that DP publically exposes - ConvertTo(DT) and 
                    //ConvertFromDT - but Control<->UiElement is one case where those aren't right, so we have
                    //to use reflection. This sort of sucks, but we can make it find it pretty quick.
                    var owningType = propIdent.AttachedType ?? reflectedType;
                    // Attached properties are read through a static GetX accessor, and plain
                    // dependency properties through an instance GetX member.
                    var enumFlags = propIdent.AttachedType != null
                                        ? BindingFlags.Static | BindingFlags.Public
                                        : BindingFlags.Instance | BindingFlags.Public;
                    var getMethod = owningType.GetMethod("Get" + propIdent.Name, enumFlags);
                    if(getMethod != null)
                    {
                        // The accessor's return type is taken as the property type. A dependency
                        // property with no such accessor gives null, which is also cached.
                        return getMethod.ReturnType;
                    }
                    else
                    {
                        //sure should be, but we don't know what kind of DP is declared - might be a read-only one or something
                        //If so, then there's definitely not a setter.
                        return null;
                    }
                }


            }
            //not found, no error - assume null
            return null;
        }

        private static Dictionary<Type,Memo<PropertyIdentifier, Type>> _propertyTypeMemos = new Dictionary<Type, Memo<PropertyIdentifier, Type>>();
    }
}
