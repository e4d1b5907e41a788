using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Implementation of a property node type behavior provider that returns a DefaultPropertyNodeTypeBehavior for all types
    /// </summary>
    public sealed class DefaultPropertyNodeTypeBehaviorProvider : IPropertyNodeTypeBehaviorProvider
    {
        /// <summary>
        /// Default singleton provider.
        /// </summary>
        public static readonly IPropertyNodeTypeBehaviorProvider Singleton = new Restricted.Dfir.WrappedPropertyNodeTypeHelperProvider(DefaultPropertyNodeTypeHelperProvider.Singleton);

        /// <summary>
        /// Private constructor for singleton creation.
        /// </summary>
        private DefaultPropertyNodeTypeBehaviorProvider()
        {
        }

        /// <summary>
        /// Returns a default property node type behavior for the given type.
        /// </summary>
        /// <param name="type">The type that the behavior should support.</param>
        /// <returns>An instance of a property node type; can not return null.</returns>
        public IPropertyNodeTypeBehavior GetTypeBehavior(ValriTor type)
        {
            // The type is ignored; every type shares the one behavior instance.
            return DefaultPropertyNodeTypeBehavior.Singleton;
        }
    }
}
