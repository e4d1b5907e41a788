/*
 * Exposes one shared collection serializer per content type, built once in the static constructor
 * from the ContentSet factory and a predicate that reads the auto-removal flag.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.SourceModel
{
    internal static class ContentSetSerializer<T> where T : Content
    {
        private static readonly BaseContentCollectionSerializer<T> _singletonInstance;
        public static IElementPropertySerializer Instance
        {
            get
            {
                return _singletonInstance;
            }
        }
        public static bool AutomaticallyRemoveItems(System.Collections.Generic.ICollection<T> collection)
        {
            // Yields false for null or for any collection that is not a ContentSet<T>.
            return (collection as ContentSet<T>)?.AutomaticallyRemoveItems == true;
        }
        static ContentSetSerializer()
        {
            _singletonInstance = new BaseContentCollectionSerializer<T>(
                ContentSet<T>.Create,
                AutomaticallyRemoveItems);
        }
    }
}
