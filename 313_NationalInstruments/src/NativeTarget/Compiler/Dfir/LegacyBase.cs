using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Defines a legacy node (refnum-based instruction) in the DFIR.
    /// </summary>
    public abstract class LegacyBase : Node
    {
        #region Constructors

        /// <summary>
        /// Constructor for legacy node.
        /// </summary>
        /// <param name="diagram">Diagram to create manual DFIR in.</param>
        /// <param name="name">Name of the legacy node.</param>
        /// <param name="terminalCount">Number of terminals to create.</param>
        protected LegacyBase(Diagram diagram, string name, int terminalCount) : base(diagram)
        {
            Verifier.VerifyArgumentIsNotNull(name, nameof(name));

            // A count of zero is allowed and creates a node with no terminals.
            if (terminalCount < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(terminalCount));
            }

            Name = name;
            Attributes = new Dictionary<string, object>();

            for (int i = 0; i < terminalCount; i++)
            {
                // Terminals start with Unknown direction; nothing here gives them a direction or
                // type.
                CreateTerminal(Direction.Unknown);
            }
        }

        /// <summary>
        /// Clone constructor.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that will be this node's parent.</param>
        /// <param name="nodeToCopy">LegacyBase to copy the contents of.</param>
        /// <param name="copyInfo">Copy information.</param>
        protected LegacyBase(Diagram newParentDiagram, LegacyBase nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            Name = nodeToCopy.Name;
            // The attributes are copied shallowly into a new dictionary, so changing the copy's
            // map does not change the source, though the value objects are shared.
            Attributes = new Dictionary<string, object>(nodeToCopy.Attributes);
        }

        #endregion

        /// <summary>
        /// Name of the legacy node.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Attribute map for the node (the six-argument Create methods keep their two flags here).
        /// </summary>
        public IDictionary<string, object> Attributes { get; private set; }

        /// <summary>
        /// Gets the runtime behavior of the node.
        /// </summary>
        public sealed override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Sealed so every legacy node reports control flow and deallocations, whatever its
            // subclass.
            get { return RuntimeBehaviorFlags.ControlFlow | RuntimeBehaviorFlags.Deallocations; }
        }

        #region Visitation

        /// <summary>
        /// Processes visitor.
        /// </summary>
        /// <param name="visitor">Visitor for this Node.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorNativeTargetExtensions visitorExtensions)
            {
                visitorExtensions.VisitLegacyBase(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #endregion

        #region IClassEquatable Members

        /// <summary>
        /// Tests for functional equivalence of two <see cref="T:Node"/> instances.
        /// </summary>
        /// <param name="compareAgainst">The <see cref="T:Node"/> to test functional equivalence against.</param>
        /// <returns>A boolean indicating whether or not the two <see cref="T:Node"/> instances are functionally equivalent.</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The cast relies on the base check having already rejected a node of a different
            // type.
            var castCompareAgainst = (LegacyBase)compareAgainst;

            if ((Name != castCompareAgainst.Name) ||
                (Attributes.Count != castCompareAgainst.Attributes.Count) ||
                Attributes.Any(pair => !castCompareAgainst.Attributes.Contains(pair)))
            {
                return false;
            }

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Defines a legacy node that is derived from a named resource.
    /// </summary>
    public sealed class LegacyNode : LegacyBase
    {
        private LegacyNode(Diagram diagram, string name, string resource, int terminalCount) : base(diagram, name, terminalCount)
        {
            ResourceName = resource;
        }

        private LegacyNode(Diagram newParentDiagram, LegacyNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            ResourceName = nodeToCopy.ResourceName;
        }

        /// <summary>
        /// Static creation method.
        /// </summary>
        /// <param name="diagram">Parent diagram.</param>
        /// <param name="name">Name of the legacy node.</param>
        /// <param name="resource">Name of the resource this node derives from.</param>
        /// <param name="terminalCount">Number of terminals to create.</param>
        /// <returns>New LegacyNode.</returns>
        public static LegacyNode Create(Diagram diagram, string name, string resource, int terminalCount)
        {
            return new LegacyNode(diagram, name, resource, terminalCount);
        }

        /// <summary>
        /// Static creation method in the form 258, 316 and 381 call: the two flags are kept in the node's attributes.
        /// </summary>
        /// <param name="diagram">Parent diagram.</param>
        /// <param name="name">Name of the legacy node.</param>
        /// <param name="resource">Name of the resource this node derives from.</param>
        /// <param name="isFunctional">Whether the node is functional (its callers pass their runtime behavior's IsFunctional).</param>
        /// <param name="sampleGranularityPreservedCommunication">The second flag its callers pass.</param>
        /// <param name="terminalCount">Number of terminals to create.</param>
        /// <returns>New LegacyNode.</returns>
        public static LegacyNode Create(Diagram diagram, string name, string resource, bool isFunctional, bool sampleGranularityPreservedCommunication, int terminalCount)
        {
            var node = new LegacyNode(diagram, name, resource, terminalCount);
            node.Attributes[nameof(isFunctional)] = isFunctional;
            node.Attributes[nameof(sampleGranularityPreservedCommunication)] = sampleGranularityPreservedCommunication;
            return node;
        }

        /// <summary>
        /// Clone constructor.
        /// </summary>
        /// <param name="newParentNode">The diagram that will be this node's parent.</param>
        /// <param name="copyInfo">Copy information.</param>
        /// <returns>Instance of LegacyNode.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LegacyNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Resource name of the legacy node.
        /// </summary>
        public string ResourceName { get; }

        /// <summary>
        /// Processes visitor.
        /// </summary>
        /// <param name="visitor">Visitor for this Node.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorNativeTargetExtensions visitorExtensions)
            {
                visitorExtensions.VisitLegacyNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #region Equals

        /// <summary>
        /// Tests for functional equivalence of two <see cref="T:Node"/> instances.
        /// </summary>
        /// <param name="compareAgainst">The <see cref="T:Node"/> to test functional equivalence against.</param>
        /// <returns>A boolean indicating whether or not the two <see cref="T:Node"/> instances are functionally equivalent.</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            var castCompareAgainst = (LegacyNode)compareAgainst;

            // Two legacy nodes with the same name and attributes still differ if they come from
            // different resources.
            if (ResourceName != castCompareAgainst.ResourceName)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
