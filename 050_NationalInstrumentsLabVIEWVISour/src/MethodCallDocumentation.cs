using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Defines the documentation that contains information about a method call.
    /// </summary>
    public class MethodCallDocumentation : Documentation
    {
        /// <summary>
        /// A separate typed reference to the node is kept so that Name can reach MethodCall.Target.
        /// </summary>
        private MethodCall _node = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallDocumentation"/> class.
        /// </summary>
        /// <param name="node">The method call associated with this documentation.</param>
        public MethodCallDocumentation(MethodCall node)
            : base(node)
        {
            _node = node;
        }

        /// <summary>
        /// Gets the name of the documentation.
        /// </summary>
        public override string Name
        {
            // The name is read from the target every time, so it follows later changes to the
            // target; a null target throws.
            get { return _node.Target.Leaf; }
        }
    }
}
