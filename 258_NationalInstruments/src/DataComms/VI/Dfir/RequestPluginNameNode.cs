using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.Compiler;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Node for the Plugin Name request property
    /// </summary>
    public class RequestPluginNameNode : RequestNameNode
    {
        /// <summary>
        /// Create the Node
        /// </summary>
        /// <param name="diagram">Diagram</param>
        /// <returns>Request Plugin Name Node</returns>
        public static RequestPluginNameNode Create(Diagram diagram)
        {
            // The base RequestNameNode creates the terminals. This class only supplies the key and
            // usage.
            return new RequestPluginNameNode(diagram);
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">parent</param>
        public RequestPluginNameNode(Node parent) : base(parent)
        {
        }

        /// <inheritdoc />
        protected override string ConfigurationKey
        {
            get { return DataCommsConstants.RequestPluginName; }
        }

        /// <summary>
        /// Required: the request needs a plugin name wired.
        /// </summary>
        internal override PropertyUsage PropertyUsage => PropertyUsage.Required;
    }
}
