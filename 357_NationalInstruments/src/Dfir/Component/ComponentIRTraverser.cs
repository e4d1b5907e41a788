using System;

#pragma warning disable CS0618 // GTypeMember is obsolete but still part of the IR.
namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Traverses a Component IR tree.
    /// </summary>
    public static class ComponentIRTraverser
    {
        /// <summary>
        /// Helper visitor for walking the IR tree.
        /// </summary>
        private sealed class TraversalVisitor : IComponentIRVisitor
        {
            private readonly Action<ComponentElement> _traversalAction;

            public TraversalVisitor(System.Action<ComponentElement> traversalAction)
            {
                _traversalAction = traversalAction;
            }

            /// <summary>
            /// Visits a component element, in this case merely wraps the action.
            /// </summary>
            /// <param name="componentElement">The component element to visit.</param>
            public void VisitComponentElement(ComponentElement componentElement)
            {
                // Every element kind ends up here, so the action runs once per visited element.
                _traversalAction(componentElement);
            }

            /// <summary>
            /// Visits a component root, in this case merely wraps the action.
            /// </summary>
            /// <param name="componentRoot">The component root to visit.</param>
            public void VisitComponentRoot(ComponentRoot componentRoot)
            {
                // The root gets the action before its namespace, which makes the walk preorder.
                VisitComponentElement(componentRoot);

                componentRoot.GlobalNamespace.AcceptVisitor(this);
            }

            /// <summary>
            /// Visits a component member, in this case merely wraps the action.
            /// </summary>
            /// <param name="componentMember">The component member to visit.</param>
            public void VisitComponentMember(ComponentMember componentMember)
            {
                VisitComponentElement(componentMember);
            }

            /// <summary>
            /// Visits a namespace, in this case merely wraps the action.
            /// </summary>
            /// <param name="namespaceElement">The namespace component to visit.</param>
            public void VisitGTypeMember(GTypeMember gTypeMember)
            {
                VisitComponentElement(gTypeMember);

                // The member functions are visited after the type member itself.
                foreach (var memberFunction in gTypeMember.MemberFunctions)
                {
                    memberFunction.AcceptVisitor(this);
                }
            }

            public void VisitGTypeMemberFunction(GTypeMemberFunction gTypeMemberFunction)
            {
                VisitComponentElement(gTypeMemberFunction);
            }

            public void VisitNamespace(Namespace namespaceElement)
            {
                VisitComponentElement(namespaceElement);

                // Subspaces are visited before the members of this namespace.
                foreach (var subspace in namespaceElement.Subspaces)
                {
                    subspace.AcceptVisitor(this);
                }

                foreach (var member in namespaceElement.AllImmediateMembers)
                {
                    member.AcceptVisitor(this);
                }
            }
        }

        /// <summary>
        /// Traverses the Component IR tree in preorder, invoking the provided action on each node in the tree.
        /// </summary>
        /// <param name="componentRoot">First node in the tree to visit.</param>
        /// <param name="traversalAction">The action to perform for each node in the tree.</param>
        public static void TraverseInPreorder(ComponentRoot componentRoot, Action<ComponentElement> traversalAction)
        {
            var visitor = new TraversalVisitor(traversalAction);
            // The root's AcceptVisitor sends the walk into VisitComponentRoot, which recurses.
            componentRoot.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Traverses the Component IR tree in preorder, visiting each node in the tree with the visitor.
        /// </summary>
        /// <param name="componentRoot">First node in the tree to visit.</param>
        /// <param name="elementVisitor">The visitor to visit each node in the tree with.</param>
        public static void TraverseInPreorder(ComponentRoot componentRoot, IComponentIRVisitor elementVisitor)
        {
            // Each element is sent to the given visitor on its own; the given visitor never
            // recurses itself, the traversal does.
            Action<ComponentElement> action = (ComponentElement componentElement) => componentElement.AcceptVisitor(elementVisitor);

            TraverseInPreorder(componentRoot, action);
        }
    }
}
