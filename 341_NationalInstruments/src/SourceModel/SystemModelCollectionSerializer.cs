using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.SourceModel
{
    // Note: This class is an internal extensibility point for an alias rule.
    // Needed to move to BaseSystemModelCollectionSerializer to facilitate ContentCollection-relative alias rule,
    // but it doesn't belong in the SourceModel & SystemModel interfaces/classes because it is an internal API
    // for the aliasing infrastructure. For now, the interface is the virtual/overridable members
    // exposed by BaseSystemModelCollectionSerializer.
    internal static class SystemModelCollectionSerializer<T> where T : SystemModelContent
    {
        /// <summary>
        /// One serializer for each T, built once by the static constructor and shared by all
        /// callers.
        /// </summary>
        private static readonly BaseSystemModelCollectionSerializer<T> _singletonInstance;
        static SystemModelCollectionSerializer()
        {
            // New items are built through ContentCollection<T>.Create, and items are removed
            // automatically.
            _singletonInstance = new BaseSystemModelCollectionSerializer<T>(
                ContentCollection<T>.Create,
                ContentCollectionSerializer<T>.AutomaticallyRemoveItems);
        }
        public static IElementPropertySerializer Instance
        {
            get
            {
                return _singletonInstance;
            }
        }
    }
}
