/*
 * Reads XAML from an XmlReader into a tree of TypelessXamlElement objects without resolving any
 * types, then, if an UpdateNameVisitor is present, lets it remap names across the tree. Initialize
 * must come first, with the reader positioned on the root element's start tag. ParseProxy records
 * an element's type and attributes, then walks its children: dotted tags go to
 * ParseElementProperty, other child tags go back into ParseProxy, and text and CDATA become
 * content. Attribute values that begin with a brace are parsed as markup extensions, and their
 * prefixes are resolved against the reader's in-scope namespaces.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ComponentModel.Composition;
using System.Xml;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Collections.ObjectModel;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Loads a model from xaml into a TypelessXamlElement
    /// </summary>
    [Export(typeof(TypelessXamlModelParser))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typeless", Justification = "TODO")]
    public class TypelessXamlModelParser
    {
        /// <summary>
        /// One reader is shared by every nested ParseProxy and ParseElementProperty call, and the
        /// caller's Read loop continues from wherever a nested call leaves it.
        /// </summary>
        private XmlReader _reader;
        /// <summary>
        /// Each nested ParseProxy call overwrites this value; attribute defaulting still sees the
        /// right namespace because all attributes are read before any recursion starts.
        /// </summary>
        private string _currentNamespace;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private Collection<string> _ignorableNamespaces = new Collection<string>();
        
        /// <summary>
        /// Initialize the parser.
        /// </summary>
        /// <param name="reader">Xml reader for this xaml model</param>
        public void Initialize(XmlReader reader)
        {
            _reader = reader;
        }

        /// <summary>
        /// Gets and sets the NameVisitor
        /// </summary>
        [Import]
        public UpdateNameVisitor NameVisitor { get; set; }

        /// <summary>
        /// Parse the xml that was supplied in the intialize
        /// </summary>
        /// <returns>A Typeless xaml element representing the model</returns>
        public TypelessXamlElement Parse()
        {
            TypelessXamlElement typelessRoot = ParseProxy();

            // This is null when the parser is constructed without composition, and names then stay
            // as they were read.
            if (NameVisitor != null)
            {
                NameVisitor.UpdateNamespacesForTypelessRoot(typelessRoot);
            }

            return typelessRoot;
        }

        private TypelessXamlElement ParseProxy()
        {
            _currentNamespace = _reader.NamespaceURI;

            TypelessXamlElement root = new TypelessXamlElement();
            string localName = _reader.LocalName;

            root.ParsedType = new NameWithNamespace(localName, _currentNamespace);

            while (_reader.MoveToNextAttribute())
            {
                // Skips namespace declarations, as well as any attribute whose qualified name
                // contains xmlns.
                if (!_reader.Name.Contains("xmlns"))
                {
                    // An unprefixed attribute has an empty NamespaceURI and takes the element's
                    // namespace, so Width on a Button in namespace N is keyed as (Width, N). Two
                    // attributes that end up with the same key make Add throw.
                    string currentNamespace = string.IsNullOrEmpty(_reader.NamespaceURI) ? _currentNamespace : _reader.NamespaceURI;
                    NameWithNamespace nameWithNamespace = new NameWithNamespace(_reader.LocalName, currentNamespace);

                    if (_reader.Value.StartsWith("{", StringComparison.Ordinal))
                    {
                        MarkupExtension mkp = MarkupExtension.ParseMarkupExtension(_reader.Value);
                        PostProcessMarkupExtension(mkp);
                        root.AttributePropertyValues.Add(nameWithNamespace, mkp);
                    }
                    else
                    {
                        root.AttributePropertyValues.Add(nameWithNamespace, _reader.Value);
                    }
                }
            }

            // Returns from the attributes to the element node, so IsEmptyElement and Depth
            // describe the element itself.
            _reader.MoveToElement();

            // The depth lets the loop tell this element's own end tag apart from a nested one with
            // the same name.
            int elementDepth = _reader.Depth;

            if (!_reader.IsEmptyElement)
            {
                while (_reader.Read())
                {
                    _reader.MoveToContent();

                    if (_reader.NodeType == XmlNodeType.EndElement && _reader.Depth == elementDepth)
                    {
                        break;
                    }

                    if (_reader.IsStartElement())
                    {
                        // A dotted local name such as Button.Content marks a property element
                        // rather than a child object.
                        if (_reader.LocalName.Contains('.'))
                        {
                            ParseElementProperty(root);
                        }
                        else
                        {
                            // The nested call returns with the reader on the child's end tag, and
                            // the next Read moves past it.
                            TypelessXamlElement element = ParseProxy();
                            root.ContentObjects.Add(element);
                        }
                    }
                    else
                    {
                        if (_reader.HasValue)
                        {
                            // Whitespace and comments were skipped above, so only text and CDATA
                            // become content.
                            root.ContentObjects.Add(_reader.Value);
                        }
                    }
                }
            }

            return root;
        }

        private void ParseElementProperty(TypelessXamlElement ownerElement)
        {
            string propertyNamespace = _reader.NamespaceURI;
            string propertyName = _reader.LocalName;
            int elementPropertyDepth = _reader.Depth;

            // Helps keep track of how many start elements we have seen to determine how this element should 
            // be interpreted.  If we encounter two or more starting elements it is a collection, otherwise it is 
            // just a property element
            int startElementCount = 0;

            NameWithNamespace propertyNameWithNamespace = new NameWithNamespace(propertyName, propertyNamespace);

            if (_reader.IsEmptyElement)
            {
                // An empty property element adds a warning and stores no value.
                ownerElement.Messages.Add(new Message(null, MessageSeverity.Warning, "XAMLParse", 1, new string[0]));
                return;
            }

            while (_reader.Read())
            {
                _reader.MoveToContent();

                if (_reader.NodeType == XmlNodeType.EndElement && _reader.Depth == elementPropertyDepth)
                {
                    return;
                }

                if (_reader.NodeType == XmlNodeType.Text)
                {
                    // The first text node becomes the property's value, and the method returns
                    // while the reader is still on that text.
                    ownerElement.ElementPropertyValues.Add(propertyNameWithNamespace, _reader.Value);
                    return;
                }

                if (_reader.IsStartElement())
                {
                    startElementCount++;

                    TypelessXamlElement child = ParseProxy();

                    // For children A, B and C, the value after A is A itself; after B, a new
                    // collection [A, B] replaces it; and C is appended. A property with a single
                    // child is therefore never stored as a collection.
                    if (startElementCount == 1)
                    {
                        ownerElement.ElementPropertyValues.Add(propertyNameWithNamespace, child);
                    }
                    else if (startElementCount > 1)
                    {
                        object currentValue = ownerElement.ElementPropertyValues[propertyNameWithNamespace];
                        Collection<TypelessXamlElement> collection = currentValue as Collection<TypelessXamlElement>;

                        if (collection == null)
                        {
                            collection = new Collection<TypelessXamlElement>();
                            collection.Add(currentValue as TypelessXamlElement);
                            collection.Add(child);
                            ownerElement.ElementPropertyValues[propertyNameWithNamespace] = collection;
                        }
                        else
                        {
                            collection.Add(child);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must run while the reader is still on the element being parsed, because LookupNamespace
        /// resolves prefixes from the reader's current scope. A name x:Foo is split so that
        /// NamespacePrefixes maps x to its URI and Name becomes Foo. A prefixed property is
        /// recorded in NamespacePrefixes under its unprefixed name instead.
        /// </summary>
        private void PostProcessMarkupExtension(MarkupExtension me)
        {
            if (me.Name.Contains(':'))
            {
                string[] parts = me.Name.Split(new char[] { ':' });
                me.NamespacePrefixes[parts[0]] = _reader.LookupNamespace(parts[0]);
                me.Name = parts[1];
            }

            Dictionary<string, string> propToModify = new Dictionary<string, string>();

            foreach (string prop in me.Properties.Keys)
            {
                if (prop.Contains(':'))
                {
                    string[] parts = prop.Split(new char[] { ':' });
                    string prefix = parts[0];
                    me.NamespacePrefixes[parts[1]] = _reader.LookupNamespace(prefix);
                    propToModify.Add(prop, parts[1]);
                }

                if (me.Properties[prop] is MarkupExtension)
                {
                    PostProcessMarkupExtension(me.Properties[prop] as MarkupExtension);
                }
            }

            // Renames are applied after the loop because changing Properties while enumerating its
            // Keys would throw. Add also throws if the unprefixed name is already present.
            foreach (string prop in propToModify.Keys)
            {
                me.Properties.Add(propToModify[prop], me.Properties[prop]);
                me.Properties.Remove(prop);
            }
        }
    }
}
