using System.Reflection;

// Written new: a node's overload group and the kinds of overload instances it may be replaced by (351's overload
// resolution reads them; FitScaleOnce and RadiusFitScaleOnce override the group), the overload conflicts its compile
// found, and the base of nodes' nested declaration types.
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
        /// Gets or sets the overload instances that conflicted when the compiler chose the node's overload, with the
        /// preference key the choice is kept under (351's VI compiler reflects them onto the model node); a compile result,
        /// not saved. The default value holds none.
        /// </summary>
        public OverloadInfosAndConflictPreferenceKey Conflicts { get; set; }

        /// <summary>
        /// Adds to the node a terminal copied from another overload's node (351's overload disambiguator gives the chosen
        /// overload's node the inputs another overload of its group has, so the compiled node's phantom terminals map to
        /// model terminals): a new terminal of the copied terminal's direction, data type and identifier.
        /// </summary>
        /// <param name="terminalToCopy">The terminal copied.</param>
        /// <param name="nodeToCopyFrom">The node that holds it.</param>
        /// <param name="isPhantom">Whether the terminal is a phantom (its usage <see cref="CommonModel.TerminalUsage.PhantomController"/>).</param>
        /// <returns>The terminal added.</returns>
        public NodeTerminal CreateFakeNodeTerminal(NodeTerminal terminalToCopy, Node nodeToCopyFrom, bool isPhantom)
        {
            var terminal = new NodeTerminal(terminalToCopy.Direction, terminalToCopy.DataType, terminalToCopy.TerminalIdentifier);
            if (isPhantom)
            {
                terminal.Usage = CommonModel.TerminalUsage.PhantomController;
            }
            AddTerminal(terminal);
            return terminal;
        }

        /// <summary>
        /// The base of the declaration types node classes nest (351's VariantToData.Declaration, ...): each holds the static
        /// factory methods of its node.
        /// </summary>
        public class Declaration
        {
        }
    }
}
