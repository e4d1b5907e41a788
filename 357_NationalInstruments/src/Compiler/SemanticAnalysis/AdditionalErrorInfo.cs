using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Additional error information that can be attached to a node.
    /// </summary>
    public class AdditionalErrorInfo : IAdditionalErrorInfo
    {
        /// <summary>
        /// Name attribute.
        /// </summary>
        private static readonly AttributeDescriptor ErrorInfoAttribute = new AttributeDescriptor("AdditionalErrorInfo", true);

        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalErrorInfo"/> class.
        /// </summary>
        public AdditionalErrorInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalErrorInfo"/> class.
        /// </summary>
        /// <param name="node">Node.</param>
        public AdditionalErrorInfo(Node node)
        {
            // The attribute token is shared across the root and created on first use, so each node
            // holds at most one AdditionalErrorInfo under this name.
            var errorInfoAttribute = node.DfirRoot.GetOrCreateNamedAttributeToken<AdditionalErrorInfo>(ErrorInfoAttribute);
            // Constructing with a node attaches the instance to it as a side effect, so a later
            // instance replaces the earlier one.
            node.SetAttribute(errorInfoAttribute, this);
        }

        /// <inheritdoc/>
        public virtual string GetErrorString() => string.Empty; 

        /// <inheritdoc/>
        public virtual bool ErrorAlreadySet { get; set; } 
    }
}
