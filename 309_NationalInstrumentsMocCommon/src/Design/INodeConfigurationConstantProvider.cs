using NationalInstruments.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Constant provider for a node, allowing it to advertise if constants can be created based on given wires, and to create constants from those wires.
    /// </summary>
    public interface INodeConfigurationConstantProvider
    {
        /// <summary>
        /// Creates a constant on the model based on the wire data provided.  Most wire behaviors will create a literal node, for instance.
        /// </summary>
        /// <param name="sourceTerminal">The source endpoint.  May be an envoy or WireableTerminal.</param>
        /// <param name="value">The initial value to set the constant to</param>
        /// <returns>New build result containing the script to make the constant.</returns>
        Task<MergeScriptBuildResult> CreateConstantAsync(WireableTerminal sourceTerminal, object value);

        /// <summary>
        /// Determines if this node supports and can make a literal/constant attached to the wire indicated by the terminal passed in.
        /// </summary>
        /// <param name="sourceTerminal">The source endpoint.  May be an envoy or WireableTerminal.</param>
        /// <returns>Boolean value set to true if possible.  It is most likely this will have the same functionality as a script build result where IsSuccessful returns true.</returns>
        bool CanCreateConstant(WireableTerminal sourceTerminal);
    }
}
