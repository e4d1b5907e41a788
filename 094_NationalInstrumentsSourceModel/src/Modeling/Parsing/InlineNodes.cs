/*
 * Defines the node tree produced when inline text is parsed: scalar literals, typed data, array
 * and multi-dimensional array literals, range and list literals, scalar and array data type names,
 * and an empty node. Each node records start and end values given at construction, which outside
 * code cannot change. AcceptVisitor uses double dispatch: each concrete node except the empty one
 * calls the IInlineNodeVisitor method matching its class. This lets the type, inference and data
 * visitors walk the same tree with different logic.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    /// <summary>
    /// Base of all nodes. Start and End are set once through the constructor and never change
    /// afterwards.
    /// </summary>
    public abstract class InlineNode
    {
        protected InlineNode(int start, int end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// Implementations call back the visitor method for their own class and do not visit
        /// children, so each visitor decides whether and in what order to recurse.
        /// </summary>
        public abstract void AcceptVisitor(IInlineNodeVisitor visitor);

        public int Start
        {
            get;
            private set;
        }

        public int End
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Pairs a value node with a data type node. InlineDataConverter visits only Node, while
    /// InlineInferredTypeConverter visits neither.
    /// </summary>
    public class InlineTypedData : InlineNode
    {
        public InlineTypedData(int start, int end, InlineNode node, InlineNode dataType) :
            base(start, end)
        {
            Node = node;
            DataType = dataType;
        }

        public InlineNode Node
        {
            get;
            private set;
        }

        public InlineNode DataType
        {
            get;
            private set;
        }

        public override void AcceptVisitor(IInlineNodeVisitor visitor)
        {
            visitor.VisitTyped(this);
        }
    }

    /// <summary>
    /// An array type name made of a scalar type node plus a rank.
    /// </summary>
    public class InlineArrayDataType : InlineNode
    {
        public InlineArrayDataType(int start, int end, InlineNode scalarDataType, int rank) :
            base(start, end)
        {
            ScalarDataType = scalarDataType;
            Rank = rank;
        }

        public InlineNode ScalarDataType
        {
            get;
            private set;
        }

        public int Rank
        {
            get;
            private set;
        }

        public override void AcceptVisitor(IInlineNodeVisitor visitor)
        {
            visitor.VisitArrayDataType(this);
        }
    }

    /// <summary>
    /// A named scalar type with its generic argument nodes, stored as given.
    /// </summary>
    public class InlineScalarDataType : InlineNode
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public InlineScalarDataType(int start, int end, QualifiedName name, List<InlineNode> arguments) :
            base(start, end)
        {
            Name = name;
            GenericArguments = arguments;
        }

        public QualifiedName Name
        {
            get;
            private set;
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<InlineNode> GenericArguments
        {
            get;
            private set;
        }

        public override void AcceptVisitor(IInlineNodeVisitor visitor)
        {
            visitor.VisitScalarDataType(this);
        }
    }

    /// <summary>
    /// A literal keeps its raw Text, and Flags selects how Convert reads it. Only an exact match
    /// with a single hint value selects that hint's branch.
    /// </summary>
    public class InlineScalarLiteral : InlineNode
    {
        public InlineScalarLiteral(int start, int end, string text) :
            base(start, end)
        {
            Text = text;
            Flags = InlineScalarHints.None;
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "flags", Justification = "TODO")]
        public InlineScalarLiteral(int start, int end, string text, InlineScalarHints flags) :
            base(start, end)
        {
            Text = text;
            Flags = flags;
        }

        public string Text
        {
            get;
            private set;
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags", Justification = "TODO")]
        public InlineScalarHints Flags
        {
            get;
            private set;
        }

        public override void AcceptVisitor(IInlineNodeVisitor visitor)
        {
            visitor.VisitScalarLiteral(this);
        }
    }

    /// <summary>
    /// Holds the lower and upper bound nodes. InlineDataConverter and InlineInferredTypeConverter
    /// both throw NotImplementedException on ranges and lists.
    /// </summary>
    public class InlineRangeLiteral : InlineNode
    {
        public InlineRangeLiteral(int start, int end, InlineNode lowerBound, InlineNode upperBound) :
            base(start, end)
        {
            LowerBound = lowerBound;
            UpperBounds = upperBound;
        }

        public InlineNode LowerBound
        {
            get;
            private set;
        }

        public InlineNode UpperBounds
        {
            get;
            private set;
        }

        public override void AcceptVisitor(IInlineNodeVisitor visitor)
        {
            visitor.VisitRangeLiteral(this);
        }
    }

    public class InlineListLiteral : InlineNode
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public InlineListLiteral(int start, int end, List<InlineNode> nodes) :
            base(start, end)
        {
            Nodes = nodes;
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<InlineNode> Nodes
        {
            get;
            private set;
        }

        public override void AcceptVisitor(IInlineNodeVisitor visitor)
        {
            visitor.VisitListLiteral(this);
        }
    }

    /// <summary>
    /// A one-dimensional array literal whose Nodes are its elements in order. Rank starts at 1, and
    /// only derived classes can change it.
    /// </summary>
    public class InlineArrayLiteral : InlineNode
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public InlineArrayLiteral(int start, int end, List<InlineNode> nodes) :
            base(start, end)
        {
            Nodes = nodes;
            // Rank 1 lets visitors call CreateArrayDataType(array.Rank) the same way for plain and
            // multi-dimensional literals.
            Rank = 1;
        }

        public int Rank
        {
            get;
            protected set;
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<InlineNode> Nodes
        {
            get;
            private set;
        }

        public override void AcceptVisitor(IInlineNodeVisitor visitor)
        {
            visitor.VisitArrayLiteral(this);
        }
    }

    /// <summary>
    /// A rectangular array literal. Dimensions holds the length of each dimension as nodes, and
    /// Nodes holds the rows, which the data converter visits as nested arrays one level shallower
    /// than the rank.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "MultiDimensional", Justification = "TODO")]
    public class InlineMultiDimensionalArrayLiteral : InlineArrayLiteral
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public InlineMultiDimensionalArrayLiteral(int start, int end, List<InlineNode> dimensions, List<InlineNode> nodes) :
            base(start, end, nodes)
        {
            Dimensions = dimensions;
            // Rank becomes the number of dimension nodes, replacing the base value of 1. A null
            // dimensions list throws here.
            Rank = dimensions.Count;
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<InlineNode> Dimensions
        {
            get;
            private set;
        }

        public override void AcceptVisitor(IInlineNodeVisitor visitor)
        {
            visitor.VisitMultiDimensionalArrayLiteral(this);
        }
    }

    /// <summary>
    /// Stands for empty input. MixedInlineConverter returns string.Empty when it is the root, and
    /// because its AcceptVisitor does nothing, inside an array it contributes no value or type.
    /// </summary>
    public class InlineEmptyNode : InlineNode
    {
        public InlineEmptyNode(int start, int end) :
            base(start, end)
        {
        }

        public override void AcceptVisitor(IInlineNodeVisitor visitor)
        {
        }
    }

}
