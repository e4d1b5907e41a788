/*
 * Builds the runtime value for a parsed inline node tree once its target Type is known, as a
 * visitor that walks the nodes depth first. Two parallel stacks hold its state: _types holds the
 * Type expected at the current nesting level, and _instances holds the list of values produced at
 * that level. Scalars are converted and appended to the top list. Array literals push a new level
 * for their element type, visit their children, copy the collected values into a new array and pop
 * back, so the bottom list ends up holding the root value that Data returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    class InlineDataConverter : IInlineNodeVisitor
    {
        /// <summary>
        /// The top entry is the Type that the node being visited must become. Array visits push the
        /// element or row type and pop it when done, so the bottom entry stays the constructor's
        /// type.
        /// </summary>
        Stack<Type> _types = new Stack<Type>();
        /// <summary>
        /// Each level's list gathers the values of sibling nodes. It is kept in step with _types,
        /// with one push and one pop per array level.
        /// </summary>
        Stack<List<Object>> _instances = new Stack<List<object>>();
        CultureInfo _cultureInfo;
        /// <summary>
        /// Passed to literal conversion after GetInnerTypeIfExists strips any array level, so
        /// scalars are parsed as the element type.
        /// </summary>
        IDataType _expectedDataType;

        /// <summary>
        /// Seeds both stacks with the root level. The walk starts when AcceptVisitor is called on
        /// the root node with this instance.
        /// </summary>
        public InlineDataConverter(Type type, CultureInfo cultureInfo, IDataType expectedDataType)
        {
            _cultureInfo = cultureInfo;
            _expectedDataType = expectedDataType;
            _types.Push(type);
            _instances.Push(new List<Object>());
        }

        /// <summary>
        /// Returns the first value produced at the root level. When the walk added nothing, as for
        /// an empty node or an array literal whose target type is not an array, it returns the root
        /// Type object itself.
        /// </summary>
        public Object Data
        {
            get
            {
                if (_instances.Peek().Count > 0)
                {
                    return _instances.Peek().FirstOrDefault();
                }
                return _types.Peek();
            }
        }

        #region IInlineNodeVisitor Members

        /// <summary>
        /// Only the wrapped value node is visited. The DataType node is ignored here because the
        /// target type already came in through the constructor.
        /// </summary>
        public void VisitTyped(InlineTypedData typed)
        {
            typed.Node.AcceptVisitor(this);
        }

        public void VisitScalarLiteral(InlineScalarLiteral literal)
        {
            Type type = _types.Peek();
            // For an array target, the scalar is converted to the element type and then wrapped
            // further down.
            Type elementType = type.IsArray ? type.GetElementType() : type;
            Object instance;

            // this is a hack. casting to object preserves data-type, and avoids automatic compiled-type conversion (e.g. int32->double).
            if (type == typeof(object))
            {
                instance = literal.Convert(_cultureInfo,_expectedDataType.GetInnerTypeIfExists());
            }
            else if (type == typeof(string))
            {
                // If we are trying to convert as a string, this has probably already been converted and puts the Mixed inline command into inline property editing mode. 
                // If it hasn't been converted, such as a conversion to a double which leaves the property in mixed inline editing mode, the string will needed to be returned in original form.
                instance = literal.Convert(_cultureInfo, _expectedDataType.GetInnerTypeIfExists()).ToString();
            }
            else
            {
                // Convert.ChangeType with the invariant culture turns the parsed value into the
                // element type, e.g. an Int32 3 into a Double 3.0 for a double[] target. It throws
                // when the value cannot be converted to that type.
                instance = Convert.ChangeType(literal.Convert(_cultureInfo,_expectedDataType.GetInnerTypeIfExists()), elementType, CultureInfo.InvariantCulture);
            } 

            // A lone scalar given for an array target becomes a one-element array, so "5" with
            // target int[] yields new int[] { 5 }.
            if (type.IsArray)
            {
                Type valueType = type.GetElementType();
                Array a = Array.CreateInstance(valueType, 1);
                a.SetValue(instance, 0);
                _instances.Peek().Add(a);
            }
            else
            {
                _instances.Peek().Add(instance);
            }
        }

        public void VisitRangeLiteral(InlineRangeLiteral range)
        {
            throw new NotImplementedException();
        }

        public void VisitListLiteral(InlineListLiteral list)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// If the target type is not an array, nothing is added. Otherwise the children are visited
        /// at a new level typed as the element type, then copied in order into an array sized by
        /// the node count. Children that add nothing, such as empty nodes, leave the trailing slots
        /// at the element type's default.
        /// </summary>
        public void VisitArrayLiteral(InlineArrayLiteral array)
        {
            Type type = _types.Peek();
            if (type.IsArray)
            {
                Type valueType = type.GetElementType();
                Array a = Array.CreateInstance(valueType, array.Nodes.Count);
                _types.Push(valueType);
                _instances.Push(new List<object>());
                foreach(InlineNode node in array.Nodes)
                {
                    node.AcceptVisitor(this);
                }
                {
                    int i = 0;
                    foreach (Object o in _instances.Peek())
                    {
                        a.SetValue(o, i);
                        i++;
                    }
                }
                // Popping the child list before adding puts the finished array into the parent
                // level's list and returns both stacks to their state before this call.
                _instances.Pop(); 
                _instances.Peek().Add(a);
                _types.Pop();
            }
        }

        /// <summary>
        /// Builds a rectangular array such as int[,] in two passes. First the children are
        /// converted into a jagged structure, then each element is copied into the rectangular
        /// array by walking every index.
        /// </summary>
        public void VisitMultiDimensionalArrayLiteral(InlineMultiDimensionalArrayLiteral array)
        {
            Type type = _types.Peek();

            if (type.IsArray)
            {
                Type valueType = type.GetElementType();
                // Create our multi-dimensional array
                var dimensions = array.Dimensions.OfType<InlineScalarLiteral>().Select(n => (int)n.Convert(_cultureInfo, _expectedDataType.GetInnerTypeIfExists())).ToArray();
                Array a;
                try
                {
                    a = Array.CreateInstance(valueType, dimensions);
                }
                catch (ArgumentException ex)
                {
                    throw new ArgumentException("Multi-dimensional array had invalid dimensions.", ex);
                }

                // The created array must be exactly the target type, so the number of dimensions
                // has to equal the target's rank; a mismatch throws.
                if (!type.Equals(a.GetType())) { throw new ArgumentException("The multi-dimensional array we created was not the type we expected."); }

                // Make a jagged array type off of the element type.
                Type jaggedType = valueType.MakeArrayType();
                // Apply more MakeArrayType() to get the dimension that we want.
                for (int i = 1; i < array.Rank - 1; i++)
                {
                    jaggedType = jaggedType.MakeArrayType();
                }

                // The jagged type has one array level fewer than the rank, because the child list
                // itself is the outer level. For int[,] each row literal becomes an int[] through
                // VisitArrayLiteral, and for rank 3 each child becomes an int[][].
                _types.Push(jaggedType);
                _instances.Push(new List<object>());
                foreach (var node in array.Nodes)
                {
                    node.AcceptVisitor(this);
                }
                var jagged = _instances.Pop();


                // This is a multi-dimensional array setter based on MSDN ( http://msdn.microsoft.com/en-us/library/system.array.setvalue.aspx )
                // The first element in the position vector represents the highest bound of the array.
                int[] index = new int[array.Rank];

                // length is the rank, and last marks the dimension currently being incremented.
                var length = dimensions.Length;
                var last = length - 1;
                
                // totalLength counts the cells still to fill, e.g. 6 for dimensions {2,3}. It
                // bounds the loop together with the wrap-around break.
                var totalLength = a.Length;
                while (totalLength > 0)
                {
                    var dim = 0;
                    // Starting from the child list, the inner loop goes down one array level per
                    // dimension using index[dim] and stops early if a level is not an array, so
                    // arrayOrVal ends as the value for this cell.
                    object arrayOrVal = jagged[index[dim]]; 
                    var subArray = arrayOrVal as Array;
                    while (dim < (length - 1) && subArray != null)
                    {
                        dim++;

                        arrayOrVal = subArray.GetValue(index[dim]);
                        subArray = arrayOrVal as Array;
                    } 

                    a.SetValue(arrayOrVal, index);

                    --totalLength;

                    // For each dimension, increment and wrap the counter if appropriate
                    last = length - 1;
                    // Indices advance like an odometer, with the last dimension moving fastest.
                    // For dimensions {2,3} the order is [0,0], [0,1], [0,2], [1,0] and so on. When
                    // the first dimension wraps, last becomes negative and the walk ends.
                    index[last]++;

                    while (index[last] == dimensions[last])
                    {
                        index[last] = 0;
                        --last;
                        if (last < 0) { break; }
                        ++index[last];
                    }

                    if (last < 0) { break; }
                }

                // Only the finished rectangular array is added to the parent level, since the
                // jagged list was already popped.
                _instances.Peek().Add(a);

                _types.Pop();
            }
        }

        /// <summary>
        /// A data type node yields the target Type object itself as its value.
        /// </summary>
        public void VisitScalarDataType(InlineScalarDataType scalarDataType)
        {
            _instances.Peek().Add(_types.Peek());
        }

        /// <summary>
        /// As with scalar data types, the top Type is the value.
        /// </summary>
        public void VisitArrayDataType(InlineArrayDataType arrayDataType)
        {
            _instances.Peek().Add(_types.Peek());
        }

        #endregion
    }
}
