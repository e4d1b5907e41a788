using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
   /// <summary>
   /// Serializer for ContentSet properties, reusing the list format and logic with ContentSet's
   /// factory and flag.
   /// </summary>
   internal static class ContentSetSerializer<T> where T : Content
   {
      private static readonly BaseContentCollectionSerializer<T> _singletonInstance;

      public static IElementPropertySerializer Instance
      {
         get { return _singletonInstance; }
      }

      /// <summary>
      /// A null collection or a non-set collection reports false, which is saved as "F:".
      /// </summary>
      public static bool AutomaticallyRemoveItems(ICollection<T> collection)
      {
         ContentSet<T> transCollection = collection as ContentSet<T>;
         return transCollection != null && transCollection.AutomaticallyRemoveItems;
      }

      static ContentSetSerializer()
      {
         _singletonInstance = new BaseContentCollectionSerializer<T>(ContentSet<T>.Create, AutomaticallyRemoveItems);
      }
   }
}
