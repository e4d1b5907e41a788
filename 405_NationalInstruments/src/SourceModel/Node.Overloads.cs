using System.Reflection;

// Written new: a node's overload group and the kinds of overload instances it may be replaced by (351's overload
// resolution reads them; FitScaleOnce and RadiusFitScaleOnce override the group), and the base of nodes' nested
// declaration types.
namespace NationalInstruments.SourceModel
{
    public abstract partial class Node
    {
        /// <summary>
        /// Gets the name of the overload group the node belongs to: by default the group its class is exported under
        /// (<see cref="ExportOverloadInformationAttribute"/>), or null when it belongs to none.
        /// </summary>
        public virtual string NodeOverloadGroup => GetType().GetCustomAttribute<ExportOverloadInformationAttribute>(true)?.OverloadGroup;

        /// <summary>
        /// Gets the kinds of overload instances the node may be replaced by: by default every kind.
        /// </summary>
        public virtual OverloadInstanceTypes ValidOverloadInstanceTypes => OverloadInstanceTypes.All;

        /// <summary>
        /// The base of the declaration types node classes nest (351's VariantToData.Declaration, ...): each holds the static
        /// factory methods of its node.
        /// </summary>
        public class Declaration
        {
        }
    }
}
