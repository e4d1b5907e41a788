/*
 * Stores and reads a CompileSignature for each ComponentMember as a sparse attribute on the
 * member's DfirRoot, under the token named by CompileSignatureAttributeDescriptor.
 * SetCompileSignature creates that token on first use, and GetCompileSignature checks for it
 * before reading.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;

namespace NationalInstruments.NativeTarget.Compiler
{
    internal static class ComponentMemberTargetCompileExtensions
    {
        /// <summary>
        /// Wraps the signature so it can be stored as the attribute value; the parameterless
        /// constructor leaves CompileSignature null.
        /// </summary>
        private sealed class ComponentMemberCompileSignatureAttribute
        {
            public ComponentMemberCompileSignatureAttribute()
            {
            }

            public ComponentMemberCompileSignatureAttribute(CompileSignature compileSignature)
            {
                CompileSignature = compileSignature;
            }

            public CompileSignature CompileSignature { get; }
        }

        private static readonly AttributeDescriptor CompileSignatureAttributeDescriptor = new AttributeDescriptor("NationalInstruments.Dfir.Component.CompileSignatureProperty", false);

        public static CompileSignature GetCompileSignature(this ComponentMember componentMember)
        {
            // When the root has no such token yet, null is returned without creating one.
            if (!componentMember.DfirRoot.HasNamedBaseAttributeToken(CompileSignatureAttributeDescriptor))
            {
                return null;
            }

            var attributeToken = componentMember.DfirRoot.GetNamedSparseAttributeToken<ComponentMemberCompileSignatureAttribute>(CompileSignatureAttributeDescriptor);

            return attributeToken.GetAttribute(componentMember).CompileSignature;
        }

        public static void SetCompileSignature(this ComponentMember componentMember, CompileSignature compileSignature)
        {
            var attributeToken = componentMember.DfirRoot.GetOrCreateNamedSparseAttributeToken<ComponentMemberCompileSignatureAttribute>(CompileSignatureAttributeDescriptor);
            // Each call stores a new wrapper for the member.
            attributeToken.SetAttribute(componentMember, new ComponentMemberCompileSignatureAttribute(compileSignature));
        }
    }
}
