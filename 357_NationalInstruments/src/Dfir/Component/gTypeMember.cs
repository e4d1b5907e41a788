using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// This class represents a type as a dotnet component.
    /// </summary>
    [SuppressMessage("OpenSource", "OS0003:InternalsVisibleToAlwaysHasSimpleString",
        Justification = "This is a verification warning that will be fixed by NUNIT updates.")]
    [Obsolete("SUSTAINING 188757: This class should be removed once we remove TreatSourceLibrariesAsGlls and ExportClassesFromGlls toggles.")]
    public sealed class GTypeMember : ComponentMember
    {
        private GTypeMember(Namespace parentElement, CompileSpecification compileSpecification, BindingKeyword overridingModelDefinitionType, TopLevelState topLevelState, ExportedState exportedState, AlwaysIncludedState alwaysIncludedState, bool isClass)
            : base(parentElement, compileSpecification, overridingModelDefinitionType, topLevelState, exportedState, alwaysIncludedState)
        {
            // Starts empty; functions are added only through AddMemberFunction, which
            // GTypeMemberFunction.Create calls.
            _memberFunctions = new List<GTypeMemberFunction>();
            IsClass = isClass;
        }

        private GTypeMember(GTypeMember memberToCopy, NodeCopyInfo copyInfo)
            : base(memberToCopy, copyInfo)
        {
            // The copy gets its own list, but it holds the same function objects as the original
            // rather than copies of them.
            _memberFunctions = memberToCopy.MemberFunctions.ToList();
            IsClass = memberToCopy.IsClass;
        }

        /// <summary>
        /// Creates an instance of the <see cref="GTypeMember"/> class.
        /// </summary>
        public static GTypeMember Create(Namespace parentElement, CompileSpecification compileSpecification, BindingKeyword overridingModelDefinitionType, TopLevelState topLevelState, ExportedState exportedState, AlwaysIncludedState alwaysIncludedState, bool isClass)
        {
            // No functions are attached here; create each with GTypeMemberFunction.Create so it
            // registers with this member.
            var retNode = new GTypeMember(parentElement, compileSpecification, overridingModelDefinitionType, topLevelState, exportedState, alwaysIncludedState, isClass);

            return retNode;
        }

        /// <summary>
        /// Copy the node
        /// </summary>
        /// <param name="copyInfo">Information about how node pasting should occur</param>
        /// <returns>A copy of this node</returns>
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            var retNode = new GTypeMember(this, copyInfo);
            return retNode;
        }

        /// <summary>
        /// Gets the member functions.
        /// </summary>
        public IEnumerable<GTypeMemberFunction> MemberFunctions
        {
            get
            {
                // Returns the live list, so the view changes as functions are added later.
                return _memberFunctions;
            }
        }

        /// <summary>
        /// Indicates if this member (field or property) or any of its function parameters are inlined.
        /// </summary>
        [Obsolete("SUSTAINING 188757: This property should be removed once we remove TreatSourceLibrariesAsGlls and ExportInlinedVIsFromGlls toggles.")]
        public override bool IsSelfOrMembersInlined
        {
            get
            {
                // True as soon as one function is inlined; a type with no functions gives false.
                foreach (var methodElement in _memberFunctions)
                {
                    if (methodElement.IsInlined)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Indicates whether the DFIR representation of the type should be a class or if it should be a value type.
        /// This does not change the ICSharpCode module, this only effects the <see cref="GTypeMemberCecilBuilder"/>.
        /// </summary>
        /// <remarks>This should always be true until we implement interfaces.</remarks>
        public bool IsClass { get; }

        /// <summary>
        /// No duplicate check; adding the same function twice lists it twice.
        /// </summary>
        internal void AddMemberFunction(GTypeMemberFunction member)
        {
            _memberFunctions.Add(member);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IComponentIRVisitor componentIRVisitor)
        {
            componentIRVisitor.VisitGTypeMember(this);
        }

        private List<GTypeMemberFunction> _memberFunctions;
    }
}
