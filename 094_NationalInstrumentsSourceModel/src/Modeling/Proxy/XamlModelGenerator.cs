/*
 * Writes objects and XamlElement trees as XAML through an XmlWriter, and Initialize must run first
 * so the writer, options, property context and prefix table are set. GenerateXamlElement hands a
 * XamlElement to an imported generator chosen by the element's exact runtime type. WriteObject
 * instead walks an arbitrary object by reflection: it compares public settable properties against
 * a freshly constructed default instance and splits the differing ones into attributes and
 * property elements. A value becomes an attribute when CanSerialize accepts it and Serialize turns
 * it into a string; otherwise it is written recursively as a child element. Lists and dictionaries
 * are flattened into child elements, and MakePrefix hands out a unique prefix for each namespace
 * from per-instance state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// With the NonShared policy, MEF gives each import its own generator, so the prefix table and
    /// options are never shared between imports.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(XamlModelGenerator))]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class XamlModelGenerator
    {
        /// <summary>
        /// The XAML writer used by this class.
        /// </summary>
        public XmlWriter XmlWriter { get; set; }
        /// <summary>
        /// The XAML language namespace, used for the Key attribute and for the Null and Type markup
        /// extensions.
        /// </summary>
        private static string _xamlNamespace;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static XamlModelGenerator()
        {
            _xamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
            Platform = XamlPlatformOption.Current;
        }
        
        /// <summary>
        /// Holds the default enum value until Initialize assigns it.
        /// </summary>
        private XamlGeneratorOption _options;
        /// <summary>
        /// Static, so every generator instance in the process writes for the same platform.
        /// </summary>
        private static XamlPlatformOption _platform;
        /// <summary>
        /// Gets or sets the platform for which we are generating XAML
        /// </summary>
        public static XamlPlatformOption Platform
        {
            get
            {
                return _platform;
            }
            set
            {
                //Setting None should result in a Silverlight platform
                if(value == XamlPlatformOption.None)
                {
                    _platform = XamlPlatformOption.Silverlight;
                }
                else
                {
                    _platform = value;
                }
            }
        }
        
        public PropertyContext PropertyContext { get; set; }
        
        /// <summary>
        /// Must be called before any writing. The indexer assignment means a repeated call
        /// overwrites the designer prefix rather than throwing, and MakePrefix then returns
        /// "nidesigner" for that namespace.
        /// </summary>
        public void Initialize(XmlWriter writer, XamlGeneratorOption options, PropertyContext propertyContext)
        {
            XmlWriter = writer;
            _options = options;
            _usedPrefixes["NationalInstruments.Designer"] = "nidesigner";
            
            PropertyContext = propertyContext;
            
        }

        /// <summary>
        /// Returns true when the property must be left out of the output. Checks run in order, and
        /// the first one that matches decides the result.
        /// </summary>
        internal static bool FilterProperty(Type proxyType, PropertyIdentifier property, XamlGeneratorOption option)
        {
            if (property.Name == "Name" && typeof(FrameworkElement).IsAssignableFrom(proxyType))
            {
                // Name is skipped only when it is FrameworkElement's own property; a Name declared
                // on a subclass has a different DeclaringType and is kept.
                PropertyInfo propInfo = property.GetPropertyObject(proxyType,false) as PropertyInfo;
                if (propInfo != null && propInfo.DeclaringType == typeof(FrameworkElement))
                {
                    return true;
                }
            }

            if (property.Name == "DataContext")
            {
                return true;
            }

            if (proxyType == typeof(TextBlock) && (property.Name == "Content"))
            {
                return true;
            }

            if (proxyType == typeof(ListBox) && (property.Name == "SelectedItem"))
            {
                return true;
            }

            // ContextID on DataTemplateProxy is written at design time and dropped only for
            // compile-time output.
            if (property.AttachedType == typeof(DataTemplateProxy) && property.Name == "ContextID")
            {
                //ContextID is filtered out for compile-time generation.
                return option == XamlGeneratorOption.CompileTime;
            }

            // These checks compare the simple type name, so any type called Cursor or
            // GenericAnimation matches, whatever its namespace.
            if (proxyType.Name == "Cursor" && property.Name == "TargetTemplate")
            {
                return true;
            }

            if (property.Name == "ShapeType")
            {
                return true;
            }

            // IsSubclassOf is false for GeneralTransform itself, so only derived transforms drop
            // Inverse.
            if (proxyType.IsSubclassOf(typeof (System.Windows.Media.GeneralTransform)) && property.Name == "Inverse")
            {
                return true;
            }

            if (proxyType.Name == "GenericAnimation" && property.Name == "Storyboard")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Filled by MEF; each entry's metadata names the XamlElement type that generator handles.
        /// </summary>
        [ImportMany]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<IXamlElementGenerator, IXamlElementGeneratorMetadata>> Generators { get; set; }

        /// <summary>
        /// Searches through the IXamlGenerators for a match by generated type and invokes it.
        /// </summary>
        public void GenerateXamlElement(XamlElement xamlElement, XamlGeneratingHints hints)
        {
            if (xamlElement == null)
            {
                return;
            }

            // Matching uses the exact runtime type, so a subclass of a handled element does not
            // inherit its base's generator and falls back to the generator registered for
            // XamlElement itself. First throws if no such fallback is registered.
            var matchingGenerator = Generators.FirstOrDefault(lazy => lazy.Metadata.GeneratedType == xamlElement.GetType());
            var generator = matchingGenerator != null ? matchingGenerator.Value : Generators.First(lazy => lazy.Metadata.GeneratedType == typeof (XamlElement)).Value;
            generator.GenerateXamlElement(this, xamlElement, hints);
        }
        /// <summary>
        /// This method is used to write explicit objects without having to provide a XamlElement
        /// that wraps it. This simply guesses at the constructor parameters.
        /// </summary>
        /// <param name="value"></param>
        public void WriteObject(object value)
        {
            WriteObject(value,string.Empty);
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public void WriteObject(object value, string key)
        {
            // value must not be null, since GetType is called before any check.
            Type valueType = value.GetType();
            // Lists are tested before dictionaries, so a type that implements both is written as a
            // list. Either kind is written as a bare sequence of children, with no element of its
            // own.
            if (value is System.Collections.IList)
            {
                WriteList(value as System.Collections.IList);
            }
            else if (value is System.Collections.IDictionary)
            {
                WriteDictionary(value as System.Collections.IDictionary);
            }
            else if (!valueType.IsGenericType)
            {
                var xmlns = ReflectionHelpers.GetXmlnsFromType(valueType);
                // If the writer has no prefix in scope for the type's namespace, "local" is used
                // together with that namespace.
                var prefix = XmlWriter.LookupPrefix(xmlns);
                XmlWriter.WriteStartElement(prefix ?? "local", valueType.Name, xmlns);

                if (!string.IsNullOrEmpty(key))
                {
                    // Written in the XAML namespace so that it comes out as the language Key
                    // attribute, for example x:Key when that namespace uses the x prefix.
                    XmlWriter.WriteAttributeString("Key", _xamlNamespace, key);
                }

                string contentProperty = null;
                // Inherited attributes count, so a content property declared on a base class also
                // applies here.
                var contentPropertyAttributes = valueType.GetCustomAttributes(typeof (ContentPropertyAttribute), true);
                if (contentPropertyAttributes.Any())
                {
                    contentProperty = (contentPropertyAttributes[0] as ContentPropertyAttribute).Name;
                }
                object defaultInstance;
                try
                {
                    // The default instance is used to skip values that equal their defaults. Only
                    // a missing parameterless constructor is tolerated; any other exception from
                    // construction is not caught here.
                    defaultInstance = Activator.CreateInstance(valueType);
                }
                catch (MissingMethodException)
                {
                    defaultInstance = null;
                }//no default constructor
                var attributes = new List < XamlElementPropertyInfo>();
                var elements = new List<XamlElementPropertyInfo>();
                PropertyInfo[] properties = (valueType.GetProperties(BindingFlags.Public | BindingFlags.Instance));
                foreach (var propertyInfo in properties)
                {
                    var propertyName = new PropertyIdentifier(propertyInfo.Name);

                    // Checking explicitly for DataContext being persisted, if we encounter that we don't want to persist any DataContext
                    // values since we are supposed to be generating XAML from our proxy tree thus the DataContext should never be 
                    // defined in a proxy tree by the user.
                    // Also writing XAML for ControlTemplate is causing an exception with styles, not a general case

                    if (propertyInfo.Name == "DataContext" || propertyInfo.PropertyType == typeof (ControlTemplate))
                    {
                        continue;
                    }
                    try
                    {
                        // Each candidate property goes through FilterProperty with the options
                        // from Initialize.
                        if (FilterProperty(valueType, propertyName, _options))
                            continue;

                        var propertyValue = propertyInfo.GetValue(value, null);
                        if (propertyValue != null)
                        {
                            // Without a default instance, every non-null value is written. Equals
                            // is used, so for reference types without value equality, such as a
                            // collection the constructor creates, a new instance never equals the
                            // default and is written.
                            if (defaultInstance == null || (!propertyValue.Equals(propertyInfo.GetValue(defaultInstance, null))))
                            {
                                // GetSetMethod() returns only a public setter, so read-only
                                // properties and those with non-public setters are never written.
                                if (propertyInfo.CanWrite && propertyInfo.GetSetMethod() != null)
                                {
                                    XamlElementPropertyInfo xamlInfo = new XamlElementPropertyInfo();
                                    xamlInfo.PropertyIdentifier = propertyName;
                                    // Serialize and CanSerialize follow the same branches, so
                                    // anything routed to attributes here should get a string from
                                    // Serialize.
                                    if (CanSerialize(propertyValue))
                                    {
                                        xamlInfo.Value = Serialize(propertyValue);
                                        attributes.Add(xamlInfo);
                                    }
                                    else
                                    {
                                        xamlInfo.Value = propertyValue;
                                        elements.Add(xamlInfo);
                                    }
                                }
                            }
                        }
                    }
                    catch (TargetInvocationException)
                    {}
                }

                // Attributes must be written before any child element, because an XmlWriter cannot
                // add attributes to an element once its content has started.
                foreach (var info in attributes)
                {
                    XmlWriter.WriteAttributeString(info.PropertyIdentifier.FullName,
                            ReflectionHelpers.GetXmlnsFromType(info.PropertyIdentifier.AttachedType ?? valueType), info.Value as string);
                }

                foreach (var info in elements)
                {
                    var propertyValue = info.Value;
                    // Property elements use the Owner.Property form; for example, a Content value
                    // on a Button becomes Button.Content.
                    var propertyName = (info.PropertyIdentifier.AttachedType ?? valueType).Name + "." + info.PropertyIdentifier.Name;

                    // Dictionaries/lists that are the main content of their container are written
                    // without a property element. We can't write something like:
                    // <Window>
                    //    <list>  ...  </list>
                    // </Window>
                    // Because XAML obviously won't let us do such a thing. It would have to be:
                    // <Window>
                    //    <Window.Content>
                    //        <list></list>    
                    //    </Window.Content>
                    // </Window>
                    var isValidProperty = !((propertyValue is System.Collections.IList || propertyValue is System.Collections.IDictionary) &&
                        (info.PropertyIdentifier.Name == contentProperty));

                    if(isValidProperty)
                        XmlWriter.WriteStartElement(prefix ?? "local", propertyName, xmlns);
                    
                    // The nested value is written without a key, so it gets no Key attribute.
                    WriteObject(propertyValue);

                    if (isValidProperty)
                    {
                        XmlWriter.WriteEndElement();
                    }
                }

                // Closes the element opened for valueType above, after all attributes and property
                // elements.
                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Each item is written with an empty key and gets no Key attribute.
        /// </summary>
        private void WriteList(System.Collections.IList list)
        {
            foreach (var o in list)
            {
                WriteObject(o);
            }
        }

        /// <summary>
        /// Each value is written with key.ToString() as its Key attribute; a null value fails in
        /// WriteObject's GetType call.
        /// </summary>
        private void WriteDictionary(System.Collections.IDictionary dictionary)
        {
            foreach (var key in dictionary.Keys)
            {
                WriteObject(dictionary[key], key.ToString());
            }
        }

        /// <summary>
        /// Filled by MEF; each converter's metadata names the one exact type it converts.
        /// </summary>
        [ImportMany]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<TypeConverter, ITypeConverterMetadata>> TypeConverters { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public string Serialize(object value)
        {
            if (value == null)
            {
                // A null value becomes the Null markup extension, for example "{x:Null}" when the
                // XAML namespace uses the x prefix, or "{Null}" when no prefix is found.
                var prefix = XmlWriter.LookupPrefix(_xamlNamespace);
                if (!String.IsNullOrEmpty(prefix))
                {
                    prefix += ":";
                }
                return String.Format(System.Globalization.CultureInfo.InvariantCulture,"{{{0}Null}}", prefix);
            }

            var valueType = value.GetType();
            // Converters are matched on the exact runtime type, so a converter registered for a
            // base type is not used.
            var matchingConverter = TypeConverters.FirstOrDefault(i => i.Metadata.ConvertedType == valueType);
            var converterAttribute = ReflectionHelpers.GetTypeConverterAttributeForType(valueType);
            
            //walk through some possibilities
            if (converterAttribute != null)
            {
                //the type has an attribute, usually specific for Silverlight
                TypeConverter converter = Activator.CreateInstance(Type.GetType(converterAttribute.ConverterTypeName)) as TypeConverter;
                // This call uses invariant culture, like the imported-converter branch.
                return converter.ConvertToInvariantString(value);
            }
            // The imported converter is used only if it reports that it can convert to string.
            if (matchingConverter != null && matchingConverter.Value.CanConvertTo(null, typeof(string)))
            {
                //as generic WPF type converter is found, also behind-the-scenes stuff
                return matchingConverter.Value.ConvertTo(null, System.Globalization.CultureInfo.InvariantCulture,value,typeof(string)) as string;
            }
            // The Type markup form is used for WPF or design-time output. Otherwise the
            // assembly-qualified name is written, so a Button type might give "{x:Type Button}" in
            // one case and a full assembly-qualified string in the other.
            if (value is Type)
            {
                //Type is usually just stored as the type
                if (XTypeMarkupSupported(Platform,_options))
                {
                    var xamlPrefix = XmlWriter.LookupPrefix(_xamlNamespace);
                    var type = (Type)value;
                    var typeSerialization = new StringBuilder("{");
                    typeSerialization.Append(xamlPrefix);
                    typeSerialization.Append(":Type ");
                    var typeXmlns = ReflectionHelpers.GetXmlnsFromType(type);
                    var typePrefix = XmlWriter.LookupPrefix(typeXmlns);
                    // The type's own prefix is added only when one is in scope for its namespace;
                    // otherwise the bare type name is written.
                    if (!String.IsNullOrEmpty(typePrefix))
                    {
                        typeSerialization.Append(typePrefix);
                        typeSerialization.Append(":");
                    }
                    typeSerialization.Append(type.Name);
                    typeSerialization.Append("}");
                    return typeSerialization.ToString();
                }
                else
                {
                    return ((Type) value).AssemblyQualifiedName;
                }
            }
            if (valueType.Name.StartsWith("Nullable", StringComparison.Ordinal))
            {
                //special case for Nullable types, since converted tostring for Nullable types are
                //usually empty
                if (value != null)
                {
                    return value.ToString();
                }
            }            
            // Enums serialize to their member name through ToString.
            if (valueType == typeof(string) || valueType.IsEnum)
            {
                //not checking against XTypeMarkupSupported because toplevel types are inside brackets anyway
                //and this will work.
                return value.ToString();
            }
            //sentinel for objects that can't serialize.
            return null;

        }

        public bool CanSerialize(object value)
        {
            // Null counts as serializable because Serialize writes the Null markup extension for
            // it.
            if (value == null)
            {
                return true;
            }

            Type valueType = value.GetType();
            TypeConverterAttribute converterAttribute = ReflectionHelpers.GetTypeConverterAttributeForType(valueType);
            var matchingConverter = TypeConverters.FirstOrDefault(i => i.Metadata.ConvertedType == valueType);
            // A value is rejected only when none of Serialize's branches would apply: no converter
            // attribute, no usable imported converter, not a string or enum, not a qualifying
            // Nullable and not a Type.
            if (converterAttribute == null &&
                ((matchingConverter == null) || !matchingConverter.Value.CanConvertTo(null, typeof(string)))
                &&
                valueType != typeof(string)
                && !valueType.IsEnum
                && !(valueType.Name.StartsWith("Nullable", StringComparison.Ordinal) &&
                  valueType.GetGenericArguments().Length == 1 && CanSerialize(valueType.GetGenericArguments()[0]))
                && !(value is Type))
                return false;

            return true;
        }

        /// <summary>
        /// The Type markup extension is allowed when targeting WPF or when generating for design
        /// time, whatever the platform.
        /// </summary>
        internal static bool XTypeMarkupSupported(XamlPlatformOption platform, XamlGeneratorOption option)
        {
            return (platform == XamlPlatformOption.WPF || option == XamlGeneratorOption.DesignTime);
        }

        /// <summary>
        /// Returns the cached prefix for a namespace, so repeated calls with the same namespace
        /// always give the same answer.
        /// </summary>
        public string MakePrefix(string ns)
        {
            if (_usedPrefixes.Keys.Contains(ns))
            {
                return _usedPrefixes[ns];
            }

            var prefix = ReflectionHelpers.GetPrefixForXmlns(ns) ?? BuildPrefixFromNamespace(ns);

            // On a collision, a numeric suffix is tried from 0 upward until an unused one is
            // found. For example, if "local" is taken, "local0" is tried next, then "local1".
            if (_usedPrefixes.ContainsValue(prefix))
            {
                int x = 0;
                while (_usedPrefixes.ContainsValue(prefix + x))
                {
                    x++;
                }
                _usedPrefixes.Add(ns, prefix + x);
            }
            else
            {
                _usedPrefixes.Add(ns, prefix);
            }

            return _usedPrefixes[ns];
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        string BuildPrefixFromNamespace(string ns)
        {
            //take the namespace and pull out letters. Sometimes these will be XML namespaces,
            //which can be big and the latter portion is more likely to be indicative of the assembly name.
            var lastPortion = new string(ns.Where(char.IsLetter).ToArray());
            // Keeps the last five letters of the namespace; for "clr-namespace:My.Controls" the
            // letters end in "trols". A namespace with fewer than five letters makes Substring
            // throw ArgumentOutOfRangeException.
            return lastPortion.Substring(lastPortion.Length - 5);
        }

        /// <summary>
        /// Maps each namespace to the one prefix assigned to it by this instance; values are kept
        /// unique by MakePrefix.
        /// </summary>
        private Dictionary<string, string> _usedPrefixes = new Dictionary<string, string>();

    }
}
