using System.Linq;

using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Extension methods useful for defining common metadata about dynamic property symbols.
    /// </summary>
    public static class DynamicPropertySymbolExtensions
    {
        /// <summary>
        /// This call marks the string dynamic property as being a location source in a DDT cluster.
        /// </summary>
        /// <param name="builder">The dynamic property symbol builder to mark as being the source for alias names in path constants.</param>
        /// <returns>Self, to allow chaining calls.</returns>
        /// <remarks>
        /// If any specific dynamic type on an element supports this capability, the element is marked as supporting this capability.
        /// This metadata is then queried by the project dependency view model to allow users to right click
        /// on a DDT doll referenced by a path constant listed in the project explorer to update names when the element on the block diagram has changed.
        /// </remarks>
        public static DynamicPropertySymbolBuilder<string> WithAliasNameSynchronizationSupport(this DynamicPropertySymbolBuilder<string> builder)
        {
            // The marker token is registered as a service keyed on the symbol's owning type. As a
            // result, every symbol sharing that owner type reports support.
            return builder.WithPostBuildAction(s => s.AttachService(SupportsAliasNameSynchronizationToken.Instance, s.OwningType));
        }

        /// <summary>
        /// If true, this element can declare that it represents an alias for a DDT type, allowing path constants pointed at it to change through incremental alias names synchronization.
        /// </summary>
        public static bool SupportsAliasNameSynchronization(this DynamicPropertySymbol symbol)
        {
            // Support is tested by whether the token service is present, not by its value.
            return symbol.GetMetadata(symbol.OwningType).QueryService<SupportsAliasNameSynchronizationToken>().Any();
        }

        /// <summary>
        /// This is a private singleton marker type, so only this class can register or query the
        /// capability.
        /// </summary>
        private sealed class SupportsAliasNameSynchronizationToken
        {
            public static readonly SupportsAliasNameSynchronizationToken Instance = new SupportsAliasNameSynchronizationToken();
        }
    }
}
