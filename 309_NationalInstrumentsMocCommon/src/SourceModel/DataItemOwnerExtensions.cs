using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using UniqueNameHelpers = NationalInstruments.SourceModel.UniqueNameHelpers;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Extension methods for IDataItemOwner
   /// </summary>
   public static class DataItemOwnerExtensions
   {
      /// <summary>
      /// Explicit get function to find the data item owner.
      /// Use this instead of GetFirstAncestorAsInterfaceOrSelf.
      /// </summary>
      public static IDataItemOwner GetDataItemOwner(this Element child)
      {
         // Null elements, elements with no file, and files whose main definition is not an owner
         // all give null.
         if (child == null)
            return null;

         var file = child.File;
         if (file == null) return null;

         return file.MainDefinition as IDataItemOwner;
      }

      /// <summary>
      /// Gets the panel type setting for the file containing this element.
      /// </summary>
      public static string GetPanelPaletteIdentifier(this Element element)
      {
         // An owner with a null or empty identifier falls back to the default "Panel", the same as
         // having no owner.
         var owner = GetDataItemOwner(element);
         if (owner != null && !string.IsNullOrEmpty(owner.PanelPaletteIdentifier))
            return owner.PanelPaletteIdentifier;

         return "Panel";
      }

      /// <summary>
      /// Gets the data item corresponding to a name. Comparison is case/normalization insensitive.
      /// The unique name comparison is actually done with <see cref="UniqueNameHelpers.CreateUniqueName(string)" />.
      /// </summary>
      /// <param name="owner">The owner.</param>
      /// <param name="name">The name of the data item.</param>
      /// <returns>The corresponding data item</returns>
      public static DataItem GetDataItem(this IDataItemOwner owner, string name)
      {
         // A null or empty name returns null without searching. Otherwise, when several items
         // match, the first in DataItems order wins.
         return string.IsNullOrEmpty(name) 
            ? null 
            : owner.MatchingDataItems(name).FirstOrDefault();
      }

      /// <summary>
      /// Finds data items matching a name. Comparison is case/normalization insensitive.
      /// The unique name comparison is actually done with <see cref="UniqueNameHelpers.CreateUniqueName(string)" />.
      /// </summary>
      /// <param name="owner">The owner.</param>
      /// <param name="name">The name of the data item.</param>
      /// <returns>The matching data items</returns>
      /// <see cref="DataItem.Name"/>
      public static IEnumerable<DataItem> MatchingDataItems(this IDataItemOwner owner, string name)
      {
         // The search name is normalized once, but each item's name is normalized again on every
         // enumeration of the result.
         var uniqueName = UniqueNameHelpers.CreateUniqueName(name);
         return owner.DataItems.Where(item => 
            UniqueNameHelpers.CreateUniqueName(item.Name).Equals(uniqueName));
      }

      /// <summary>
      /// Selects all of the inputs of the owner.
      /// </summary>
      /// <param name="dataItemOwner">The <see cref="IDataItemOwner" /> from which to retrieve the inputs.</param>
      public static IEnumerable<DataItem> SelectInputs(this IDataItemOwner dataItemOwner)
      {
         // In-out items appear in both inputs and outputs.
         return dataItemOwner.DataItems.Where(di => di.IsInOrInOut);
      }

      /// <summary>
      /// Selects all of the outputs of the owner.
      /// </summary>
      /// <param name="dataItemOwner">The <see cref="IDataItemOwner" /> from which to retrieve the outputs.</param>
      public static IEnumerable<DataItem> SelectOutputs(this IDataItemOwner dataItemOwner)
      {
         return dataItemOwner.DataItems.Where(di => di.IsOutOrInOut);
      }
   }
}
