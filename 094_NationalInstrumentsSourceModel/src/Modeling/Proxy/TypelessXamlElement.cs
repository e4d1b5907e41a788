using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.ObjectModel;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Represents one element in a XAML file.  This can be a code element, a control or a property element.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typeless", Justification = "TODO")]
    public class TypelessXamlElement
    {
        private Dictionary<NameWithNamespace, object> _attributePropertyValues = new Dictionary<NameWithNamespace, object>();
        private Dictionary<NameWithNamespace, object> _elementPropertyValues = new Dictionary<NameWithNamespace, object>();
        private Collection<object> _contentObjects = new Collection<object>();
        private Collection<Message> _messages = new Collection<Message>();

        /// <summary>
        /// Gets and sets the type this a TypelessXamlElement was parsed from
        /// </summary>
        public NameWithNamespace ParsedType { get; set; }

        /// <summary>
        /// Gets a list of attribute properties for the element.  These can be strings for simple core values such as name, 
        /// or can be more complex objects if a XAML expression is used.  Attribute properties will consist of the name of the 
        /// property and an object.
        /// </summary>
        public Dictionary<NameWithNamespace, object> AttributePropertyValues
        {
            get { return _attributePropertyValues; }
        }

        /// <summary>
        /// Gets the element properties of this element.  These are the properties of the XAML element which are specified as nested XML.  
        /// This can include things like control bindings, simple data types, or custom data types.
        /// </summary>
        public Dictionary<NameWithNamespace, object> ElementPropertyValues
        {
            get { return _elementPropertyValues; }
        }

        /// <summary>
        /// Gets the list of content objects contained by this element.  
        /// </summary>
        public Collection<object> ContentObjects
        {
            get { return _contentObjects; }
        }

        /// <summary>
        /// Gets the diagnostic messages from loading this element
        /// </summary>
        public Collection<Message> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// Gets an enumable list of children of type TypelessXamlElement.  This will not find typeless elements nested within other children elements (for example, 
        /// if a styled children within an element, that child will not be found).  
        /// </summary>
        /// <returns>Enum of the children</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typeless", Justification = "TODO")]
        public IEnumerable<TypelessXamlElement> TypelessXamlElementChildren()
        {
            // Yields single element values first, then the members of collection values, then
            // content elements. Elements nested inside a markup extension or other value types are
            // not visited.
            foreach (TypelessXamlElement element in ElementPropertyValues.Values.OfType<TypelessXamlElement>())
            {
                yield return element;
            }

            foreach (Collection<TypelessXamlElement> collection in ElementPropertyValues.Values.OfType<Collection<TypelessXamlElement>>())
            {
                foreach (TypelessXamlElement nestedElement in collection)
                {
                    yield return nestedElement;
                }
            }

            foreach (TypelessXamlElement element in ContentObjects.OfType<TypelessXamlElement>())
            {
                yield return element;
            }
        }

        /// <summary>
        /// Check if two objects are equal
        /// </summary>
        /// <param name="obj">Object to check against</param>
        /// <returns>True if equal</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            TypelessXamlElement xeToCompare = (TypelessXamlElement)obj;

            // ParsedType must be set on this element, or this call throws.
            if (!xeToCompare.ParsedType.Equals(ParsedType))
            {
                return false;
            }

            if (xeToCompare.AttributePropertyValues.Count != AttributePropertyValues.Count)
            {
                return false;
            }

            foreach (KeyValuePair<NameWithNamespace, object> kvp in AttributePropertyValues)
            {
                object value;
                if (xeToCompare.AttributePropertyValues.TryGetValue(kvp.Key, out value))
                {
                    // Values of different runtime types are unequal even when they would print the
                    // same.
                    if (kvp.Value.GetType() != value.GetType())
                    {
                        return false;
                    }
                    else if (!kvp.Value.Equals(value))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            if (xeToCompare.ElementPropertyValues.Count != ElementPropertyValues.Count)
            {
                return false;
            }

            // Holds a string only so that its runtime type can be compared with the runtime types
            // of element property values.
            var stringType = "abc";

            foreach (KeyValuePair<NameWithNamespace, object> kvp in ElementPropertyValues)
            {
                object value;
                if (xeToCompare.ElementPropertyValues.TryGetValue(kvp.Key, out value))
                {
                    if (kvp.Value.GetType() != value.GetType())
                    {
                        return false;
                    }
                    else if (kvp.Value.GetType() != stringType.GetType() && kvp.Value is Collection<TypelessXamlElement>)
                    {
                        if (((Collection<TypelessXamlElement>)kvp.Value).Count != ((Collection<TypelessXamlElement>)value).Count)
                        {
                            return false;
                        }

                        foreach (TypelessXamlElement item1 in (Collection<TypelessXamlElement>)kvp.Value)
                        {
                            bool subItemExists = false;

                            foreach (TypelessXamlElement item2 in (Collection<TypelessXamlElement>)value)
                            {
                                if (item1.Equals(item2))
                                {
                                    subItemExists = true;
                                    break;
                                }
                            }

                            if (!subItemExists)
                            {
                                return false;
                            }
                        }
                    }
                    else if (!kvp.Value.Equals(value))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Content is compared as a multiset without counts. With equal counts, each item of
            // the other element needs some equal item here, so [a, a] and [a, b] can compare
            // equal.
            if (xeToCompare.ContentObjects.Count != ContentObjects.Count)
            {
                return false;
            }

            foreach (object content in xeToCompare.ContentObjects)
            {
                bool foundContent = false;
                foreach (object existingContent in ContentObjects)
                {
                    if (content.Equals(existingContent))
                    {
                        foundContent = true;
                        break;
                    }
                }

                if (!foundContent)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Get hash code for this object
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // This stays reference based although Equals compares structure, so two equal elements
            // can hash differently. Do not use elements as dictionary keys or in hash sets.
            return base.GetHashCode();
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(TypelessXamlElement lhs, TypelessXamlElement rhs)
        {
            return !ReferenceEquals(lhs, null) ? lhs.Equals(rhs) : ReferenceEquals(rhs, null);
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(TypelessXamlElement lhs, TypelessXamlElement rhs)
        {
            return !ReferenceEquals(lhs, null) ? !lhs.Equals(rhs) : !ReferenceEquals(rhs, null);
        }

        /// <summary>
        /// Remove a named attribute
        /// </summary>
        /// <param name="name">Attribute name</param>
        public void RemoveNamedAttribute(string name)
        {
            // Matches the name in every namespace, so same-named attributes in different
            // namespaces are all removed.
            AttributePropertyValues.RemoveKeysWhere(nwns => nwns.Name == name);
        }

        /// <summary>
        /// Remove a named attribute
        /// </summary>
        /// <param name="name">Attribute name</param>
        /// <param name="ns">Attribute namespace</param>
        public void RemoveNamedAttribute(string name, string ns)
        {
            AttributePropertyValues.RemoveKeysWhere(nwns => nwns.Name == name && nwns.Namespace == ns);
        }

        /// <summary>
        /// Remove a named element property
        /// </summary>
        /// <param name="name">Property name</param>
        public void RemoveNamedPropertyElement(string name)
        {
            ElementPropertyValues.RemoveKeysWhere(nwns => nwns.Name == name);
        }

        /// <summary>
        /// Remove a named element property
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="ns">Property namespace</param>
        public void RemoveNamedPropertyElement(string name, string ns)
        {
            ElementPropertyValues.RemoveKeysWhere(nwns => nwns.Name == name && nwns.Namespace == ns);
        }

        /// <summary>
        /// Remove a named property
        /// </summary>
        /// <param name="name">Property name</param>
        public void RemoveNamedProperty(string name)
        {
            RemoveNamedAttribute(name);
            // Suffix match: "Width" removes both "Foo.Width" and "MaxWidth". It is not limited to
            // this element's owner type.
            ElementPropertyValues.RemoveKeysWhere(nwns => nwns.Name.EndsWith(name, StringComparison.Ordinal));
        }

        /// <summary>
        /// Remove a named property
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="ns">Property namespace</param>
        public void RemoveNamedProperty(string name, string ns)
        {
            RemoveNamedAttribute(name, ns);
            // Same suffix match as the single-name overload, limited here to one namespace.
            ElementPropertyValues.RemoveKeysWhere(nwns => nwns.Name.EndsWith(name, StringComparison.Ordinal) && nwns.Namespace == ns);
        }

        /// <summary>
        /// Check if a named attribute exists
        /// </summary>
        /// <param name="name">Name of attribute</param>
        /// <returns>True if attribute exists</returns>
        public bool HasNamedAttribute(string name)
        {
            return AttributePropertyValues.Keys.Any(nwns => nwns.Name == name);
        }

        /// <summary>
        /// Try to get the string value of a named attribute
        /// </summary>
        /// <param name="name">Name of attribute</param>
        /// <param name="value">Value of attribute</param>
        /// <returns>True if attribute value is a string and can be retrieved</returns>
        public bool TryGetNamedAttributeStringValue(string name, out string value)
        {
            value = null;

            // With several namespaces carrying this name, the first key in dictionary enumeration
            // order wins.
            NameWithNamespace attribute = AttributePropertyValues.Keys.FirstOrDefault(nwns => nwns.Name == name);

            // Non-string values, such as markup extensions, report false and leave value null.
            if (attribute != null && AttributePropertyValues[attribute] is string)
            {
                value = (string)AttributePropertyValues[attribute];
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rename an attribute
        /// </summary>
        /// <param name="oldName">Old name</param>
        /// <param name="newName">New name</param>
        public void RenameAttribute(string oldName, string newName)
        {
            List<NameWithNamespace> attrToReplace = AttributePropertyValues.Keys.Where(nwns => nwns.Name == oldName).ToList();
            foreach (NameWithNamespace attr in attrToReplace)
            {
                // The list is copied first because ReplaceKey changes the dictionary while it is
                // being looked through. If the new key already exists, the outcome depends on
                // ReplaceKey.
                AttributePropertyValues.ReplaceKey(attr, new NameWithNamespace(newName, attr.Namespace));
            }
        }

        /// <summary>
        /// Rename an attribute and set a new value
        /// </summary>
        /// <param name="oldName">Old name</param>
        /// <param name="newName">New name</param>
        /// <param name="newValue">New value</param>
        public void RenameAttribute(string oldName, string newName, object newValue)
        {
            List<NameWithNamespace> attrToReplace = AttributePropertyValues.Keys.Where(nwns => nwns.Name == oldName).ToList();
            foreach (NameWithNamespace attr in attrToReplace)
            {
                AttributePropertyValues.Remove(attr);
                // Add throws if an attribute with newName already exists in the same namespace.
                AttributePropertyValues.Add(new NameWithNamespace(newName, attr.Namespace), newValue);
            }
        }

        /// <summary>
        /// Rename a property
        /// </summary>
        /// <param name="oldName">Old name</param>
        /// <param name="newName">New name</param>
        public void RenameProperty(string oldName, string newName)
        {
            // A newName without a dot is qualified with the owner type. For example, "Size" on a
            // "Button" element becomes "Button.Size"; "Grid.Row" is kept as is.
            bool uiNewProperty = !newName.Contains('.');

            RenameAttribute(oldName, newName);

            // Suffix match, as in RemoveNamedProperty, so unrelated names ending in oldName are
            // renamed too.
            List<NameWithNamespace> propToReplace = ElementPropertyValues.Keys.Where(nwns => nwns.Name.EndsWith(oldName, StringComparison.Ordinal)).ToList();
            // ParsedType must be set when newName has no dot.
            string newPropName = uiNewProperty ? ParsedType.Name + "." + newName : newName;

            foreach (NameWithNamespace prop in propToReplace)
            {
                ElementPropertyValues.ReplaceKey(prop, new NameWithNamespace(newPropName, prop.Namespace));
            }
        }
    }
}
