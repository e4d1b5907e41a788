/*
 * Supplies one shared serializer per item type for ContentCollection properties, wiring the base
 * serializer to ContentCollection creation and to its auto-remove setting.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
   internal static class ContentCollectionSerializer<T> where T : Content
   {
      private static readonly BaseContentCollectionSerializer<T> _singletonInstance;

      public static IElementPropertySerializer Instance
      {
         get { return _singletonInstance; }
      }

      public static bool AutomaticallyRemoveItems(ICollection<T> collection)
      {
         ContentCollection<T> transCollection = collection as ContentCollection<T>;
         // A null collection, or one that is not a ContentCollection, counts as not auto-removing,
         // which Generate writes as F.
         return transCollection != null && transCollection.AutomaticallyRemoveItems;
      }

      static ContentCollectionSerializer()
      {
         _singletonInstance = new BaseContentCollectionSerializer<T>(ContentCollection<T>.Create, AutomaticallyRemoveItems);
      }
   }
}
