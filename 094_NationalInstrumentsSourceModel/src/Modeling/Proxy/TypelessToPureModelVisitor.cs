/*
 * Converts a typeless XAML tree (parsed type names, attribute values, property elements and
 * content objects) into XamlElement proxies built by the XamlElementFactory that
 * OnImportsSatisfied fetches from the host. TransformTypelessRoot walks the tree depth first
 * through TransformTypelessElement. For each element, that method resolves the parsed type,
 * creates or reuses a proxy, and then applies attributes, names, property elements and content, in
 * that order. RelativeSource bindings and StaticResource extensions are collected in one deferred
 * list and applied only after the whole tree exists. TopLevelProxy is shared state: if it is set,
 * the first element must match it, merges into it and then clears it. String values go through
 * declared type converters or ConvertValue, and fall back to integer, double and boolean parsing
 * when the property type is unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using System.Globalization;
using System.Windows;
using NationalInstruments.Core;
using System.Reflection;
using NationalInstruments.SourceModel.Naming;
using System.Windows.Markup;
using NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters;
using System.Collections.ObjectModel;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Implementation of the typeless to pure model transformation.
    /// </summary>
    [Export(typeof(TypelessToPureModelVisitor))]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typeless",
        Justification = "TODO")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TypelessToPureModelVisitor : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Holds one property assignment that is postponed until every proxy in the tree exists:
        /// Element is the proxy to update, Identifier is its property, and Value is the markup
        /// extension to resolve (a RelativeSource or StaticResource extension).
        /// </summary>
        private struct DeferredPropertySetInfo
        {
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore",
                     Justification = "TODO")]
            internal XamlElement Element;
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore",
                     Justification = "TODO")]
            internal PropertyIdentifier Identifier;
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore",
                     Justification = "TODO")]
            internal object Value;
        }

        /// <summary>
        /// Stays null until OnImportsSatisfied runs, and every proxy is created through it, so a
        /// transform can only run after the container has satisfied this part's imports.
        /// </summary>
        private XamlElementFactory _factory;

        /// <summary>
        /// Gets or sets the <see cref="CompositionHost"/> (which is also the <see cref="CompositionContainer"/>) where this
        /// instance was created.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets the list of <see cref="IPropertyValidator"/> instances used to validate
        /// property transformation.
        /// </summary>
        [ImportMany(typeof(IPropertyValidator))]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Validators",
            Justification = "TODO")]
        public IEnumerable<Lazy<IPropertyValidator, IPropertyValidatorMetadata>> PropertyValidators { get; set; }

        /// <summary>
        /// Gets or sets the top level proxy for the transformation.
        /// </summary>
        /// <value>
        /// Initially, this should be set to the <see cref="XamlElement"/> that will be the merge target.
        /// After invoking <see cref="TransformTypelessRoot"/>, this property will be <see langword="null"/>.
        /// </value>
        public XamlElement TopLevelProxy { get; set; }

        /// <summary>
        /// Gets or sets the merge name resolver for this transformation.
        /// </summary>
        /// <value>
        /// If the transform will involve merging, assign this property to the name resolver to use.
        /// For non-merge transforms (e.g. FormattedText -> XamlElement), leave set to <see langword="null"/>.
        /// </value>
        public MergeNameResolver Resolver { get; set; }
        
        /// <summary>
        /// Transforms the typeless XAML root into a fully-realized pure model.
        /// </summary>
        /// <param name="rootElement">The <see cref="TypelessXamlElement"/> to transform.</param>
        /// <returns>The new <see cref="XamlElement"/> representing the pure model tree.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typeless",
            Justification = "TODO")]
        public XamlElement TransformTypelessRoot(TypelessXamlElement rootElement)
        {
            // One list is shared by the whole recursive walk, so extensions found at any depth are
            // resolved together at the end.
            var deferredProperties = new Collection<DeferredPropertySetInfo>();
            var newRoot = TransformTypelessElement(rootElement, deferredProperties);
            // Runs only after the full tree is built, because FindAncestor lookups walk the
            // finished parent chain and resource references are attached to finished proxies.
            ResolveDeferredProperties(deferredProperties);
            return newRoot;
        }

        private XamlElement TransformTypelessElement(TypelessXamlElement element, Collection<DeferredPropertySetInfo> deferredProperties)
        {
            // Cleanup edits the typeless element in place before validation and conversion.
            // Renamed and lifted attributes are therefore seen by the validator and by the
            // attribute loop below.
            CleanupUniversalProperties(element);

            // Only the first validator whose metadata matches both the parsed name and the
            // namespace runs; reading Lazy.Value creates it on first use.
            var validator = PropertyValidators.FirstOrDefault(lazy => lazy.Metadata.ElementName == element.ParsedType.Name &&
                lazy.Metadata.ElementNamespace == element.ParsedType.Namespace);
            if (validator != null)
            {
                validator.Value.ValidateProperties(element);
            }

            // A StaticResource element becomes a resource reference model straight away, so its
            // messages, other attributes and children are not processed.
            if (element.ParsedType.Name == "StaticResource")
            {
                return TransformStaticResourceElement(element);
            }

            // A null result means the parsed name did not resolve to a CLR type; outside a merge,
            // that leads to an UnknownControl proxy that keeps the original element name and
            // namespace.
            var r = XamlHelpers.ResolveType(element.ParsedType.Name, element.ParsedType.Namespace);

            XamlElement proxy;
            // With no TopLevelProxy this is an ordinary element; otherwise this element is the
            // merge target's counterpart and must match its type.
            if (TopLevelProxy == null)
            {
                if (r == typeof(DataTemplate))
                {
                    // DataTemplate returns early through its own path, so attributes and property
                    // elements on the template itself are not applied.
                    return TransformDataTemplate(element, deferredProperties);
                }
                if (r != null)
                {
                    if (r.IsPrimitive || r == typeof(string))
                    {
                        // Primitive and string elements return a value model at once; for example,
                        // <Int32>5</Int32> becomes a model wrapping the int 5.
                        return TransformPrimitive(element, r);
                    }
                    proxy = _factory.FromType(r);
                }
                else
                {
                    proxy = _factory.FromType(typeof(UnknownControl));
                    ((UnknownXamlElement)proxy).ElementName = element.ParsedType.Name;
                    ((UnknownXamlElement)proxy).ElementNamespace = element.ParsedType.Namespace;
                }
            }
            else if (r != null && TopLevelProxy.ReflectedType.IsAssignableFrom(r))
            {
                // The supplied proxy is reused when the parsed type is its reflected type or
                // derives from it. Clearing TopLevelProxy means that every nested element
                // afterwards takes the creation branch above.
                proxy = TopLevelProxy;
                TopLevelProxy = null;
            }
            else
            {
                // Reached when the parsed type is unresolved or not assignable to the target. The
                // message shows the resolved type's name, or the raw parsed name when resolution
                // failed.
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, 
                    "The type of TopLevelProxy, {0}, does not match the parsed top-level type, {1}.", 
                    TopLevelProxy.ReflectedType.Name, r != null ? r.Name : element.ParsedType.Name));
            }

            foreach (var message in element.Messages)
            {
                // Parse messages from the typeless element are re-created with the new proxy as
                // their owner.
                proxy.Messages.Add(new Message(proxy, message.Severity, message.Category, message.Code, message.Arguments));
            }

            // Both names are gathered across the whole attribute loop and applied only afterwards,
            // so the result does not depend on the order of the attributes.
            string xamlName = null;
            string designerName = null;
            foreach (var kvp in element.AttributePropertyValues)
            {
                // The identifier is built for every attribute, but only the string branch uses it;
                // markup extensions rebuild theirs from the key.
                var identifier = XamlHelpers.MakePropertyIdentifier(kvp.Key.Name, kvp.Key.Namespace, proxy.ReflectedType);

                // In the XAML language namespace only string x:Name and x:Key values are used; any
                // other x: attribute is dropped.
                if (kvp.Key.Namespace == "http://schemas.microsoft.com/winfx/2006/xaml")
                {
                    if (kvp.Key.Name == "Name" && kvp.Value is string)
                    {
                        xamlName = (string)kvp.Value;
                    }
                    else if (kvp.Key.Name == "Key" && kvp.Value is string)
                    {
                        proxy.Key = kvp.Value as string;
                    }
                }
                else if (kvp.Key.Name == "Name" && kvp.Key.Namespace == "NationalInstruments.Designer")
                {
                    // A Name attribute in the designer namespace is kept apart from x:Name and
                    // takes priority for the qualified name below.
                    designerName = (string)kvp.Value;
                }
                else if (kvp.Value is string)
                {
                    // Attribute values that are neither strings nor markup extensions match no
                    // branch and are ignored.
                    SetPropertyFromString(proxy, identifier, kvp.Value as string, false);
                }
                else if (kvp.Value is MarkupExtension)
                {
                    SetPropertyFromMarkupExtension(proxy, kvp.Key, kvp.Value as MarkupExtension, deferredProperties);
                }
            }

            if (xamlName != null)
            {
                // When x:Name is present, the qualified name comes from the designer name if there
                // is one, and from x:Name otherwise, while the XAML name is always x:Name; with
                // only x:Name="button1", both come from "button1".
                proxy.SetQualifiedName(QualifiedName.Parse(designerName ?? xamlName));
                proxy.SetXamlName(xamlName);
            }
            else if (designerName != null)
            {
                // With only a designer name, the proxy gets a qualified Name and no XAML name.
                proxy.Name = QualifiedName.Parse(designerName);
            }

            // A property element holds a string, a single child element, or a collection of child
            // elements; other value kinds are skipped.
            foreach (var kvp in element.ElementPropertyValues)
            {
                var identifier = XamlHelpers.MakePropertyIdentifier(kvp.Key.Name, kvp.Key.Namespace, proxy.ReflectedType);

                if (kvp.Value is string)
                {
                    SetPropertyFromString(proxy, identifier, kvp.Value as string, false);
                }
                else if (kvp.Value is TypelessXamlElement)
                {
                    // The child is converted first, with the same deferred list, so its type
                    // decides below how it attaches to the property.
                    var child = TransformTypelessElement(kvp.Value as TypelessXamlElement, deferredProperties);
                    Type propertyType = proxy.GetPropertyType(identifier);
                    if (child.ReflectedType != null)
                    {
                        if (child.ReflectedType.IsPrimitive || child.ReflectedType == typeof(string))
                        {
                            // Primitive children wrap a plain value, and the first proxied object
                            // is stored instead of the proxy; for example, an <Int32>3</Int32>
                            // child stores the int 3.
                            object newone = child.ProxiedEntries.First().ProxiedElement;
                            proxy.SetValueProperty(identifier, newone);
                        }
                        else if (TypeHelpers.IsListType(propertyType) && !propertyType.IsAssignableFrom(child.ReflectedType))
                        {
                            // When the property is a list type and the child is not itself such a
                            // list, the single child is wrapped in a new list of the property type
                            // and becomes its only item.
                            var newList = _factory.FromType(propertyType) as ListModelElement;
                            TryAppendToProperty(newList, child);
                            proxy.SetValueProperty(identifier, newList);
                        }
                        else if (TypeHelpers.IsDictionaryType(propertyType) && !propertyType.IsAssignableFrom(child.ReflectedType))
                        {
                            // The same wrapping for dictionary properties; TryAppendToProperty
                            // supplies a generated key when the child has none.
                            var newDict = _factory.FromType(propertyType) as DictionaryModelElement;
                            TryAppendToProperty(newDict, child);
                            proxy.SetValueProperty(identifier, newDict);
                        }
                        else
                        {
                            proxy.SetValueProperty(identifier, child);
                        }
                    }
                    else if (TypeHelpers.IsListType(propertyType) && !propertyType.IsAssignableFrom(child.ReflectedType))
                    {
                        // For a child without a reflected type, IsAssignableFrom(null) returns
                        // false, so any list or dictionary property wraps the child in a new
                        // collection.
                        var newList = _factory.FromType(propertyType) as ListModelElement;
                        TryAppendToProperty(newList, child);
                        proxy.SetValueProperty(identifier, newList);
                    }
                    else if (TypeHelpers.IsDictionaryType(propertyType) && !propertyType.IsAssignableFrom(child.ReflectedType))
                    {
                        var newDict = _factory.FromType(propertyType) as DictionaryModelElement;
                        TryAppendToProperty(newDict, child);
                        proxy.SetValueProperty(identifier, newDict);
                    }
                    else
                    {
                        proxy.SetValueProperty(identifier, child);
                    }
                }
                else if (kvp.Value is Collection<TypelessXamlElement>)
                {
                    var collection = kvp.Value as Collection<TypelessXamlElement>;
                    var propertyType = proxy.GetPropertyType(identifier);
                    // The factory builds a collection element for the declared property type, and
                    // the children are added to it in document order.
                    var collectionXamlElement = _factory.FromType(propertyType);
                    if (collectionXamlElement is ListModelElement)
                    {
                        foreach (var child in collection)
                        {
                            var xamlChild = TransformTypelessElement(child, deferredProperties);

                            (collectionXamlElement as ListModelElement).Add(xamlChild);
                        }
                    }
                    else if (collectionXamlElement is DictionaryModelElement)
                    {
                        foreach (var child in collection)
                        {
                            // Dictionary entries are keyed by each child's Key, which comes from
                            // its x:Key attribute.
                            var xamlChild = TransformTypelessElement(child, deferredProperties);
                            (collectionXamlElement as DictionaryModelElement).Add(xamlChild.Key, xamlChild);
                        }
                    }

                    // When the created element is neither a list nor a dictionary, it is still
                    // assigned, but without the children.
                    proxy.SetValueProperty(identifier, collectionXamlElement);
                }
            }

            foreach (var contentElement in element.ContentObjects)
            {
                // Content objects are handled last, after names and properties are set on the
                // proxy.
                TransformContentElement(proxy, contentElement, deferredProperties);
            }

            return proxy;
        }

        private XamlElement TransformStaticResourceElement(TypelessXamlElement element)
        {
            // FirstOrDefault on key/value pairs returns a default pair with a null Key when
            // nothing matches, which is why the Key is checked before its Name.
            var kvp = element.AttributePropertyValues.FirstOrDefault(kvpInner => kvpInner.Key.Name == "ResourceKey");

            if (kvp.Key != null && kvp.Key.Name == "ResourceKey" && kvp.Value is string)
            {
                return _factory.CreateStaticResourceModel(kvp.Value as string);
            }
            // With no string ResourceKey, the result is null, and the caller stores that null as
            // the element's value.
            return null;
        }

        private void TransformContentElement(XamlElement xamlElement, object contentElement, Collection<DeferredPropertySetInfo> deferredProperties)
        {
            // The content property is read from the attribute, including inherited ones, and the
            // first match is used.
            var contentPropertyAttributes = xamlElement.ReflectedType.GetCustomAttributes(typeof(ContentPropertyAttribute), true);
            if (contentPropertyAttributes != null && contentPropertyAttributes.Any())
            {
                var contentPropertyAttribute = contentPropertyAttributes[0] as ContentPropertyAttribute;
                
                // The content property is identified by its name alone, with a null namespace.
                var identifier = new PropertyIdentifier(contentPropertyAttribute.Name, null);

                if (contentElement is TypelessXamlElement)
                {
					var child = TransformTypelessElement(contentElement as TypelessXamlElement, deferredProperties);
                    // Every converted content element is added to Children, whatever the content
                    // property is.
                    xamlElement.Children.Add(child);

                    // For types whose content property is Children, the addition above is enough;
                    // for others, and for TransformGroup and Storyboard, the child is also written
                    // into the content property.
                    if (contentPropertyAttribute.Name != "Children" || xamlElement.ReflectedType == typeof(System.Windows.Media.TransformGroup) || 
                        xamlElement.ReflectedType == typeof(System.Windows.Media.Animation.Storyboard))
                    {
                        var propertyType = xamlElement.GetPropertyType(identifier);
                        // Collection-typed content properties get the child appended; any other
                        // content property has its value replaced, so the last content element
                        // wins.
                        if (typeof(System.Collections.IList).IsAssignableFrom(propertyType) ||
                            typeof(System.Collections.IDictionary).IsAssignableFrom(propertyType))
                        {
                            var collectionElement = xamlElement.GetReferenceProperty(identifier, true);

                            TryAppendToProperty(collectionElement, child);
                        }
                        else
                        {
                            xamlElement.SetValueProperty(identifier, child);
                        }
                    }
                }
                else if (contentElement is string)
                {
                    // String content is converted to the content property's type.
                    SetPropertyFromString(xamlElement, identifier, contentElement as string, true);
                }
            }
            else
            {
                // A type without a content property keeps no content; a warning with code 2
                // records the received type.
                xamlElement.Messages.Add(new Message(xamlElement, MessageSeverity.Warning, "XAMLParse", 2, xamlElement.ReceivedType.ToString()));
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        internal bool TryAppendToProperty(XamlElement property, XamlElement toAdd)
        {
            // Returns true when the child was added, and false when the target is neither a list
            // nor a dictionary, in which case nothing is attached.
            if (property is ListModelElement)
            {
                (property as ListModelElement).Add(toAdd);
                return true;
            }
            
            if (property is DictionaryModelElement)
            {
                // A missing key gets a warning (code 3) plus a key made from the object's hash
                // code as an invariant-culture string, so that the dictionary add has a key. Two
                // different elements can still produce the same hash code.
                if (string.IsNullOrEmpty(toAdd.Key))
                {
                    toAdd.Messages.Add(new Message(toAdd, MessageSeverity.Warning, "XAMLParse", 3, toAdd.ReflectedType.Name));
                    toAdd.Key = toAdd.GetHashCode().ToString(CultureInfo.InvariantCulture);
                }
                (property as DictionaryModelElement).Add(toAdd.Key, toAdd);
                return true;
            }

            return false;
        }

        private XamlElement TransformDataTemplate(TypelessXamlElement dataTemplate, Collection<DeferredPropertySetInfo> deferredProperties)
        {
            // Only the first content object is converted and becomes the template's VisualTree; an
            // empty template returns a proxy with no visual tree.
            var proxy = _factory.FromType(typeof(DataTemplate)) as DataTemplateProxy;
            if (dataTemplate.ContentObjects.Any())
            {
                var child = TransformTypelessElement(dataTemplate.ContentObjects[0] as TypelessXamlElement, deferredProperties);
                proxy.VisualTree = child;
            }
            return proxy;
        }

        private XamlElement TransformPrimitive(TypelessXamlElement primitiveElement, Type primitiveType)
        {
            XamlElement proxy = null;
            // The first content object is parsed with the invariant culture; for example, "3.5"
            // for Double gives 3.5 under any current culture. Non-string content leaves the result
            // null.
            if (primitiveElement.ContentObjects.Any())
            {
                var str = primitiveElement.ContentObjects[0] as string;
                if (str != null)
                {
                    var parsedPrimitive = Convert.ChangeType(str, primitiveType, CultureInfo.InvariantCulture);
                    proxy = _factory.CreateModelElement(parsedPrimitive);
                }                
            }
            else
            { 
                object value;
                // Empty elements get a default value: an empty string for string, and a value made
                // by Activator.CreateInstance otherwise, such as 0 for Int32 or false for Boolean.
                if (primitiveType == typeof(string))
                {
                    value = string.Empty;
                }
                else
                {
                    value = Activator.CreateInstance(primitiveType);
                }
                proxy = _factory.CreateModelElement(value);
            }
            return proxy;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "WewanttobeabletohandleanyexceptionfromaTypeConverter.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "isTextContent",
            Justification = "TODO")]
        private void SetPropertyFromString(XamlElement xamlElement, PropertyIdentifier identifier,
                string value, bool isTextContent)
        {
            // A converter declared for the property takes priority over the converters chosen by
            // the property's type.
            var converterType = identifier.GetTypeConverterType(xamlElement.ReflectedType);
            if (converterType != null)
            {
                var converter = Activator.CreateInstance(converterType) as TypeConverter;
                if (converter.CanConvertFrom(typeof(string)))
                {
                    try
                    {
                        // On success the converted value is stored; if conversion throws, an error
                        // message with code 6 records the text, the property and the exception
                        // text, and the code falls through to the type-based conversion below.
                        var converted = converter.ConvertFromInvariantString(value);
                        xamlElement.SetValueProperty(identifier, converted);
                        return;
                    }
                    catch (Exception ex)
                    {
                        xamlElement.Messages.Add(new Message(xamlElement, MessageSeverity.Error, 
                            "XAMLParse", 6, value, identifier.ToString(), ex.Message));
                    }
                }
            }

            // Properties typed as Type store the raw string unresolved; other known types go
            // through ConvertValue, whose null result is also stored.
            var knownType = xamlElement.GetPropertyType(identifier);
            if (knownType != null)
            {
                object convertedValue;

                if (knownType == typeof(Type))
                {
                    convertedValue = value;
                }
                else
                {
                    convertedValue = ConvertValue(value, knownType);
                }
                xamlElement.SetValueProperty(identifier, convertedValue);
                return;
            }
            
            // The attempts run in order (integer, then double, then boolean, then the raw string):
            // "5" gives int 5, "5.5" gives 5.5, and "1,000" fails the integer style but gives
            // 1000.0 because the double style allows thousands separators.
            int intVal;
            // Used only when the property type is unknown, for example on unknown controls. These
            // parses use the invariant culture, like the conversions above.
            if (Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out intVal))
            {
                xamlElement.SetValueProperty(identifier, intVal);
                return;
            }

            double floatVal;
            if (Double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out floatVal))
            {
                xamlElement.SetValueProperty(identifier, floatVal);
                return;
            }

            bool boolVal;
            // Boolean.TryParse accepts "true" and "false" in any letter case.
            if (Boolean.TryParse(value, out boolVal))
            {
                xamlElement.SetValueProperty(identifier, boolVal);
                return;
            }

            // Text that matches no parse attempt, such as "abc", is stored unchanged as a string.
            xamlElement.SetValueProperty(identifier, value);
        }

        private void SetPropertyFromMarkupExtension(XamlElement xamlElement, NameWithNamespace propertyName, 
            MarkupExtension expr, ICollection<DeferredPropertySetInfo> deferredProperties)
        {
            var identifier = XamlHelpers.MakePropertyIdentifier(propertyName.Name, propertyName.Namespace, xamlElement.ReflectedType);

            // For a binding, RelativeSource is checked first, then ElementName, then Path; a
            // binding with none of these falls out of the branch, and nothing is set.
            if (expr.Name == "Binding")
            {
                // A RelativeSource binding is always deferred, since it needs the finished tree.
                // If the RelativeSource value is not an extension, the method returns without
                // setting anything.
                if (expr.Properties.Keys.Contains("RelativeSource"))
                {
                    var rel = expr.Properties["RelativeSource"] as MarkupExtension;
                    if (rel != null)
                    {
                        deferredProperties.Add(new DeferredPropertySetInfo()
                        {
                            Element = xamlElement,
                            Identifier = identifier,
                            Value = rel
                        });
                    }
                    return;
                }
                if (expr.Properties.ContainsKey("ElementName") && expr.Properties["ElementName"] is string)
                {
                    // Bindings with a string ElementName or Path are stored as the extension
                    // object itself, not resolved here.
                    xamlElement.SetValueProperty(identifier, expr);
                    return;
                }
                if (expr.Properties.Keys.Contains("Path") && expr.Properties["Path"] is string)
                {
                    xamlElement.SetValueProperty(identifier, expr);
                    return;
                }
            }
            else if (expr.Name == "Type")
            {
                // An {x:Type} extension carries the type name as its only property key, and
                // Single() throws when there is not exactly one. Its namespace comes from the
                // extension's prefix map, or else from the attribute's own namespace.
                var multipleProperty = expr.Properties.Keys.Single();
                string ns;
                if (!expr.NamespacePrefixes.TryGetValue(multipleProperty, out ns))
                {
                    ns = propertyName.Namespace;
                }
                var type = XamlHelpers.ResolveType(multipleProperty, ns);
                xamlElement.SetValueProperty(identifier, type);
                return;
            }
            else if (expr.Name == "StaticResource")
            {
                // StaticResource references are deferred and attached in ResolveDeferredProperties
                // once the tree is built.
                deferredProperties.Add(new DeferredPropertySetInfo()
                {
                    Element = xamlElement,
                    Identifier = identifier,
                    Value = expr
                });
                return;
            }
            else if (expr.Name == "DynamicResource")
            {
                // These are resolved at runtime and should be ignored by the converter.
                return;
            }
            else if (expr.Name == "Null")
            {
                // A null value is stored only when the property type is unknown or is a reference
                // type; value-type properties are left unchanged.
                var desiredType = xamlElement.GetPropertyType(identifier);
                if (desiredType == null || !desiredType.IsValueType)
                {
                    xamlElement.SetValueProperty(identifier, null);
                }
                return;
            }
            else
            {
                // Any other extension name throws, which aborts the whole transform, because the
                // exception is not caught in this class.
                throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture,
                    "Markup extension type unsupported: {0}", expr.Name));
            }
        }

        /// <summary>
        /// Gets or sets the extensible set of type converters to use.
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<TypeConverter, ITypeConverterMetadata>> TypeConverters { get; set; }

        /// <summary>
        /// Converts the given input to the specified type.
        /// </summary>
        /// <param name="input">The value to convert.</param>
        /// <param name="targetType">The desired output type.</param>
        /// <returns>
        /// The converted value, or <see langword="null"/> if no conversion applies.
        /// </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "WeneedtocatchanyexceptionthataTypeConvertermaythrow.")]

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public object ConvertValue(object input, Type targetType)
        {
            // A value that already fits the target type is returned unchanged, before any
            // conversion is tried.
            if (targetType.IsInstanceOfType(input))
            {
                return input;
            }

            // Nullable<T> targets are unwrapped and converted as T; for example, "5" for int? is
            // converted as an int.
            if (targetType.Name.Contains("Nullable") && targetType.IsGenericType)
            {
                Type underlyingType = targetType.GetGenericArguments()[0];
                return ConvertValue(input, underlyingType);
            }

            // Null inputs get defaults only for int (0), double (0.0) and string (empty); for
            // other types, the null reaches the final return null.
            if (input == null)
            {
                if (targetType == typeof(int))
                {
                    return 0;
                }
                if (targetType == typeof(double))
                {
                    return 0.0d;
                }
                if (targetType == typeof(string))
                {
                    return string.Empty;
                }
            }
            if (targetType == typeof(string))
            {
                // Any non-null input converts to string through ToString, so 5 gives "5".
                return input.ToString();
            }
            if (input is string)
            {
                var inputStr = input as string;

                // An imported converter registered for exactly this type takes priority. If it
                // cannot read strings, no other converter is tried, and only the Type switch below
                // can still apply.
                var tcLazy = TypeConverters.FirstOrDefault(i => i.Metadata.ConvertedType == targetType);
                if (tcLazy != null)
                {
                    if (tcLazy.Value.CanConvertFrom(null, typeof(string)))
                    {
                        return tcLazy.Value.ConvertFrom(null, CultureInfo.InvariantCulture, input);
                    }
                }
                else if (targetType.IsEnum)
                {
                    // Enum names are parsed case-sensitively, so "red" does not match a member
                    // named Red, and an unknown name throws.
                    return Enum.Parse(targetType, inputStr, false);
                }
                else
                {
                    // As a last resort, the converter named by the type's TypeConverterAttribute
                    // is loaded by type name and used only if it can read strings.
                    var tcAttribute = ReflectionHelpers.GetTypeConverterAttributeForType(targetType);
                    if (tcAttribute != null)
                    {
                        var tcType = Type.GetType(tcAttribute.ConverterTypeName);
                        var tc = Activator.CreateInstance(tcType) as TypeConverter;
                        if (tc != null && tc.CanConvertFrom(typeof(string)))
                        {
                            return tc.ConvertFromInvariantString(inputStr);
                        }
                    }
                }
                if (targetType == typeof(Type))
                {
                    // Known names map to their types, so "int" or "Int32" gives typeof(int); any
                    // other name, such as "Brush", gives typeof(object).
                    switch (input as string)
                    {
                        case "Int32":
                        case "int":
                            return typeof(int);
                        case "double":
                        case "Double":
                            return typeof(double);
                        case "string":
                        case "String":
                            return typeof(string);
                        case "bool":
                        case "Boolean":
                            return typeof(bool);
                        default:
                            return typeof(object);
                    }
                }
            }
            // Returned when nothing applies, for example a non-string input with a non-string
            // target type.
            return null;
        }

        private void ResolveDeferredProperties(Collection<DeferredPropertySetInfo> deferred)
        {
            // Items are resolved in the order they were added, which is the order of the
            // depth-first walk.
            foreach (var item in deferred)
            {
                if (item.Value is MarkupExtension)
                {
                    var expr = item.Value as MarkupExtension;
                    if (expr.Name == "RelativeSource")
                    {
                        XamlElement elt = null;
                        if (expr.Properties.Keys.Contains("Self"))
                        {
                            // A RelativeSource Self value sets the element as its own property
                            // value; a pure-model element first gets a proxied object added.
                            if (item.Element.IsPureModel)
                            {
                                item.Element.AddProxiedObject();
                            }
                            elt = item.Element;
                        }
                        else if (expr.Properties.Keys.Contains("FindAncestor") && expr.Properties.Keys.Contains("AncestorType") &&
                            expr.Properties["AncestorType"] is MarkupExtension)
                        {
                            // Only the first matching ancestor can be found, so an explicit
                            // AncestorLevel is rejected with an exception.
                            if (expr.Properties.Keys.Contains("AncestorLevel"))
                            {
                                throw new NotImplementedException("AncestorLevel qualifier not supported");
                            }

                            var ancestorType = expr.Properties["AncestorType"] as MarkupExtension;
                            var multipleProperty = ancestorType.Properties.Keys.Single();
                            // The AncestorType extension gives the type name as its single key,
                            // and the namespace comes from its own prefix map.
                            var type = XamlHelpers.ResolveType(multipleProperty, ancestorType.NamespacePrefixes[multipleProperty]);
                            // The first ancestor, in the order GetAncestors returns them, whose
                            // reflected type is assignable to the requested type is used; if none
                            // matches, the property stays unset.
                            elt = item.Element.GetAncestors().FirstOrDefault(e => type.IsAssignableFrom((e as XamlElement).ReflectedType)) as XamlElement;
                        }
                        else if (expr.Properties.Keys.Contains("TemplatedParent") || expr.Properties.Keys.Contains("PreviousData"))
                        {
                            // These modes throw; any other RelativeSource mode leaves elt null, so
                            // no value is set.
                            throw new NotImplementedException("Qualifier not supported");
                        }

                        if (elt != null)
                        {
                            item.Element.SetValueProperty(item.Identifier, elt);
                        }
                    }
                    else if (expr.Name == "StaticResource")
                    {
                        // The first key in the extension's property map is used as the resource
                        // key.
                        var key = ((item.Value as MarkupExtension).Properties.Keys.First());
                        item.Element.SetPropertyAsStaticResource(item.Identifier, key);
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [Obsolete]
        private void CleanupUniversalProperties(TypelessXamlElement element)
        {
            var nameAttr = new NameWithNamespace("Name", "http://schemas.microsoft.com/winfx/2006/xaml");
            object value;
            // An empty x:Name is replaced by the parsed type name, so <Button x:Name=""/> ends up
            // named "Button".
            if (element.AttributePropertyValues.TryGetValue(nameAttr, out value) && string.IsNullOrEmpty((string)value))
            {
                element.AttributePropertyValues[nameAttr] = element.ParsedType.Name;
            }

            // Designer-only attached properties are removed here, so they never become properties
            // on the model.
            element.RemoveNamedAttribute("DesignerNodeProperties.EditableText");
            element.RemoveNamedAttribute("DesignerNodeProperties.EditableTextPropertyName");
            element.RemoveNamedAttribute("DesignerSurfaceProperties.NeededSize");
            element.RemoveNamedAttribute("DesignerSurfaceProperties.InteractiveReparentableTarget");
            element.RemoveNamedAttribute("DesignerNodeProperties.InteractiveReparentableTarget");
            element.RemoveNamedPropertyElement("DesignerNodeProperties.ControlMapInfo");
            element.RemoveNamedAttribute("DesignerNodeProperties.Reparentable");
            element.RemoveNamedAttribute("DesignerNodeProperties.SelectableTemplate");
            element.RemoveNamedAttribute("DesignerSurfaceProperties.SelectableChildren");
            element.RemoveNamedAttribute("DesignerNodeProperties.Selectable");
            element.RemoveNamedAttribute("DesignerNodeProperties.Resizable");
            element.RemoveNamedAttribute("DesignerNodeProperties.DroppedObject");

            // When no property element name ends with RenderTransform, the default pair has a null
            // Value, tt is null, and the lifting below is skipped.
            var renderTransform = element.ElementPropertyValues.FirstOrDefault(e => e.Key.Name.EndsWith("RenderTransform", StringComparison.Ordinal));
            var tt = renderTransform.Value as TypelessXamlElement;
            if (tt != null)
            {
                foreach (var tempElement in tt.ContentObjects.OfType<TypelessXamlElement>())
                {
                    // ToArray takes a snapshot because attributes are removed from the same
                    // dictionary inside the loop, and changing a dictionary while enumerating it
                    // throws.
                    foreach (var kvp in tempElement.AttributePropertyValues.ToArray())
                    {
                        var name = kvp.Key.Name;

                        // Angle becomes RotationAngle, and X or Y become TranslateX or TranslateY;
                        // other attribute names keep their name. So Angle="45" on a transform
                        // child becomes ControlStateProperties.RotationAngle="45" on the element.
                        if (name == "Angle")
                        {
                            name = "RotationAngle";
                        }
                        if (name == "X" || name == "Y")
                        {
                            name = "Translate" + name;
                        }

                        var newKvpkey = new NameWithNamespace("ControlStateProperties." + name,
                            "clr-namespace:NationalInstruments.LabVIEW.FrontPanelRuntime;assembly=NationalInstruments.LabVIEW.FrontPanelRuntime");
                        // The value moves to the owning element as an attached attribute and is
                        // removed from the transform child; the attribute loop later converts it
                        // like any other string attribute.
                        element.AttributePropertyValues[newKvpkey] = kvp.Value;
                        tempElement.AttributePropertyValues.Remove(kvp.Key);
                    }
                }
            }
        }

        #region Implementation of IPartImportsSatisfiedNotification

        ///<inheritdoc />
        public void OnImportsSatisfied()
        {
            // Host must already be imported when this runs; the factory is fetched once and used
            // by every later transform on this instance.
            _factory = Host.GetExportedValue<XamlElementFactory>();
        }

        #endregion Implementation of IPartImportsSatisfiedNotification

        /// <summary>
        /// Gets the XML namespaces which should be ignored when identifying custom controls;
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private Collection<string> _ignorableNamespaces = new Collection<string>();
    }
}
