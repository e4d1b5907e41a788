using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// This class represents a function in a type as a dotnet method.
    /// </summary>
    [SuppressMessage("OpenSource", "OS0003:InternalsVisibleToAlwaysHasSimpleString",
        Justification = "This is a verification warning that will be fixed by NUNIT updates.")]
    [Obsolete("SUSTAINING 188757: This class should be removed once we remove TreatSourceLibrariesAsGlls toggles.")]
    public sealed class GTypeMemberFunction : ComponentElement
    {
        /// <summary>
        /// The base call reads parentGTypeMember.DfirRoot before the null check below runs, so a
        /// null parent fails there with a NullReferenceException rather than the argument error.
        /// </summary>
        private GTypeMemberFunction(GTypeMember parentGTypeMember, BuildSpec buildSpec, CompilableDefinitionName compilableDefinitionName, BindingKeyword overridingModelDefinitionType, bool isInlined)
            : base(parentGTypeMember.DfirRoot, parentGTypeMember)
        {
            Verifier.VerifyArgumentIsNotNull(parentGTypeMember, nameof(parentGTypeMember));
            Verifier.VerifyArgumentIsNotNull(buildSpec, nameof(buildSpec));
            // An empty binding keyword is rejected, so every function carries a non-empty
            // overriding type.
            if (overridingModelDefinitionType.IsEmpty())
            {
                throw new System.ArgumentException($"{nameof(OverridingModelDefinitionType)} of ComponentGTypeMemberElement cannot be empty.");
            }

            BuildSpec = buildSpec;
            CompilableDefinitionName = compilableDefinitionName;
            OverridingModelDefinitionType = overridingModelDefinitionType;
            IsInlined = isInlined;
        }

        /// <summary>
        /// A copy is not added to any parent's function list; only Create registers a function.
        /// </summary>
        private GTypeMemberFunction(GTypeMemberFunction elementToCopy, NodeCopyInfo copyInfo)
            : base(elementToCopy, copyInfo)
        {
            // Build spec, name and keyword are shared with the original by reference, not cloned.
            BuildSpec = elementToCopy.BuildSpec;
            CompilableDefinitionName = elementToCopy.CompilableDefinitionName;
            OverridingModelDefinitionType = elementToCopy.OverridingModelDefinitionType;
            IsInlined = elementToCopy.IsInlined;
        }

        /// <summary>
        /// Creates an instance of the <see cref="GTypeMemberFunction"/> class.
        /// </summary>
        public static GTypeMemberFunction Create(GTypeMember parentGTypeMember, BuildSpec buildSpec, CompilableDefinitionName name, BindingKeyword overridingModelDefinitionType, bool isInlined)
        {
            var retNode = new GTypeMemberFunction(parentGTypeMember, buildSpec, name, overridingModelDefinitionType, isInlined);
            // Registration happens here, so a function made through Create is always listed in its
            // parent's MemberFunctions.
            parentGTypeMember.AddMemberFunction(retNode);
            return retNode;
        }

        /// <summary>
        /// Copy the node
        /// </summary>
        /// <param name="copyInfo">Information about how node pasting should occur</param>
        /// <returns>A copy of this node</returns>
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            var retNode = new GTypeMemberFunction(this, copyInfo);
            return retNode;
        }

        /// <summary>
        /// Specifies the Name of the associated Signature command object.
        /// </summary>
        public CompilableDefinitionName CompilableDefinitionName { get; private set; }

        /// <summary>
        /// Specifies the build specification of this function.
        /// </summary>
        public BuildSpec BuildSpec { get; private set; }

        /// <summary>
        /// Contains modelDefinitionType of the overriding binding, which is set only in the multi-inheritance
        /// scenario where this binding is being created to handle an overriding binding in an ancestor.
        /// </summary>
        public BindingKeyword OverridingModelDefinitionType { get; private set; }

        /// <summary>
        /// Indicates if we should output a unique check around this function.
        /// </summary>
        [Obsolete("SUSTAINING 188757: This property should be removed once we remove TreatSourceLibrariesAsGlls and ExportInlinedVIsFromGlls toggles.")]
        public bool IsInlined { get; }

        /// <inheritdoc />
        public override IEnumerable<NonDiagramNode> EnumerateChildren()
        {
            // A function is a leaf in the component tree and has no child nodes.
            return Enumerable.Empty<NonDiagramNode>();
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IComponentIRVisitor componentIRVisitor)
        {
            componentIRVisitor.VisitGTypeMemberFunction(this);
        }
    }
}
