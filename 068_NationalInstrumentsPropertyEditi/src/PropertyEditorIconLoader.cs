/*
 * Fills a type-to-icon registry from an XML stream and resolves icons for types at run time. When
 * a loader is imported, PropertyEditorIconRegistry passes itself and the loader to
 * PropertyEditorIconLoader.RegisterIcons. That method reads a PropertyEditorIcons document and
 * records a URI for each type pair, plus the multi-select and default icon URIs. Lookups pick the
 * exact type or the most derived registered base class. They cache the ImageSource both per URI
 * and per type, and use the default icon when nothing matches. Parsing stops silently at the first
 * unexpected content, and the registrations made up to that point are kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Loads icon Uri's into the registry.
    /// </summary>
    /// <example>
    /// <![CDATA[
    /// <PropertyEditorIcons>
    ///     <TypeIcons>
    ///       <TypeIconPair Type="ns:ColorProperty" ImagePath="here" />
    ///        <TypeIconPairType="ns:Color" ImagePath="here" /> 
    ///     </TypeIcons>
    ///     <MultiSelectIcon ImagePath="here" />
    ///     <DefaultIcon ImagePath="here" />
    /// </PropertyEditorIcons>
    /// ]]>
    /// </example>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal static class PropertyEditorIconLoader
    {
        /// <summary>
        /// Element name checked both when a pair starts and when end tags are seen inside
        /// TypeIcons.
        /// </summary>
        private const string PairElementName = "TypeIconPair";

        /// <summary>
        /// Registers the icons.
        /// </summary>
        /// <param name="registry">The registry.</param>
        /// <param name="loader">The loader.</param>
        public static void RegisterIcons(PropertyEditorIconRegistry registry, IPropertyEditorIconLoader loader)
        {
            // With CloseInput set, disposing the reader also closes the loader's stream.
            Stream stream = loader.GetPropertyEditorIconStream();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = true;
            settings.IgnoreProcessingInstructions = true;
            settings.CloseInput = true;
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                ReadXmlResource(reader, registry);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "wedon'twantthistocrashus")]
        private static void ReadXmlResource(XmlReader reader, PropertyEditorIconRegistry registry)
        {
            // Every exception from parsing is swallowed, including the XmlExceptions thrown below,
            // so malformed XML ends registration early instead of failing composition.
            try
            {
                if (reader.MoveToContent() == XmlNodeType.Element 
                    && reader.Name == "PropertyEditorIcons")
                {
                    ReadIcons(reader, registry);
                }
                else
                {
                    throw new XmlException("unknown document");
                }
            }
            catch
            {
            } 
        }

        private static void ReadIcons(XmlReader reader, PropertyEditorIconRegistry registry)
        {
            // Dispatches each child element of the root. The first end tag seen at this level ends
            // the whole read; TypeIcons consumes its own end tag in ReadPairs.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        ReadElement(reader, registry);
                        break;
                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        private static void ReadElement(XmlReader reader, PropertyEditorIconRegistry registry)
        {
            // Any child other than these three names aborts the rest of the document through
            // ReadXmlResource's catch.
            if (reader.Name == "TypeIcons")
            {
                ReadTypeIcons(reader, registry);
            }
            else if (reader.Name == "MultiSelectIcon")
            {
                ReadMultiSelectIcon(reader, registry);
            }
            else if (reader.Name== "DefaultIcon")
            {
                ReadDefaultIcon(reader, registry);
            }
            else
            {
                throw new XmlException("unknown document");
            }
        }

        private static void ReadTypeIcons(XmlReader reader, PropertyEditorIconRegistry registry)
        {
            ReadPairs(reader, registry);
        }

        private static void ReadMultiSelectIcon(XmlReader reader, PropertyEditorIconRegistry registry)
        {
            // A missing ImagePath makes the Uri constructor throw, and here nothing catches it
            // before ReadXmlResource, so reading stops.
            Uri imageUri = ReadImagePath(reader);
            registry.MultiSelectImageUri = imageUri;
        }

        private static void ReadDefaultIcon(XmlReader reader, PropertyEditorIconRegistry registry)
        {
            Uri imageUri = ReadImagePath(reader);
            registry.DefaultImageUri = imageUri;
        }

        private static void ReadPairs(XmlReader reader, PropertyEditorIconRegistry registry)
        {
            // Stops at the first end tag that is not a TypeIconPair end tag, normally the
            // TypeIcons closing tag. Any node that is neither an element nor an end tag, such as
            // text, throws and ends the read.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        ReadTypeIconPair(reader, registry);
                        break;
                    case XmlNodeType.EndElement:
                        if (reader.Name != PairElementName)
                        {
                            return;
                        }
                        break;
                    default:
                        throw new XmlException("unknown node type while reading list");
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "TypeIconPairgot", Justification = "TODO")]
        private static void ReadTypeIconPair(XmlReader reader, PropertyEditorIconRegistry registry)
        {
            // A non-pair element inside TypeIcons throws an XmlException that is not caught below,
            // so it ends the whole read rather than only skipping the entry.
            if (reader.Name != PairElementName)
            {
                throw new XmlException("Expected TypeIconPairgot " + reader.Name);
            }
            // Failures of a single pair, such as a missing attribute, a bad URI or an unresolvable
            // type, are caught so that the remaining pairs still register.
            try
            {
                Type type = ReadType(reader);
                Uri imageUri = ReadImagePath(reader);
                registry.AddIconForType(type, imageUri);
            }
            catch (ArgumentException) // means bad XML 
            {
            }
            catch (UriFormatException)// means bad XML 
            {
            }
            catch (BadImageFormatException)// means a bad image path
            {
            }
            catch (FileLoadException)// means a bad image path
            {
            }
            catch (FileNotFoundException)// means a bad image path
            {
            }
            catch (TypeLoadException) // means we depend on someone elses assembly 
            {
            }
        }

        /// <summary>
        /// "ns:Color" gives prefix "ns" and name "Color". "Color" (one part) and "a:b:c" (three
        /// parts) both return false with both outputs null.
        /// </summary>
        private static bool TryGetTypeAndNamespace(string typeString, out string xmlNameSpacePrefix, out string typeName)
        {
            xmlNameSpacePrefix = null;
            typeName = null;
            string[] parts = typeString.Split(':');
            if (parts.Length != 2)
            {
                return false;
            }
            xmlNameSpacePrefix = parts[0];
            typeName = parts[1];
            return true;
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "typeString", Justification = "TODO")]
        private static Type ReadType(XmlReader reader)
        {
            // A missing Type attribute throws ArgumentException, which ReadTypeIconPair catches,
            // so only this pair is skipped.
            string typeString = reader.GetAttribute("Type");
            if (typeString == null)
            {
                throw new ArgumentException("expected an attribute Type, didn't find it");
            }
            string nsPrefix;
            string typeName;
            // typeString is of the form ns:type
            if (!TryGetTypeAndNamespace(typeString, out nsPrefix, out typeName))
            {
                throw new TypeLoadException("couldn't parse typeString, expect ns:type, got " + typeString);
            }

            // Resolves the prefix against the xmlns declarations in scope at the current element,
            // so the prefix must be declared in the XML, not in code.
            string ns = reader.LookupNamespace(nsPrefix);
            if (ns == null)
            {
                throw new TypeLoadException("couldn't resolve namespace prefix" + nsPrefix + " read from " + typeString);
            }
            
            // A TypeLoadException is used for every resolution failure so that ReadTypeIconPair
            // treats it as one skipped entry.
            Type type = XamlHelpers.ResolveType(typeName, ns);
            if (type == null)
            {
                throw new TypeLoadException("couldn't resolve type " + ns + ":" + typeName + " read from " + typeString);
            }
            return type;
        }

        
        private static Uri ReadImagePath(XmlReader reader)
        {
            string uriString = reader.GetAttribute("ImagePath");
            // RelativeOrAbsolute accepts both relative paths and full URIs. A null string throws
            // ArgumentNullException, which is an ArgumentException.
            Uri uri = new Uri(uriString, UriKind.RelativeOrAbsolute);
            return uri;
        }
    }

    /// <summary>
    /// Registry to map types to icons
    /// </summary>
    [Export(typeof(IPropertyEditorIconRegistry))]
    public class PropertyEditorIconRegistry : IPropertyEditorIconRegistry
    {
        /// <summary>
        /// Gets the icon source.
        /// </summary>
        /// <value>The icon source.</value>
        [Import(AllowDefault=true)]
        public IPropertyEditorIconLoader IconSource 
        {
            get
            {
                return _iconSource;
            }
            // Icons are registered whenever a different loader instance is assigned. They are
            // added to the existing entries, so a later loader overrides same-type entries and
            // adds new ones.
            set
            {
                if(!object.ReferenceEquals(value, _iconSource))
                {
                    _iconSource = value;
                    if (_iconSource != null)
                        PropertyEditorIconLoader.RegisterIcons(this, _iconSource);
                }
            }
        }
        /// <summary>
        /// Gets the default image.
        /// </summary>
        /// <value>The default image.</value>
        public ImageSource DefaultImage
        {
            get
            {
                return GetImageForUri(DefaultImageUri);
            }
        }
        /// <summary>
        /// Gets the multi-select image.
        /// </summary>
        /// <value>The multi-select image.</value>
        public ImageSource MultiTypeImage
        {
            get
            {
                return GetImageForUri(MultiSelectImageUri);
            }
        }
        /// <summary>
        /// Images are cached by URI, so every type mapped to the same path shares one BitmapImage.
        /// A null URI, such as an unset default icon, gives null.
        /// </summary>
        private ImageSource GetImageForUri(Uri uri)
        {
            if (uri == null)
                return null;
            ImageSource imageSource;
            if(_resolvedImages.TryGetValue(uri, out imageSource))
            {
                return imageSource;
            }
            imageSource = new BitmapImage(uri);
            _resolvedImages[uri] = imageSource;
            return imageSource;
        }
        
        /// <summary>
        /// Gets the image for the type.
        /// </summary>
        /// <param name="t">The type.</param>
        public ImageSource GetImageForType(Type t)
        {
            ImageSource imageSource;
            // A cache hit skips the base-class search; a miss goes through ResolveImageForType,
            // which may fill the cache.
            if (_resolvedTypeImages.TryGetValue(t, out imageSource))
            {
                return imageSource;
            }
            return ResolveImageForType(t);
        }

        private ImageSource ResolveImageForType(Type t)
        {
            // Types with no registered ancestor get DefaultImage without a per-type cache entry,
            // so they repeat the search on each call.
            Type keyType = FindKeyForType(t);
            if (keyType == null)
            {
                return DefaultImage;
            }
            ImageSource img;
            // if we didnt hit the cache, but found a key, check if the cache has the value of the key
            // by checking has find on the key, we cover types with the same icon efficiently, but
            // also add an efficient cache for the type itself since it may have a deeper dervivation
            // than other types with its icon and will cause us to resolve everytime
            if (t != keyType && _resolvedTypeImages.TryGetValue(keyType, out img))
            {
                // Here t is a subclass whose nearest registered ancestor is already cached, so
                // only t's own entry is added.
                _resolvedTypeImages.Add(t, img); // add it to the cache., and return
                return img;
            }
            Uri uri;
            // Caches the image under both the key type and the requested type. Neither is in the
            // cache at this point, because the earlier lookups missed, so Add does not hit a
            // duplicate.
            if (_typeToIconMap.TryGetValue(keyType, out uri))
            {
                img = GetImageForUri(uri);
                _resolvedTypeImages.Add(keyType, img);
                if (t != keyType)
                    _resolvedTypeImages.Add(t, img);
            }
            else
            {
                img = DefaultImage;
            }
            return img;
        }

        /// <summary>
        /// An exact registration wins. Otherwise the sorted keys are scanned and the first base
        /// class of t is returned. For example, with Base and Derived : Base registered and t
        /// deriving from Derived, Derived sorts before Base and is chosen. Interfaces never match,
        /// because IsSubclassOf checks only the class chain.
        /// </summary>
        private Type FindKeyForType(Type t)
        {
            if (_typeToIconMap.ContainsKey(t))
            {
                return t;
            }
            return _sortedTypeToIconMapKeys.FirstOrDefault((type) => t.IsSubclassOf(type)); 
            
        }

        /// <summary>
        /// Built lazily on first use by the instance field initializer below, then shared by every
        /// registry instance.
        /// </summary>
        private static IComparer<Type> TypeOrder
        {
            get
            {
                if (_typeOrder == null)
                {
                    _typeOrder = new SubClassOrdering();
                }
                return _typeOrder;
            }
        }

        /// <summary>
        /// Kept in subclass-before-base order so that FindKeyForType's first match is the nearest
        /// registered ancestor.
        /// </summary>
        private SortedSet<Type> _sortedTypeToIconMapKeys = new SortedSet<Type>(TypeOrder);
        private Dictionary<Type, Uri> _typeToIconMap = new Dictionary<Type, Uri>();
        private Dictionary<Type, ImageSource> _resolvedTypeImages = new Dictionary<Type, ImageSource>();
        /// <summary>
        /// Shared by the default, multi-select and per-type lookups, so each distinct URI creates
        /// at most one BitmapImage.
        /// </summary>
        private Dictionary<Uri, ImageSource> _resolvedImages = new Dictionary<Uri, ImageSource>();
        private IPropertyEditorIconLoader _iconSource;
        private static IComparer<Type> _typeOrder;

        /// <summary>
        /// The last call for a type sets its URI. Removing the type's cache entry makes the next
        /// lookup for it pick up the new image.
        /// </summary>
        internal void AddIconForType(Type type, Uri imageUri)
        {
            _typeToIconMap[type] = imageUri;
            _sortedTypeToIconMapKeys.Add(type);
            _resolvedTypeImages.Remove(type);
        }

        internal Uri MultiSelectImageUri { get; set; }

        internal Uri DefaultImageUri { get; set; }


        private class SubClassOrdering : IComparer<Type>
        {
            #region IComparer<Type> Members
            /// <summary>
            /// method to sort the types in a sorted set, where a subclass sorts before its base classes
            /// </summary>
            public int Compare(Type x, Type y)
            {
                // Orders a subclass before its base, with unrelated types ordered by inheritance
                // depth, deepest first, then by assembly-qualified name. Two unrelated types with
                // equal depth and names compare as 0 and only one is kept in the sorted set.
                if (object.ReferenceEquals(x, y))
                {
                    return 0;
                }
                else if (x.IsSubclassOf(y))
                {
                    return -1;
                }
                else if (y.IsSubclassOf(x))
                {
                    return 1;
                }
                else
                {
                    // Unrelated types compare by depth: x at depth 3 and y at depth 1 give
                    // 1.CompareTo(3) = -1, so x sorts first.
                    int depthOrder = Depth(y).CompareTo(Depth(x));
                    if (depthOrder != 0)
                    {
                        return depthOrder;
                    }
                    return string.Compare(x.AssemblyQualifiedName, y.AssemblyQualifiedName, StringComparison.Ordinal);
                }
            }

            /// <summary>
            /// Counts base classes up to System.Object: object is 0 and a class deriving directly
            /// from object is 1. Interfaces have no BaseType and also count as 0.
            /// </summary>
            private static int Depth(Type t)
            {
                int depth = 0;
                for (Type b = t.BaseType; b != null; b = b.BaseType)
                {
                    depth++;
                }
                return depth;
            }

            #endregion
        }
    }
}
