using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ComponentEditor.Compiler
{
    /// <summary>
    /// Extensions methods resolve a component member target to a compile signature.
    /// </summary>
    internal static class ComponentMemberTargetCompileExtensions
    {
        /// <summary>
        /// The name is built from the ComponentMember namespace, so moving that type changes the
        /// key and stored signatures are no longer found.
        /// </summary>
        private static readonly AttributeDescriptor CompileSignatureAttributeDescriptor = new AttributeDescriptor(
            typeof(ComponentMember).Namespace + ".CompileSignatureProperty", false);

        /// <summary>
        /// For storing the compile signature attribute on a compile member.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Set",
            Justification = "This is a fire-and-forget type of attribute.")]
        private sealed class ComponentMemberCompileSignatureAttribute
        {
            /// <summary>
            /// Initializes a new instance of the ComponentMemberCompileSignatureAttribute class.
            /// </summary>
            public ComponentMemberCompileSignatureAttribute()
            {
            }

            /// <summary>
            /// Initializes a new instance of the ComponentMemberCompileSignatureAttribute class with a specified
            /// compile signature.
            /// </summary>
            /// <param name="compileSignature">Compile signature to build this component member.</param>
            public ComponentMemberCompileSignatureAttribute(CompileSignature compileSignature)
            {
                CompileSignature = compileSignature;
            }

            /// <summary>
            /// Gets the <see cref="CompileSignature"/> that will build this component member.
            /// </summary>
            /// <value>Cloned compile signature</value>
            public CompileSignature CompileSignature { get; }
        }

        /// <summary>
        /// Gets the <see cref="CompileSignature"/> corresponding to the component member.
        /// </summary>
        /// <param name="componentMember">The componentMember environment.</param>
        /// <returns>The compilesignature associated with this envoy.</returns>
        public static CompileSignature GetCompileSignature(this ComponentMember componentMember)
        {
            var dfirRoot = componentMember.DfirRoot;

            // Checking first avoids creating the attribute token just to read it; members with no
            // stored signature return null.
            if (!dfirRoot.HasNamedBaseAttributeToken(CompileSignatureAttributeDescriptor))
            {
                return null;
            }

            var attributeToken = dfirRoot
                .GetNamedSparseAttributeToken<ComponentMemberCompileSignatureAttribute>(
                    CompileSignatureAttributeDescriptor);
            // Returns the signature stored by SetCompileSignature for this member.
            return attributeToken.GetAttribute(componentMember).CompileSignature;
        }

        /// <summary>
        /// Sets the <see cref="CompileSignature"/> corresponding to the component member.
        /// </summary>
        /// <param name="componentMember">The component member environment.</param>
        /// <param name="compileSignature">The compile Signature.</param>
        public static void SetCompileSignature(
            this ComponentMember componentMember,
            CompileSignature compileSignature)
        {
            // Each call replaces any earlier signature for this member with a new wrapper.
            var attributeToken = componentMember.DfirRoot
                .GetOrCreateNamedSparseAttributeToken<ComponentMemberCompileSignatureAttribute>(
                    CompileSignatureAttributeDescriptor);
            attributeToken.SetAttribute(componentMember, new ComponentMemberCompileSignatureAttribute(compileSignature));
        }
    }
}
