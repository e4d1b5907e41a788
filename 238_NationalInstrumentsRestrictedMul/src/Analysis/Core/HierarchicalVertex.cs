/*
 * A graph vertex that adds a vertex type, a user-defined flag and an optional nested graph to
 * AnalysisVertex. The chained constructors default the flag to false and the id to null.
 */
using QuikGraph;
using System;
using System.Windows;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public class HierarchicalVertex : AnalysisVertex, IHierarchicalVertex
    {
        public HierarchicalVertex(HierarchicalVertexType type, bool isUserDefined, IVertexModelOfComputation modelOfComputation, string name, IHierarchicalVertex parent, int? id)
            : base(modelOfComputation, name, parent, id)
        {
            this.Type = type;
            this.IsUserDefined = isUserDefined;
            // No nested graph at construction; callers assign UnderlyingGraph afterwards.
            this.UnderlyingGraph = null;
        }

        public HierarchicalVertex(HierarchicalVertexType type, bool isUserDefined, IVertexModelOfComputation modelOfComputation, string name, IHierarchicalVertex parent)
            : this(type, isUserDefined, modelOfComputation, name, parent, null)
        {
        }

        public HierarchicalVertex(HierarchicalVertexType type, IVertexModelOfComputation modelOfComputation, string name, IHierarchicalVertex parent)
            : this(type, false, modelOfComputation, name, parent, null)
        {
        }

        /// <summary>
        /// The parameterless form gives an Invalid type, an empty name and no parent, model or id.
        /// </summary>
        public HierarchicalVertex()
            : this(HierarchicalVertexType.Invalid, false, null, string.Empty, null, null)
        {
        }

        public HierarchicalVertexType Type { get; private set; }

        public bool IsUserDefined { get; private set; }

        /// <summary>
        /// The setter is public, unlike Type and IsUserDefined, so the nested graph can be attached
        /// after the vertex exists.
        /// </summary>
        public AnalysisGraph UnderlyingGraph { get; set; }

        public override string ToString()
        {
            // Invariant culture keeps the text the same on every locale; the format is "Id: Name:
            // Type Model".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}: {1}: {2} {3}", Id, Name, Type, ModelOfComputation);
        }
    }
}
