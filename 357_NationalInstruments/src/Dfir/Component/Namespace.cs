using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Component DFIR Namespace. Components have their own namespaces to facilitate sharing across diagrams / branches.
    /// </summary>
    public sealed class Namespace : ComponentElement
    {
        /// <summary>
        /// A namespace always shares its parent's DfirRoot, which is the rule that AddSubspace and
        /// AddComponentMember check.
        /// </summary>
        private Namespace(ComponentElement parent, string name)
            : base(parent.DfirRoot, parent)
        {
            Name = name;
        }

        /// <summary>
        /// Members are copied before subspaces, and both keep their source order.
        /// </summary>
        private Namespace(Namespace namespaceToCopy, NodeCopyInfo copyInfo)
            : base(namespaceToCopy, copyInfo)
        {
            Name = namespaceToCopy.Name;

            // Each copied member and subspace goes through the Add methods, so the same-DfirRoot
            // checks run on the copy too.
            foreach (var member in namespaceToCopy.AllImmediateMembers)
            {
                AddComponentMember((ComponentMember)member.Copy(copyInfo));
            }

            foreach (var ns in namespaceToCopy.Subspaces)
            {
                AddSubspace((Namespace)ns.Copy(copyInfo));
            }
        }

        /// <summary>
        /// Creates a namespace.
        /// </summary>
        /// <param name="parent">The namespace's parent.</param>
        /// <param name="name">The namespace's name.</param>
        /// <returns>A namespace.</returns>
        public static Namespace Create(ComponentElement parent, string name)
        {
            return new Namespace(parent, name);
        }

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            return new Namespace(this, copyInfo);
        }

        /// <inheritdoc />
        public override IEnumerable<NonDiagramNode> EnumerateChildren()
        {
            // Subspaces are listed before members, so descendant walks reach nested namespaces
            // first.
            return Subspaces.Cast<NonDiagramNode>().Concat(AllImmediateMembers);
        }

        /// <summary>
        /// Add a namespace to this namespace.
        /// </summary>
        /// <param name="subspace">The namespace to add to this name space.</param>
        public void AddSubspace(Namespace subspace)
        {
            // The check rejects a namespace taken from a different DfirRoot; duplicate subspaces
            // and names are not checked.
            Verifier.Verify(subspace, subspace.DfirRoot == DfirRoot, ExceptionGenerator.Argument, nameof(subspace));
            _subspaces.Add(subspace);
        }

        /// <summary>
        /// Add a component member to this namespace
        /// </summary>
        /// <param name="componentMember">Component member to add</param>
        public void AddComponentMember(ComponentMember componentMember)
        {
            Verifier.Verify(componentMember, componentMember.DfirRoot == DfirRoot,
                ExceptionGenerator.Argument, "A namespace cannot own ComponentMembers under a different DfirRoot.");
            // The same member can be added twice; nothing removes duplicates.
            _componentMembers.Add(componentMember);
        }

        private readonly ICollection<Namespace> _subspaces = new List<Namespace>();

        //This is a grouping of the exported & top-level members in one container.  CPP will assume any member in this container is exported
        //as well.  This will change when we remove the exported property and change them all to top-level today.
        private readonly ICollection<ComponentMember> _componentMembers = new List<ComponentMember>();

        /// <summary>
        /// The namespace's name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Enumerates component elements in this namespace that are exported.
        /// </summary>
        public IEnumerable<ComponentMember> ExportedMembers => _componentMembers.Where(f => f.ExportedState == ExportedState.Exported);

        /// <summary>
        /// Enumerates component elements in this namespace that are top-level.
        /// </summary>
        public IEnumerable<ComponentMember> TopLevelMembers => _componentMembers.Where(f => f.TopLevelState == TopLevelState.TopLevel);

        /// <summary>
        /// Enumerates component elements in this namespace that are always included.
        /// </summary>
        public IEnumerable<ComponentMember> AlwaysIncludedMembers => _componentMembers.Where(f => f.AlwaysIncludedState == AlwaysIncludedState.AlwaysIncluded);

        /// <summary>
        /// Enumerate all component members that are locally nested inside this namespace.
        /// </summary>
        public IEnumerable<ComponentMember> AllImmediateMembers => _componentMembers;

        /// <summary>
        /// Enumerate all namespace element that are locally nested inside this namespace.
        /// </summary>
        public IEnumerable<Namespace> Subspaces => _subspaces;

        //This is a temporary method, a current limitation of cpp requires this breaking of rules until we release
        //or cpp supports exports in namespaces
        private bool IsParentRootNamespace()
        {
            // This expects a grandparent; it fails if the parent or grandparent is null.
            return ParentComponentElement.ParentComponentElement is ComponentRoot;
        }

        //This is a temporary method, a current limitation of cpp requires top-level breaking of rules until we release
        //CPP supports top level members properly
        private bool IsParentGlobalNamespace()
        {
            return ParentComponentElement is ComponentRoot;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IComponentIRVisitor componentIRVisitor)
        {
            componentIRVisitor.VisitNamespace(this);
        }
    }
}
