using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary> LegacyPrimitive class </summary>
    public sealed class LegacyPrimitive : LegacyBase
    {
        /// <summary> Constructor </summary>
		private LegacyPrimitive(Diagram diagram, string name, int resourceId, int terminalCount)
            : base(diagram, name, terminalCount)
        {
            // ResourceId is set once here and never changes, so it can safely take part in the
            // equivalence check below.
            ResourceId = resourceId;
        }
        /// <summary> Copy constructor for implementation of CopyNodeInto. </summary>
		/// <param name="newParentDiagram"> Value to user to assign to our ParentDiagram. </param>
		/// <param name="nodeToCopy">  LegacyPrimitive node to base this one on. </param>
		/// <param name="copyInfo">  Copy information. </param>
        private LegacyPrimitive(Diagram newParentDiagram, LegacyPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // A copy keeps the same resource id as its source, so the copy and the original
            // compare as functionally equivalent.
            ResourceId = nodeToCopy.ResourceId;
        }

        /// <summary> Create an instance of LegacyPrimitive. Everytime the node used in execution is different, thus we need to generate unique Legacy primitive</summary>
        /// <param name="diagram"> Diagram to which to add node. </param>
        /// <param name="name"> Name of the node. </param>
        /// <param name="resourceId">The resource Id of the legacy primitive</param>
		/// <param name="terminalCount">The terminal count of the legacy primitive</param>
        /// <returns> The new node. </returns>
        public static LegacyPrimitive Create(Diagram diagram, string name, int resourceId, int terminalCount)
		{
			// Each call builds a new node; no instance is shared or cached between callers, even
			// for the same name and resource id.
			return new LegacyPrimitive(diagram, name, resourceId, terminalCount);
		}

        /// <summary> Create an instance of LegacyPrimitive in the form 258, 223, 263, 316 and 381 call: the two flags are kept in the node's attributes. </summary>
        /// <param name="diagram"> Diagram to which to add node. </param>
        /// <param name="primitiveName"> Name of the node. </param>
        /// <param name="primitiveId">The resource Id of the legacy primitive</param>
        /// <param name="requiresVIContext">Whether the primitive needs the calling VI's context</param>
        /// <param name="isVariableMultipleOutput">Whether the primitive's outputs vary in number</param>
        /// <param name="terminalCount">The terminal count of the legacy primitive</param>
        /// <returns> The new node. </returns>
        public static LegacyPrimitive Create(Diagram diagram, string primitiveName, int primitiveId, bool requiresVIContext, bool isVariableMultipleOutput, int terminalCount)
        {
            var primitive = new LegacyPrimitive(diagram, primitiveName, primitiveId, terminalCount);
            primitive.Attributes[nameof(requiresVIContext)] = requiresVIContext;
            primitive.Attributes[nameof(isVariableMultipleOutput)] = isVariableMultipleOutput;
            return primitive;
        }

        /// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent is cast to Diagram, so copying this node into a parent that is not a
            // diagram throws InvalidCastException.
            return new LegacyPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary> Gets the resource id of the legacy primitive </summary>
        public int ResourceId { get; }

        #region Node public and protected properties

        /// <summary>
        /// Dispatches to the visitor's VisitLegacyPrimitive method if the
        /// visitor is INodeVisitorNativeTargetExtensions
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Visitors that know native-target nodes get the specific callback; every other
            // visitor falls back to the generic handling in the base class.
            if (visitor is INodeVisitorNativeTargetExtensions legacyPrimitiveSpecificVisitor)
            {
                legacyPrimitiveSpecificVisitor.VisitLegacyPrimitive(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

		#endregion

		/// <summary>
		/// Node specific comparison.
		/// </summary>
		/// <param name="compareAgainst">Node to compare against.</param>
		/// <returns>True if the nodes are functionally equivalent.</returns>
		public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // This direct cast relies on the base check having already rejected nodes of a
            // different type; if that check ever passes for another type, this throws
            // InvalidCastException instead of returning false.
            var legacyPrimitive = (LegacyPrimitive)compareAgainst;
            return ResourceId == legacyPrimitive.ResourceId;
        }
    }
}
