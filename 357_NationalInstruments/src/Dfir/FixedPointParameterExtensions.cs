using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Extensions methods for storing <see cref="FixedPointParameters"/> on a <see cref="Node"/> or
    /// <see cref="DfirRoot"/>.
    /// </summary>
    public static class FixedPointParameterExtensions
    {
        #region Default Fixed Point Parameters

        /// <summary>
        /// Store <see cref="FixedPointParameters"/> on the <see cref="DfirRoot"/>.
        /// </summary>
        /// <param name="dfirRoot">DFIR Root to store the attribute on.</param>
        /// <param name="parameters">Parameters to store.</param>
        public static void SetFixedPointParameters(this DfirRoot dfirRoot, IFixedPointParameters parameters)
        {
            // The "as" cast yields null for any IFixedPointParameters that is not a
            // FixedPointParameters, so such an argument stores null rather than throwing.
            var fixedPointParameters = parameters as FixedPointParameters;
            // The same descriptor is used for the root, nodes and terminals, so every lookup in
            // this class reads the one named attribute.
            dfirRoot.GetOrCreateNamedSparseAttributeToken<FixedPointParameters>(_descriptor).SetAttribute(dfirRoot, fixedPointParameters);
        }

        /// <summary>
        /// Retrieve <see cref="IFixedPointParameters"/> stored on the <see cref="DfirRoot"/>.
        /// </summary>
        /// <remarks>This should only be called from <see cref="GetFixedPointParameters(NationalInstruments.Dfir.Node)"/>.</remarks>
        /// <param name="dfirRoot">DfirRoot to search.</param>
        /// <returns>null if not found.</returns>
        private static IFixedPointParameters GetFixedPointParameters(this DfirRoot dfirRoot)
        {
            // Returns null when nothing was stored; callers treat that as the end of the search up
            // the node chain.
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<FixedPointParameters>(_descriptor).GetAttribute(dfirRoot);
        }
        #endregion

        #region Fixed Point Parameters

        /// <summary>
        /// Store <see cref="FixedPointParameters"/> on the <see cref="Node"/>.
        /// </summary>
        /// <param name="node">Node to store the attribute on.</param>
        /// <param name="parameters">Parameters to store.</param>
        public static void SetFixedPointParameters(this Node node, IFixedPointParameters parameters)
        {
            // As with the root overload, a non-FixedPointParameters implementation is stored as
            // null.
            var fixedPointParameters = parameters as FixedPointParameters;
            node.DfirRoot.GetOrCreateNamedSparseAttributeToken<FixedPointParameters>(_descriptor).SetAttribute(node,
                fixedPointParameters);
        }

        /// <summary>
        /// Returns true if <see cref="FixedPointParameters"/> are specified in the the input <see cref="Node"/>.
        /// This is NOT a test to see if the node contains a DfirRoot.ParentUnit with stored FixedPointParameters.
        /// </summary>
        public static bool HasFixedPointParametersAttribute(this Node node)
        {
            return node.DfirRoot.GetOrCreateNamedSparseAttributeToken<FixedPointParameters>(_descriptor).HasAttributeStorage(node);
        }

		/// <summary>
		/// Returns true if <see cref="FixedPointParameters"/> are specified in the the input <see cref="Terminal"/>'s parent
        /// node. This is NOT a test to see if the terminal contains a DfirRoot.ParentUnit with stored
        /// FixedPointParameters.
		/// </summary>
		/// <param name="terminal">The <see cref="Terminal"/> to inspect.</param>
		/// <returns>True if there are FixedPointParameters on the <see cref="Terminal"/>'s parent node, false otherwise.</returns>
		internal static bool HasFixedPointParametersAttribute(this Terminal terminal)
		{
			// The attribute token comes from the parent node's DfirRoot, but the storage test is
			// made on the terminal itself, not on the parent node.
			return terminal.ParentNode.DfirRoot.GetOrCreateNamedSparseAttributeToken<FixedPointParameters>(_descriptor).HasAttributeStorage(terminal);
		}

        /// <summary>
        /// Retrieve <see cref="IFixedPointParameters"/> from the <see cref="Terminal"/>. If the terminal doesn't have it,
        /// it looks for it in the <see cref="Terminal.ParentNode"/> ParentNodes until it reaches the
        /// <see cref="DfirRoot"/> and looks for it there.
        /// </summary>
        /// <param name="terminal">The <see cref="Terminal"/> to check for stored <see cref="FixedPointParameters"/>.</param>
        /// <returns>null if not found.</returns>
        public static IFixedPointParameters GetFixedPointParameters(this Terminal terminal)
        {
            // A stored null counts as present storage, so the null check below is still needed to
            // fall through to the parent node.
            if (terminal.HasFixedPointParametersAttribute())
            {
                FixedPointParameters parameters =
                    terminal.DfirRoot.GetOrCreateNamedSparseAttributeToken<FixedPointParameters>(_descriptor)
                        .GetAttribute(terminal);

                if (parameters != null)
                {
                    return parameters;
                }
            }
            // Falls back to the owning node, which continues the search up to the DfirRoot.
            return terminal.ParentNode.GetFixedPointParameters();
        }

        /// <summary>
        /// Retrieve <see cref="IFixedPointParameters"/> from the <see cref="Node"/> if available, otherwise it tries to
        /// retrieve them from the <see cref="DfirRoot"/>.
        /// </summary>
        /// <param name="node">BaseNode to check for <see cref="FixedPointParameters"/>.</param>
        /// <returns>null if not found.</returns>
        public static IFixedPointParameters GetFixedPointParameters(this Node node)
        {
            // The root check comes first because the DfirRoot has no parent to fall back to; the
            // private root overload ends the recursion.
            if (node is DfirRoot)
            {
                return ((DfirRoot)node).GetFixedPointParameters();
            }

            // Storage can exist with a null value, as when a non-FixedPointParameters was passed
            // to the setter, so both checks are needed.
            if (node.HasFixedPointParametersAttribute())
            {
                FixedPointParameters parameters =
                    node.DfirRoot.GetOrCreateNamedSparseAttributeToken<FixedPointParameters>(_descriptor)
                        .GetAttribute(node);

                if (parameters != null)
                {
                    // If there are stored parameters then return them.
                    return parameters;
                }
            }

            // Recurses up the parent chain until a stored value is found or the DfirRoot is
            // reached.
            return node.ParentNode.GetFixedPointParameters();
        }

        /// <summary>
        /// A function to remove any modifications of the Default
        /// QuantizationMode and OverflowMode properties.  Under some circumstances
        /// projects could take on values that we do not intend on people modifying
        /// at this time by manually editing project files.  This function takes
        /// the modified object and returns one with the right default values
        /// in order to protect against this.
        /// </summary>
        public static IFixedPointParameters ResetOverflowAndQuantizationToDeprecatedDefaults(
            this FixedPointParameters parameters)
            {
            // Mutates and returns the same instance, so any other holder of this object also sees
            // the reset modes.
            parameters.DefaultOverflowMode = OverflowMode.Saturate;
            parameters.DefaultOverflowModeForAdd = OverflowMode.Saturate;
            parameters.DefaultOverflowModeForDivide = OverflowMode.Saturate;
            parameters.DefaultOverflowModeForMultiply = OverflowMode.Saturate;
            parameters.DefaultQuantizationMode = QuantizationMode.Truncate;
            parameters.DefaultQuantizationModeForAdd = QuantizationMode.Truncate;
            parameters.DefaultQuantizationModeForDivide = QuantizationMode.Truncate;
            parameters.DefaultQuantizationModeForMultiply = QuantizationMode.Truncate;
            return parameters;
            }

		#endregion

		static readonly AttributeDescriptor _descriptor = new AttributeDescriptor(typeof(FixedPointParameters).Name, true);
    }
}
