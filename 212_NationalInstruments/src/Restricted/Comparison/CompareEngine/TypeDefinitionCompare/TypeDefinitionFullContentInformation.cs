using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.TypeDefinitionCompare
{
   /// <summary>
   /// Container class for managing the Type Definition type specific information.
   /// Maintains IDefinitionContentInformation contract for use with the editor independent code.
   /// </summary>
   public class TypeDefinitionFullContentInformation : IDefinitionContentInformation
   {
      /// <summary>
      /// The icon ContenWrapper items
      /// </summary>
      public IDictionary<Content, ContentWrapper> IconItems { get; private set; }

      /// <summary>
      /// The Type Definition property ContentWrapper items
      /// </summary>
      public ContentWrapper DefinitionPropertiesItem { get; private set; }

      /// <summary>
      /// The data ContentWrapper items
      /// </summary>
      public IDictionary<Content, ContentWrapper> DataItems { get; private set; }

      /// <summary>
      /// The Type Definition ContentWrapper Items
      /// </summary>
      public IDictionary<Content, ContentWrapper> TypeDefinitionContents { get; private set; }

      /// <summary>
      /// The panel ContentWrapper Items
      /// </summary>
      public IDictionary<Content, ContentWrapper> ControlDefinitionPanelItems { get; private set; }

      /// <summary>
      /// The Type Definition
      /// </summary>
      public Definition Definition { get; private set; }

      /// <summary>
      /// Return the icon, data and Type Definition Content Wrappers.
      /// </summary>
      /// <param name="owner"></param>
      /// <returns></returns>
      public IEnumerable<ContentWrapper> GetContentWrappersInOwner(Content owner)
      {
         // The owner argument is not used, so every owner gets the same sequence: icon items, then
         // data items, then Type Definition contents. Panel items and the definition properties
         // item are never included. All three dictionaries must be non-null, or reading Values
         // throws.
         return IconItems.Values.Concat(DataItems.Values).Concat(TypeDefinitionContents.Values);
      }

      /// <summary>
      /// Creates a new instance of TypeDefinitonFullContentInformaiton class
      /// </summary>
      /// <param name="iconItems">The icon ContentWrapper Items</param>
      /// <param name="typeDefinitionContents">The Type Definition ContentWrapper Items</param>
      /// <param name="definitionProperties">The definition property</param>
      /// <param name="dataItems">The data ContentWrapper Items</param>
      /// <param name="controlDefinitionPanelItems">The panel ContentWrapper Items</param>
      /// <param name="definition">The Type Definition</param>
      public TypeDefinitionFullContentInformation(IDictionary<Content, ContentWrapper> iconItems,
                                                  IDictionary<Content, ContentWrapper> typeDefinitionContents,
                                                  ContentWrapper definitionProperties,
                                                  IDictionary<Content, ContentWrapper> dataItems,
                                                  IDictionary<Content, ContentWrapper> controlDefinitionPanelItems,
                                                  Definition definition)
      {
         // The dictionaries are stored by reference without copying or null checks. Later changes
         // the caller makes to them show up through these properties and through
         // GetContentWrappersInOwner.
         IconItems = iconItems;
         TypeDefinitionContents = typeDefinitionContents;
         DefinitionPropertiesItem = definitionProperties;
         DataItems = dataItems;
         ControlDefinitionPanelItems = controlDefinitionPanelItems;
         Definition = definition;
      }
   }
}
