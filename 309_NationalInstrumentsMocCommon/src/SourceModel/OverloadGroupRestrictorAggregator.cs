using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part; Overloading asks it which members of an overload group are offered): the
// restrictions the exported overload group restrictors put on overload groups.
namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Restricts the members of an overload group (exported under this contract; a product may leave some overloads out
    /// of a group).
    /// </summary>
    public interface IOverloadGroupRestrictor
    {
        /// <summary>Gets whether a node may stand as an overload of a group.</summary>
        /// <param name="overloadGroupName">The overload group.</param>
        /// <param name="node">The node.</param>
        /// <returns>Whether it may.</returns>
        bool IsOverloadAllowed(string overloadGroupName, Node node);

        /// <summary>Gets whether a function (its envoy) may stand as an overload of a group.</summary>
        /// <param name="overloadGroupName">The overload group.</param>
        /// <param name="overloadTarget">The function's envoy.</param>
        /// <returns>Whether it may.</returns>
        bool IsOverloadAllowed(string overloadGroupName, Envoy overloadTarget);
    }

    /// <summary>
    /// Asks every exported <see cref="IOverloadGroupRestrictor"/>: an overload is allowed when none of them forbids it.
    /// </summary>
    public static class OverloadGroupRestrictorAggregator
    {
        /// <summary>Gets whether a node may stand as an overload of a group.</summary>
        /// <param name="host">The composition host.</param>
        /// <param name="overloadGroupName">The overload group.</param>
        /// <param name="node">The node.</param>
        /// <returns>Whether no restrictor forbids it.</returns>
        public static bool IsOverloadAllowed(ICompositionHost host, string overloadGroupName, Node node)
        {
            return host.GetSharedExportedValues<IOverloadGroupRestrictor>().All(restrictor => restrictor.IsOverloadAllowed(overloadGroupName, node));
        }

        /// <summary>Gets whether a function may stand as an overload of a group.</summary>
        /// <param name="host">The composition host.</param>
        /// <param name="overloadGroupName">The overload group.</param>
        /// <param name="overloadTarget">The function's envoy.</param>
        /// <returns>Whether no restrictor forbids it.</returns>
        public static bool IsOverloadAllowed(ICompositionHost host, string overloadGroupName, Envoy overloadTarget)
        {
            return host.GetSharedExportedValues<IOverloadGroupRestrictor>().All(restrictor => restrictor.IsOverloadAllowed(overloadGroupName, overloadTarget));
        }
    }
}
