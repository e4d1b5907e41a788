/*
 * Keeps catalog item trees that cannot be composed normally, so their structure survives a save
 * and a load. When built from trees, it keeps one tree per catalog item name, and a custom
 * serializer saves those trees as nested Item elements of Process, Port and Channel entries with
 * path and alias attributes. On load, the serializer captures the property as raw XML text, and
 * the property setter holds it as a pending string. The first GetItem or IsRecomposable call
 * parses that string into read-only trees of unknown kind, adds them as components and records
 * each content's path from the catalog root.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
   /// <summary>
   /// A class that will hold wrapped catalog item trees.  This is stored on the
   /// content and the tree will be serialized, but will not be hooked up to the
   /// source model (in the nongraph component sense) to prevent them from asking
   /// for the curator, which they do not know how to request.
   /// </summary>
   internal class UnknownCatalogItemSourceTrees : Element, ISerializationRoot, IHostContainer
   {
      // Because we do not have an instance compare, just a catalog deep root compare, we're
      // going to perform a hit test on the name and throw out all but one of any names
      // that are the same
      public UnknownCatalogItemSourceTrees(ICompositionHost host, IList<InstanceMapping> instances)
         : this(host, instances.Select(x => (ICatalogTree)x.Original).ToList())
      {
      }

      /// <summary>
      /// Keeps the host and makes an empty component collection; the incoming trees go only into
      /// the list that is written on save, not into the components.
      /// </summary>
      public UnknownCatalogItemSourceTrees(ICompositionHost host, IList<ICatalogTree> trees)
      {
         Host = host;
         _components = new OwnerComponentCollection(this);
         _recomposableCatalogTrees = new List<ICatalogTree>();

         // HashSet.Add returns false for a name already seen, so for trees named A, B, A only the
         // first A and B are kept.
         var index = new HashSet<XName>();
         foreach (var catalogTree in trees)
         {
            if (index.Add(catalogTree.CatalogItemName))
            {
               _recomposableCatalogTrees.Add(catalogTree);
            }
         }
      }

      /// <summary>
      /// Constructor used to initially deserialize the container.
      /// </summary>
      /// <param name="host">The host that is used to make the trees.</param>
      private UnknownCatalogItemSourceTrees(
         ICompositionHost host)
         : this(host, new List<InstanceMapping>())
      {
      }


      public const string ElementName = "RecomposableCatalog";

      private const string SystemModelCoreNamespace = "http://www.ni.com/SystemDesigner/SystemModelCore";

      public override XName XmlElementName
      {
         get { return XName.Get(ElementName, SystemModelCoreNamespace); }
      }

      public ICompositionHost Host { get; private set; }

      [XmlParserFactoryMethod(ElementName, SystemModelCoreNamespace)]
      public static UnknownCatalogItemSourceTrees CreateCatalogTree(IElementCreateInfo elementCreateInfo)
      {
         // Starts with no trees and registers itself with the load context; the saved items arrive
         // later as raw XML through the Items property setter.
         UnknownCatalogItemSourceTrees sourceTree = new UnknownCatalogItemSourceTrees(elementCreateInfo.Host, new List<ICatalogTree>());
         LoadContext.SetUnknownItemSourceTree(elementCreateInfo, sourceTree);
         return sourceTree;
      }

      public Tree GetItem(XName catalogItemName)
      {
         // load unknown trees on demand
         if (!string.IsNullOrEmpty(_catalogItemsXML))
         {
            var parser = new RecomposbleItemXMLParser(Host, _catalogItemsXML);
            var unknownCatalogItemSourceTrees = parser.Parse();
            foreach (var tree in unknownCatalogItemSourceTrees)
            {
               // Every content in the first root's subtree, the root included, has its properties
               // made read-only before the tree becomes a component.
               foreach (var unknown in tree.Roots.First().SelfAndDescendantContent)
               {
                  ((SystemModelContent)unknown).MakePropertiesReadOnly();
               }

               AddComponent(tree);
            }

            // The path map comes from this same parse and is what PathFromCatalogRoot reads.
            _pathFromCatalogRoot = parser.PathFromCatalogRoot;

            _catalogItemsXML = string.Empty;
         }
         // Returns the first component tree whose catalog item name matches, or null when none
         // does.
         return Components.OfType<CatalogTree>().FirstOrDefault(x => x.CatalogItemName == catalogItemName);
      }

      public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
      {
         get
         {
            // Namespaces are gathered across all kept trees, with the set dropping duplicates, and
            // each one is reported at version zero.
            var compatibilityNames = new HashSet<string>();
            foreach (var tree in _recomposableCatalogTrees)
            {
               compatibilityNames.AddRange(tree.GetNamespacesForSerialization());
            }

            // version doesn't matter here because at this point we want to be able to persist any namespace
            return compatibilityNames.Select(x => new ParsableNamespaceVersionCompatibility(x, NamespaceSchema.VersionZero));
         }
      }

      public string GetEscapedContentIdentifier(Content content)
      {
         return CatalogItemUtilities.GetEscapedContentIdentifier(content);
      }

      public void CreateEnvoys(Element element, IElementServices elementServices)
      {
         // This is a container that is not managed in the normal embrace manner.
      }

      public IEnumerable<string> GetNamespacesForSerialization(ISystemModelContent content)
      {
         return Enumerable.Empty<string>();
      }

      public bool DoNotSetupDerivativeChain(ISystemModelContent content)
      {
         return true;
      }

      /// <summary>
      /// Reads the path recorded by the parser, so it needs GetItem to have parsed first and only
      /// knows content that the parser created.
      /// </summary>
      public string PathFromCatalogRoot(ISystemModelContent content)
      {
         return _pathFromCatalogRoot[content];
      }


      /// <summary>
      /// Triggers the deferred parse if XML is still pending, then reports whether a tree with that
      /// name exists.
      /// </summary>
      public bool IsRecomposable(XName catalogItemName)
      {
         return GetItem(catalogItemName) != null;
      }

      public override IEnumerable<Element> Components
      {
         get { return _components; }
      }

      /// <summary>
      /// A holding area for items that are not recomposable.
      /// </summary>
      private string _catalogItemsXML;

      /// <summary>
      /// The items that are recomposable (so that they don't break on resave).
      /// </summary>
      private IList<ICatalogTree> _recomposableCatalogTrees;

      private OwnerComponentCollection _components;

      /// <summary>
      /// Assigned from the parser on the first parse and left unset before it.
      /// </summary>
      private IReadOnlyDictionary<ISystemModelContent, string> _pathFromCatalogRoot;

      // Write it out as-is
      private sealed class RecomposableItemSerializer : BaseSystemModelPropertySerializer
      {
         private static RecomposableItemSerializer _instance;

         public static RecomposableItemSerializer Instance
         {
            // The single serializer is created on first access and then reused.
            get { return _instance ?? (_instance = new RecomposableItemSerializer()); }
         }

         public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
         {
            // The property getter returns the owner itself, so the value passed here is the
            // container, and its kept tree list is read directly.
            var catalogTrees = ((UnknownCatalogItemSourceTrees)value)._recomposableCatalogTrees;

            var writer = generator.Generator.XmlWriter;
            // The wrapper element name is the nested-element prefix plus the symbol name, and it
            // gets the symbol's namespace only when that namespace is not empty.
            if (!String.IsNullOrEmpty(symbol.FullyQualifiedName.NamespaceName))
            {
               writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name, symbol.FullyQualifiedName.NamespaceName);
            }
            else
            {
               writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name);
            }

            // Write out the catalog items by linq and conversion to XmlWriter instead of direct writing
            // of XML via the XmlWriter because the original prefixes must be preserved.
            foreach (var x in GenerateXElement(catalogTrees))
            {
               // The iterator yields items one at a time, so each item is written as soon as it is
               // built and then emptied.
               x.WriteTo(writer);
               x.RemoveAll();
            }

            writer.WriteEndElement();
         }

         private IEnumerable<XElement> GenerateXElement(IList<ICatalogTree> catalogTrees)
         {
            foreach (var tree in catalogTrees)
            {
               // Each tree becomes an Item element with its catalog item name in a Name attribute,
               // and only its first root is written beneath it.
               var itemElement = new XElement(_catalogItemPropertyXName);
               itemElement.SetAttributeValue(_namePropertyXName, tree.CatalogItemName);
               RecursivelyGenerateXElement(tree.Roots.First(), itemElement);
               yield return itemElement;
            }
         }

         private void RecursivelyGenerateXElement(ISystemModelContent content, XElement parent)
         {
            // The element takes the content's own XML element name, which the parser later matches
            // against Process, Port and Channel.
            var thisElement = new XElement(((Element)content).XmlElementName);
            thisElement.SetAttributeValue(_fullNamePropertyXName, content.PathFromCatalogRoot());

            string aliasName;
            // The alias is written only when it differs from the name; the parser restores a
            // missing alias as the name, so an alias equal to the name still survives the round
            // trip.
            if (content.TryGetValue(Symbols.AliasName, out aliasName) && aliasName != content.Name)
            {
               thisElement.SetAttributeValue(_aliasPropertyXName, aliasName);
            }

            parent.Add(thisElement);

            // Only components that are system model content are descended into; any other
            // components are not written.
            foreach (var contentComponent in ((Element)content).Components.OfType<ISystemModelContent>())
            {
               this.RecursivelyGenerateXElement(contentComponent, thisElement);
            }
         }

         public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
         {
            // The whole property element is captured as one XML string without interpreting it,
            // and parsing waits until GetItem.
            value = parser.Parser.XmlReader.ReadOuterXml();
            return true;
         }
      }

      #region The XML Consts

      private static readonly XName _namePropertyXName =
         XName.Get(LocalizationHelpers.NotLocalized("Name"));

      private static readonly XName _fullNamePropertyXName =
         XName.Get(LocalizationHelpers.NotLocalized("FullName"));

      private static readonly XName _catalogItemPropertyXName =
         XName.Get(LocalizationHelpers.NotLocalized("Item"), SystemModelCoreNamespace);

      private static readonly XName _aliasPropertyXName =
         XName.Get(LocalizationHelpers.NotLocalized("AliasName"), "http://www.ni.com/SystemDesigner/SystemModel");

      #endregion The XML Consts

      /// <summary>
      /// The getter hands the owner itself to the serializer, while the setter stores the parsed
      /// string as pending XML, so the writing and reading sides exchange different value types.
      /// </summary>
      public static readonly PropertySymbol CatlogItemsProperty = ExposeStaticProperty<UnknownCatalogItemSourceTrees>(
         LocalizationHelpers.NotLocalized("Items"),
         owner => owner,
         (owner, value) => owner._catalogItemsXML = (string)value,
         RecomposableItemSerializer.Instance,
         defaultValueGetter: null,
         attributes: PropertySymbolAttributes.Transient);

      /// <summary>
      /// XML catalog item parser
      /// </summary>
      private sealed class RecomposbleItemXMLParser
      {
         private string _catalogItemsXML;
         private readonly KindInfo _unknownKind;
         private readonly Dictionary<ISystemModelContent, string> _pathFromCatalogRoot = new Dictionary<ISystemModelContent, string>();

         public RecomposbleItemXMLParser(ICompositionHost host, string catalogItemsXML)
         {
            var curator = host.GetSharedExportedValue<ICurator>();
            // Every parsed content is given the unknown kind that the curator supplies.
            _unknownKind = curator.GetKind<UnknownKind>();
            _catalogItemsXML = catalogItemsXML;
         }

         public IEnumerable<CatalogTree> Parse()
         {
            IList<CatalogTree> parsedTrees = new List<CatalogTree>();
            // Each Item child of the parsed root becomes one tree; its Name attribute is unescaped
            // to get the catalog item name, and its first child element is the tree's root.
            var catalogItems = XElement.Parse(_catalogItemsXML);

            if (catalogItems != null)
            {
               foreach (var itemElement in catalogItems.Elements(_catalogItemPropertyXName))
               {
                  var itemName = XName.Get(itemElement.Attribute(_namePropertyXName).Value.Unescape());
                  var tempTree = new CatalogTree(itemName);
                  var childElement = itemElement.Elements().First();

                  // The root is created without a parent, so it is attached only as the tree's
                  // root and is also tagged with the catalog item name.
                  var root = CreateSystemModelContent(childElement, null);
                  root.SetPropertyValue(FacadeSymbols.CatalogItemName, itemName);
                  tempTree.AddRoot(root);

                  RecursivelyParseSystemModelContentXElement(childElement, root);
                  parsedTrees.Add(tempTree);
               }
            }

            catalogItems.RemoveAll();
            return parsedTrees;
         }

         private void RecursivelyParseSystemModelContentXElement(XElement parentXElement, SystemModelContent parent)
         {
            foreach (var childElement in parentXElement.Elements())
            {
               // Each child is attached under its parent, which must be a Process for the cast to
               // succeed, and is then descended into in turn.
               var element = CreateSystemModelContent(childElement, (Process)parent);
               RecursivelyParseSystemModelContentXElement(childElement, element);
            }
         }

         private SystemModelContent CreateSystemModelContent(XElement element, Process parent)
         {
            // The content name is the last token of the FullName path, so for tokens A, B and C
            // the name is C, while the full text is kept in the path map.
            var fullName = element.Attribute(_fullNamePropertyXName).Value;
            var names = SystemModelSerializationUtilities.TokenizeSystemModelContentPaths(fullName);
            var name = names[names.Length - 1];
            SystemModelContent createdContent = null;

            // Only Process, Port and Channel elements are accepted, each attached through the
            // parent's matching add method when a parent is given; any other element name throws
            // ModelParserException.
            switch (element.Name.LocalName)
            {
               case "Process":
                  {
                     createdContent = new Process(name, _unknownKind);
                     if (parent != null)
                     {
                        parent.AddSubprocess((Process)createdContent);
                     }
                     break;
                  }
               case "Port":
                  {
                     createdContent = new Port(name, _unknownKind);

                     if (parent != null)
                     {
                        parent.AddPort((Port)createdContent);
                     }
                     break;
                  }
               case "Channel":
                  {
                     createdContent = new Channel(name, _unknownKind);

                     if (parent != null)
                     {
                        parent.AddChannel((Channel)createdContent);
                     }
                     break;
                  }
               default:
                  {
                     throw new ModelParserException();
                  }
            }

            var aliasNameAttribute = element.Attribute(_aliasPropertyXName);

            // A missing alias attribute falls back to the content name.
            var targetAliasName = aliasNameAttribute != null ? aliasNameAttribute.Value : name;
            createdContent.SetValue<string>(Symbols.AliasName, targetAliasName);

            _pathFromCatalogRoot[createdContent] = fullName;

            return createdContent;
         }

         public IReadOnlyDictionary<ISystemModelContent, string> PathFromCatalogRoot
         {
            get { return _pathFromCatalogRoot; }
         }
      }
   }
}
