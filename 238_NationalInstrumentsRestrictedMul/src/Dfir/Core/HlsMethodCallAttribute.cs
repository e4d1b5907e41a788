using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Stores data requested by HLS post DSPD compile.
    /// </summary>
    public class HlsMethodCallAttribute : IAttributeCopier<HlsMethodCallAttribute>
    {
        /// <summary>
        /// Gets a SparseAttributeToken for this attribute by its name.
        /// </summary>
        /// <param name="dfirRoot">The DFIR Root from which to get the Attribute.</param>
        /// <returns>The SparseAttribute in question.</returns>
        public static SparseAttributeToken<HlsMethodCallAttribute> GetSparseAttributeToken(DfirRoot dfirRoot)
        {
            // The name comes from the class itself, so every call on the same root resolves to the
            // same token.
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<HlsMethodCallAttribute>(
                new AttributeDescriptor(NationalInstruments.Restricted.Fpga.Dfir.GetAttributeClassName<HlsMethodCallAttribute>.Name, true));
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Produces a "\nHLSNode" line only when IsHLSNode is set, followed by the VIName
            // entry.
            string x = string.Empty;
            if (IsHLSNode)
            {
                x += "\nHLSNode";
            }
            x += NationalInstruments.Restricted.Fpga.Compiler.DotFileHelper.AddAttributeToString("VIName: ", VIName);
            return x;
        }
        /// <summary>Gets or sets an IsHLSNode.</summary>
        public bool IsHLSNode
        {
            get;
            set;
        }

        /// <summary>Gets or sets a VIName.</summary>
        public String VIName
        {
            get;
            set;
        }

        /// <inheritdoc />
        public void CopyAttributeFieldsTo(HlsMethodCallAttribute destination, NodeCopyInfo copyInfo)
        {
            // Both fields are copied. VIName shares the same immutable string.
            destination.IsHLSNode = this.IsHLSNode;
            destination.VIName = this.VIName;
        }
    }
}
