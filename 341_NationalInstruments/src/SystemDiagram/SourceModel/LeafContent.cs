using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Xml.Linq;

using SystemDiagramNamespaceSchema = NationalInstruments.Restricted.SystemDiagram.SourceModel.SystemDiagramNamespaceSchema;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   /// <summary>
   /// Takes the place of the leaf resource in a system diagram.
   /// </summary>
   internal sealed class LeafContent : SystemDiagramStructure, ILayoutableFactory
   {
      private const string ElementName = "LeafContent";

      /// <summary>
      /// Creates a new leaf content.
      /// </summary>
      /// <param name="name">The name of the leaf content.</param>
      /// <param name="iconPath">The path to the icon for the leaf content.</param>
      public LeafContent(string name, Uri iconPath) 
      {
         Name = name;
         IconPath = iconPath;
      }

      /// <summary>
      /// Creates a new leaf content.
      /// </summary>
      /// <param name="name">The name of the leaf content.</param>
      public LeafContent(string name) : this(name, ResourceHelpers.MakeResourceUri(typeof(SystemDiagramSourceModelImages), SystemDiagramSourceModelImages.UnknownModule))
      {
      }

      /// <summary>
      /// Serialization constructor
      /// </summary>
      private LeafContent()
      {
         // Required during serialization.
      }

      /// <summary>
      /// Gets the name of leaf content.
      /// </summary>
      public string Name
      {
         get;
      }

      /// <summary>
      /// Gets the path to the icon of the leaf content.
      /// </summary>
      public Uri IconPath
      {
         get;
      }

      /// <summary>
      /// The minimum set size of the leaf content.
      /// </summary>
      public override Core.SMSize MinimumSize => new Core.SMSize(60, 25); // arbitrary rectangle

      /// <summary>
      /// Each call makes a new layouter bound to this leaf and the given policy.
      /// </summary>
      ILayoutable ILayoutableFactory.Create(LayoutPolicy policy) => new LeafContentLayouter(this, policy);

      public override XName XmlElementName => XName.Get(ElementName, SystemDiagramNamespaceSchema.ParsableNamespaceName);

      /// <summary>
      /// XmlParser factory method.
      /// </summary>
      /// <param name="elementCreateInfo">Create the info to be passed in from the parser.</param>
      /// <returns>a new <see cref="LeafContent"/>.</returns>
      [XmlParserFactoryMethod(ElementName, SystemDiagramNamespaceSchema.ParsableNamespaceName)]
      public new static LeafContent Create(IElementCreateInfo elementCreateInfo)
      {
         // Parsed leaves are built through the private constructor, so name and icon are not set
         // from the constructor arguments.
         var newLeaf = new LeafContent();
         newLeaf.Initialize(elementCreateInfo);

         return newLeaf;
      }

      // Leaf content does not store a location (and thus no bounds), and is always positioned by its layouter,
      // so it is never written out.
      public override bool DoNotGenerateThisElement(ElementGenerationOptions options) => true;
   }
}
