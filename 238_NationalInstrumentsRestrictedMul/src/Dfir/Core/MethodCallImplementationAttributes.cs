using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Stores the Implementation for a Method Call as an Attribute until the End of TranslateDfir when
    /// it will be moved to the attribute specified by PFIRMethodCallAttributes.
    /// </summary>
    public class MethodCallImplementationAttributes : IAttributeCopier<MethodCallImplementationAttributes>
    {
        /// <summary>
        /// A single static descriptor keyed by the class name, so every root uses the same
        /// attribute name.
        /// </summary>
        private static readonly AttributeDescriptor _methodCallAttributeName = new AttributeDescriptor(nameof(MethodCallImplementationAttributes), true);

        /// <summary>
        /// Gets or sets the Hls Implementation (DfirRoot)
        /// </summary>
        public DfirRoot Implementation { get; set; }

        /// <summary>
        /// Gets a SparseAttributeToken for this attribute by its name.
        /// </summary>
        /// <param name="dfirRoot">The DFIR Root from which to get the Attribute.</param>
        /// <returns>The SparseAttribute in question.</returns>
        public static SparseAttributeToken<MethodCallImplementationAttributes> GetSparseAttributeToken(DfirRoot dfirRoot)
        {
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<MethodCallImplementationAttributes>(_methodCallAttributeName);
        }

        /// <inheritdoc />
        public void CopyAttributeFieldsTo(MethodCallImplementationAttributes destination, NodeCopyInfo copyInfo)
        {
            // The copy points at the same DfirRoot object rather than a duplicate. Changes to that
            // implementation show through every copy.
            destination.Implementation = this.Implementation;
        }
    }
}
