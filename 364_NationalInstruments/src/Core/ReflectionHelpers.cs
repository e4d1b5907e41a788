using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Markup;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This is a class of miscellaneous, generally useful, reflection-supporting code.
    /// </summary>
    public static class ReflectionHelpers
    {
        #region AvailableAssemblies
        /// <summary>
        /// Gets a dynamic list of the assemblies available to the application.
        /// </summary>
        public static IEnumerable<Assembly> AvailableAssemblies
        {
            // This is a fresh snapshot on every access. Assemblies loaded later appear on the next
            // read, but any enumeration already made does not see them.
            get { return AppDomain.CurrentDomain.GetAssemblies(); }
        }

        /// <summary>
        /// Raised whenever the values from <see cref="AvailableAssemblies"/> changes.
        /// </summary>
        /// <remarks>
        /// You can call <c>InvokeAvailableAssembliesChanged</c> to cause this event to fire.
        /// </remarks>
        public static event EventHandler AvailableAssembliesChanged;
        /// <summary>
        /// Raises the <see cref="AvailableAssembliesChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> to pass the listener.</param>
        public static void InvokeAvailableAssembliesChanged(EventArgs e)
        {
            // The delegate is copied to a local first, so a handler that unsubscribes between the
            // null check and the invoke cannot cause a null call. The sender is always null
            // because the event is static.
            EventHandler handler = AvailableAssembliesChanged;
            if ( handler != null)
                handler(null, e);
        }
        #endregion AvailableAssemblies

        #region Type

        /// <summary>
        /// Results are cached per Type for the life of the process. Only public properties are
        /// included, because GetProperties() is called with no binding flags.
        /// </summary>
        private static Memo<Type, IEnumerable<PropertyInfo>> _propertiesPerTypeMemo =
            new FuncMemo<Type, IEnumerable<PropertyInfo>>(t => t.GetProperties());

        /// <summary>
        /// Gets all the properties belonging to a type
        /// </summary>
        /// <param name="t">the type</param>
        /// <returns>an IEnumerable of properties</returns>
        public static IEnumerable<PropertyInfo> GetPropertiesForType(Type t)
        {
            return _propertiesPerTypeMemo[t];
        }

        /// <summary>
        /// Gets the cached PropertyInfo of a particular property on a type
        /// </summary>
        /// <param name="t">the type where the property is defined</param>
        /// <param name="propertyName">the property name</param>
        /// <returns>a PropertyInfo</returns>
        public static PropertyInfo GetPropertyForType(Type t, string propertyName)
        {
            // This takes the first property whose name matches by ordinal, case-sensitive
            // comparison. It returns null when nothing matches. Indexers are named Item, so this
            // can return one.
            return _propertiesPerTypeMemo[t].FirstOrDefault(pi => pi.Name == propertyName);
        }

        /// <summary>
        /// These attribute caches include inherited attributes (the true argument). The cached
        /// array is shared, so callers receive filtered copies through OfType and never the array
        /// itself.
        /// </summary>
        private static Memo<Type, Object[]> _typeAttributes =
            new FuncMemo<Type, Object[]>(t => t.GetCustomAttributes(true));

        private static Memo<PropertyInfo, Object[]> _propertyAttributes =
            new FuncMemo<PropertyInfo, Object[]>(p => p.GetCustomAttributes(true));

        /// <summary>
        /// The first public indexer that takes exactly one string parameter is cached per type. A
        /// null result is cached as well.
        /// </summary>
        private static Memo<Type, PropertyInfo> _stringIndexerPropertyPerTypeMemo =
            new FuncMemo<Type, PropertyInfo>(t => GetPropertiesForType(t).FirstOrDefault(p =>
                                                          {
                                                              ParameterInfo[] parms = p.GetIndexParameters();
                                                              return parms.Length == 1 &&
                                                                     parms[0].ParameterType == typeof(string);
                                                          }));

        /// <summary>
        /// Gets the string indexer property from a type.  Returns null if no property is found.
        /// </summary>
        /// <remarks>
        /// Assumes that a string indexer is a one-parameter indexer with a string as its single parameter.
        /// </remarks>
        /// <param name="type"></param>
        /// <returns>the string indexer property from a type.  Returns null if no property is found.</returns>
        public static PropertyInfo GetStringIndexerPropertyForType(Type type)
        {
            return _stringIndexerPropertyPerTypeMemo[type];
        }

        /// <summary>
        /// Gets the type converter for a property
        /// </summary>
        /// <param name="propertyInfo">owning property</param>
        /// <returns>the type convert</returns>
        public static TypeConverterAttribute GetTypeConverterAttributeForProperty(PropertyInfo propertyInfo)
        {
            // Only the first TypeConverterAttribute is used when several are present. The result
            // is null if there is none.
            return
                _propertyAttributes[propertyInfo].OfType<TypeConverterAttribute>().FirstOrDefault();
        }

        /// <summary>
        /// Gets a list of the attributes for a particular property
        /// </summary>
        /// <typeparam name="T">the type of the attribute</typeparam>
        /// <param name="propertyInfo">the property defining the attributes</param>
        /// <returns>an array</returns>
        public static T[] GetAttributesForProperty<T>(PropertyInfo propertyInfo)
        {
            return _propertyAttributes[propertyInfo].OfType<T>().ToArray();
        }

        /// <summary>
        /// Gets the list of attributes defined for a type
        /// </summary>
        /// <typeparam name="TAttribute">the type to filter the attributes on</typeparam>
        /// <param name="owningType">the owning type</param>
        /// <returns>an array</returns>
        public static TAttribute[] GetAttributesForType<TAttribute>(Type owningType)
        {
            return _typeAttributes[owningType].OfType<TAttribute>().ToArray();
        }

        /// <summary>
        /// Gets the type converter for a type
        /// </summary>
        /// <param name="type">the type that is under inspection</param>
        /// <returns>the TypeConverterAttribute on that type</returns>
        public static TypeConverterAttribute GetTypeConverterAttributeForType(Type type)
        {
            return GetAttributesForType<TypeConverterAttribute>(type).FirstOrDefault();
        }

        /// <summary>
        /// Gets the ValueSerializer for a type
        /// </summary>
        /// <param name="type">the type that is under inspection</param>
        /// <returns>the ValueSerializerAttribute on that type</returns>
        public static ValueSerializerAttribute GetValueSerializerAttributeForType(Type type)
        {
            return GetAttributesForType<ValueSerializerAttribute>(type).FirstOrDefault();
        }

        #endregion

        #region DependencyProperty

        /// <summary>
        /// This includes public static fields inherited from base types (FlattenHierarchy), so
        /// derived controls report their base properties too. Both WPF and platform dependency
        /// property fields qualify.
        /// </summary>
        private static Memo<Type, IEnumerable<FieldInfo>> _staticDependencyPropertyFieldsPerTypeMemo =
            new FuncMemo<Type, IEnumerable<FieldInfo>>(type =>
            type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                .Where(field => field.FieldType == typeof(DependencyProperty) ||
                                field.FieldType == typeof(PlatformDependencyProperty))
            );

        /// <summary>
        /// Gets the fields on the specified type that are static DependencyProperty objects.
        /// </summary>
        /// <param name="t">the type under inspection</param>
        /// <returns>the array of FieldInfos</returns>
        public static IEnumerable<FieldInfo> StaticDependencyPropertyFields(Type t)
        {
            return _staticDependencyPropertyFieldsPerTypeMemo[t];
        }

        #endregion

        #region XmlnsHelpers

        /// <summary>
        /// These collections are built lazily on first use. Both are created together, so either
        /// null check is enough to trigger loading.
        /// </summary>
        private static Collection<XmlnsDefinition> _xmlnsDefinitions = null;
        private static Collection<XmlnsPrefixAttribute> _xmlnsPrefixes = null;
        private static readonly object _xmlnsLock = new object();

        /// <summary>
        /// Gets the set of definitions for the provided XML namespace
        /// </summary>
        /// <param name="xmlns">the XML namespace</param>
        /// <returns>an array of definitions that have been loaded</returns>
        public static IEnumerable<XmlnsDefinition> GetDefinitionFromXmlns(string xmlns)
        {
            // The first call scans every loaded assembly and subscribes to future loads. Later
            // calls only filter the cached list.
            lock (_xmlnsLock)
            {
                if (_xmlnsDefinitions == null)
                    LoadXmlnsMappings();

                // The result is a snapshot taken now; mappings added later appear on the next call.
                return _xmlnsDefinitions.Where(xmlnsDefinition => xmlnsDefinition.XmlNamespace == xmlns).ToArray();
            }
        }

        private static Memo<Type, string> _typeXmlnsMemo =
            new FuncMemo<Type, string>(LookupXmlnsFromType);

        /// <summary>
        /// Gets the first XML namespace defined for the current type's assembly
        /// </summary>
        /// <param name="type">the type</param>
        /// <returns>a string of the xmlns</returns>
        public static string GetXmlnsFromType(Type type)
        {
            return _typeXmlnsMemo[type];
        }

        private static string LookupXmlnsFromType(Type type)
        {
            string fullName = type.Assembly.FullName;
            // The built-in WPF assemblies map to the standard presentation namespace. Other
            // assemblies fall through to a clr-namespace form.
            if (fullName ==
                "PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"
                || fullName ==
                "PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"
                || fullName ==
                "PresentationFramework, Version=3.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"
                || fullName ==
                "PresentationCore, Version=3.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"
                || fullName ==
                "System.Windows, Version=2.0.5.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e"
                || fullName ==
                "System.Windows, Version=5.0.5.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e")
                return "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

            // Grab the index of the ',' to get the size of a string for the simple name.
            int index = fullName.IndexOf(',');
            if (index > 0)
                fullName = fullName.Substring(0, index);

            return string.Format(CultureInfo.InvariantCulture, "clr-namespace:{0};assembly={1}", type.Namespace, fullName);
        }

        /// <summary>
        /// Gets the most likely prefix for the specified XML namespace
        /// </summary>
        /// <returns>the prefix, or null if none is defined</returns>
        public static string GetPrefixForXmlns(string xmlns)
        {
            XmlnsPrefixAttribute prefixAttribute;
            lock (_xmlnsLock)
            {
                if (_xmlnsPrefixes == null)
                    LoadXmlnsMappings();

                // If several assemblies declare a prefix for the same namespace, the first one found
                // in load order wins.
                prefixAttribute =
                        _xmlnsPrefixes.FirstOrDefault(prefix => prefix.XmlNamespace == xmlns);
            }

            if (prefixAttribute != null)
                return prefixAttribute.Prefix;

            return null;
        }

        // Build the collections of xmlns definitions and prefixes declared by the loaded assemblies.
        private static void LoadXmlnsMappings()
        {
            // New collections replace any earlier ones. The handler subscribed below adds to these
            // same instances.
            _xmlnsDefinitions = new Collection<XmlnsDefinition>();
            _xmlnsPrefixes = new Collection<XmlnsPrefixAttribute>();

            foreach (Assembly assembly in AvailableAssemblies)
                LoadXmlnsMappingsForAssembly(assembly, _xmlnsDefinitions, _xmlnsPrefixes);

            // Subscribe to the app domain event for an assembly load
            AppDomain.CurrentDomain.AssemblyLoad += OnAssemblyLoad;
        }

        /// <summary>
        /// Loads Xml mappings for a particular assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="xmlnsDefinitions"></param>
        /// <param name="xmlnsPrefixes"></param>
        private static void LoadXmlnsMappingsForAssembly(Assembly assembly,
            Collection<XmlnsDefinition> xmlnsDefinitions, Collection<XmlnsPrefixAttribute> xmlnsPrefixes)
        {
            // Inherited attributes are not considered (the false argument). Only attributes
            // declared directly on the assembly are collected.
            foreach (XmlnsDefinitionAttribute xmlnsDefinition in
                assembly.GetCustomAttributes(typeof(XmlnsDefinitionAttribute), false).OfType<XmlnsDefinitionAttribute>())
            {
                xmlnsDefinitions.Add(new XmlnsDefinition(xmlnsDefinition.XmlNamespace,
                    xmlnsDefinition.ClrNamespace, assembly));
            }
          
            var prefixes = assembly.GetCustomAttributes(typeof(XmlnsPrefixAttribute), false).OfType<XmlnsPrefixAttribute>();
            xmlnsPrefixes.AddRange(prefixes);
        }

        /// <summary>
        /// Handles the AssemblyLoad notification.  Looks for XmlnsDefinition and XmlnsPrefix attributes and adds them
        /// to the known mappings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void OnAssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            // This runs on whichever thread loaded the assembly, adding into the shared
            // collections.
            lock (_xmlnsLock)
            {
                LoadXmlnsMappingsForAssembly(args.LoadedAssembly, _xmlnsDefinitions, _xmlnsPrefixes);
            }
        }

        #endregion
        #region Simple Property Getters

        /// <summary>
        /// Tries to match a public static property to a field name
        /// </summary>
        /// <param name="owningType">the owningType</param>
        /// <param name="fieldName">the fieldName</param>
        /// <returns>an object, or null</returns>
        public static object MatchPublicStaticProperty(Type owningType, string fieldName)
        {
            // This looks only at public static properties declared with this exact name. If there
            // is no such property, the result is null rather than an exception.
            PropertyInfo propertyInfo = owningType.GetProperty(fieldName,
                                                               BindingFlags.Static | BindingFlags.Public);
            return (propertyInfo != null) ? propertyInfo.GetValue(null, null) : null;
        }

        #endregion

        #region ActionToConditionMapping

        /// <summary>
        /// Gets all of the static fields of a type that are instances of the specified type
        /// </summary>
        /// <typeparam name="T">the type of the fields' values</typeparam>
        /// <param name="type">the type</param>
        /// <param name="others">additional constraints to be placed on the GetFields method</param>
        /// <returns>an array</returns>
        public static T[] GetStaticFields<T>(Type type, BindingFlags others)
        {
            // BindingFlags.Static is always added. The others argument must also supply Public
            // and/or NonPublic, or GetFields returns nothing. Fields with null values, or values
            // of another type, are dropped by OfType.
            return type.GetFields(BindingFlags.Static | others).Select(x => x.GetValue(null)).OfType<T>().ToArray();
        }

        /// <summary>
        /// Gets all of the static fields for a given type, that are of specifed type and/or derived from the specifed type.
        /// </summary>
        /// <typeparam name="T">the type or base-type of the field</typeparam>
        /// <param name="type">the type</param>
        /// <returns>an array with all the fields</returns>
        public static T[] GetStaticFields<T>(Type type)
        {
            // Both public and non-public static fields are read. Only values assignable to T are
            // kept.
            return type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Select(x => x.GetValue(null)).OfType<T>().ToArray();
        }
        #endregion
    }
}
