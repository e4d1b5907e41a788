/*
 * Provides one shared BaseSystemModelCollectionSerializer for each T. The static constructor
 * builds it from ContentCollection<T>.Create and
 * ContentCollectionSerializer<T>.AutomaticallyRemoveItems, and every caller of Instance for a
 * given T gets that same object.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    internal static class SystemModelCollectionSerializer<T> where T : SystemModelContent
    {
        public static IElementPropertySerializer Instance { get { return _singletonInstance; } }

        static SystemModelCollectionSerializer()
        {
            _singletonInstance = new BaseSystemModelCollectionSerializer<T>(ContentCollection<T>.Create, ContentCollectionSerializer<T>.AutomaticallyRemoveItems);
        }
        private static readonly BaseSystemModelCollectionSerializer<T> _singletonInstance;
    }
}
