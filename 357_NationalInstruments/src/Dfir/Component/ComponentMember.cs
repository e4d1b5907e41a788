using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using BindingKeyword = NationalInstruments.Core.BindingKeyword;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Represents a component member (includes functions, typedefs, typedefenums, and globals).
    /// </summary>
    public class ComponentMember : ComponentElement
    {
        /// <summary>
        /// Constructs a new instance of the ComponentMember class.
        /// </summary>
        /// <param name="parentElement">The parent element of the new instance.</param>
        /// <param name="compileSpecification">The semantic properties of this component member.</param>
        /// <param name="overridingModelDefinitionType">The definition type of this component member instance.</param>
        /// <param name="topLevelState">Determines whether the compilable definition is a top-level definition.</param>
        /// <param name="exportedState">Determines whether the compilable definition is an exported definition.</param>
        /// <param name="alwaysIncludedState">Determines whether the compilable definition is an always included definition.</param>
        protected ComponentMember(Namespace parentElement, CompileSpecification compileSpecification, BindingKeyword overridingModelDefinitionType, TopLevelState topLevelState, ExportedState exportedState, AlwaysIncludedState alwaysIncludedState)
            : base(parentElement.DfirRoot, parentElement)
        {
            // parentElement is already dereferenced in the base constructor call, so a null parent
            // throws there before this check runs.
            Verifier.VerifyArgumentIsNotNull(parentElement, nameof(parentElement));
            // Null is reported as an ArgumentException, not an ArgumentNullException.
            if (compileSpecification == null)
            {
                throw new ArgumentException("compileSpecification parameter of ComponentMember cannot be empty.", nameof(compileSpecification));
            }

            // An empty definition type is rejected, so every member has a non-empty one.
            if (overridingModelDefinitionType.IsEmpty())
            {
                throw new ArgumentException("overridingModelDefinitionType of ComponentMember cannot be empty.", nameof(overridingModelDefinitionType));
            }

            CompileSpecification = compileSpecification;
            OverridingModelDefinitionType = overridingModelDefinitionType;
            TopLevelState = topLevelState;
            ExportedState = exportedState;
            AlwaysIncludedState = alwaysIncludedState;
        }

        /// <summary>
        /// Constructs an instance from an existing node.
        /// </summary>
        /// <param name="memberToCopy">The node instance to copy.</param>
        /// <param name="copyInfo">The node copy info.</param>
        protected ComponentMember(ComponentMember memberToCopy, NodeCopyInfo copyInfo) : base(memberToCopy, copyInfo)
        {
            // The specification is shared with the source, not cloned.
            CompileSpecification = memberToCopy.CompileSpecification;
            OverridingModelDefinitionType = memberToCopy.OverridingModelDefinitionType;
            TopLevelState = memberToCopy.TopLevelState;
            ExportedState = memberToCopy.ExportedState;
            AlwaysIncludedState = memberToCopy.AlwaysIncludedState;
        }

        /// <summary>
        /// Creates a new <see cref="ComponentMember"/> instance.
        /// Forces the use of SetParentReference during construction to ensure parentless ComponentMember's cannot escape.
        /// </summary>
        /// <param name="parentElement">The parent element of the new instance.</param>
        /// <param name="compileSpecification">The compile specification of the new instance.</param>
        /// <param name="overridingModelDefinitionType">The definition type of this component member instance.</param>
        /// <param name="topLevelState">Determines whether the compilable definition is a top-level definition.</param>
        /// <param name="exportedState">Determines whether the compilable definition is an exported definition.</param>
        /// <param name="alwaysIncludedState">Determines whether the compilable definition is an always included definition.</param>
        /// <returns>A new instance of this type.</returns>
        public static ComponentMember Create(Namespace parentElement, CompileSpecification compileSpecification, BindingKeyword overridingModelDefinitionType, TopLevelState topLevelState, ExportedState exportedState, AlwaysIncludedState alwaysIncludedState)
        {
            // Callers outside the class go through this method; subclasses can use the protected
            // constructor.
            return new ComponentMember(parentElement, compileSpecification, overridingModelDefinitionType, topLevelState, exportedState, alwaysIncludedState);
        }

        /// <summary>
        /// Creates a new copy of this component member.
        /// </summary>
        /// <param name="copyInfo">Copy information.</param>
        /// <returns>The copied component member.</returns>
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            // Copying a subclass instance through this gives a plain ComponentMember unless the
            // subclass overrides Copy.
            return new ComponentMember(this, copyInfo);
        }
        
        /// <summary>
        /// Gets the name of this component member, as a CompilableDefinitionName.
        /// </summary>
        public CompilableDefinitionName Name => CompileSpecification.Name;

        /// <summary>
        /// Gets the build specification of this component member.
        /// </summary>
        public BuildSpec BuildSpec => CompileSpecification.BuildSpec;
        
        /// <summary>
        /// Gets the semantic properties of this component member.
        /// </summary>
        public CompileSpecification CompileSpecification { get; private set; }
        
        /// <summary>
        /// Gets the name of this component member.
        /// </summary>
        public DfirDependencyName NameAsDependencyName => DfirDependencyName.CreateFromCompileSpecification(CompileSpecification);
        
        /// <summary>
        /// Gets the definition type of this component member instance.
        /// </summary>
        public BindingKeyword OverridingModelDefinitionType { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the compilable definition is a top-level definition.
        /// </summary>
        public TopLevelState TopLevelState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the compilable definition is an exported definition.
        /// </summary>
        public ExportedState ExportedState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the compilable definition is an always included definition.
        /// </summary>
        public AlwaysIncludedState AlwaysIncludedState { get; set; }
        
        /// <summary>
        /// Gets a value indicating whether the ComponentMember is a member of the ComponentRoot (i.e. shows as a direct child in the Project Explorer).
        /// </summary>
        /// <remarks>
        /// Top-level, exported, and always-included definitions must be members of the ComponentRoot.
        /// </remarks>
        public bool IsHierarchyRoot => TopLevelState == TopLevelState.TopLevel
                                       || ExportedState == ExportedState.Exported
                                       || AlwaysIncludedState == AlwaysIncludedState.AlwaysIncluded;

        /// <summary>
        /// Gets whether this member or one of its member functions is inlined; a member that holds no member functions
        /// is not (a type member answers for its functions).
        /// </summary>
        [Obsolete("SUSTAINING 188757: This property should be removed once we remove TreatSourceLibrariesAsGlls and ExportInlinedVIsFromGlls toggles.")]
        public virtual bool IsSelfOrMembersInlined => false;

        /// <summary>
        /// Enumerates the non diagram node children of this element.
        /// Although the component members may act as roots in the DFIR node hierarchy, they themselves have no non diagram node children.
        /// </summary>
        /// <returns>The non diagram node children of this node.</returns>
        public override IEnumerable<NonDiagramNode> EnumerateChildren()
        {
            // Members are leaves for the traverser as well; no elements below them are visited.
            return Enumerable.Empty<NonDiagramNode>();
        }
        
        /// <summary>
        /// Accept called by the visitor
        /// </summary>
        public override void AcceptVisitor(IComponentIRVisitor componentIRVisitor)
        {
            componentIRVisitor.VisitComponentMember(this);
        }
    }
}
