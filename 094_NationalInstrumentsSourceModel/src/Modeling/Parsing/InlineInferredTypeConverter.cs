/*
 * Infers a runtime Type for a parsed inline node tree when no type was written, as a visitor that
 * walks the nodes depth first. A stack of lists collects the types of sibling nodes. Each scalar
 * contributes the runtime type of its converted value. Each array literal pushes a new list,
 * visits its children, then reduces their types to one array type that it adds to the parent list.
 * Mixed element types resolve to string if any child is a string, and otherwise to the type that
 * WidthOf ranks widest. InferredType reads the first type at the root level after the walk.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    class InlineInferredTypeConverter : IInlineNodeVisitor
    {
        /// <summary>
        /// The bottom list holds the root result. Every array visit pushes and pops its own list,
        /// so the stack is back to one entry after each node.
        /// </summary>
        Stack<List<Type>> _types = new Stack<List<Type>>();
        CultureInfo _cultureInfo;
        IDataType _expectedDataType;

        public InlineInferredTypeConverter(CultureInfo cultureInfo, IDataType expectedDataType)
        {
            _cultureInfo = cultureInfo;
            _expectedDataType = expectedDataType;
            _types.Push(new List<Type>());
        }

        // the rootnode will only be one of the following...
        // empty string, typed, strings, numbers, arrays of numbers
        // stack._types should only have the proper inferred type...
        // unless they are numbers in which we find the appropriate choice
        public Type InferredType
        {   
            get
            {
                // return the first or default inferred type
                return _types.Peek().FirstOrDefault();
            }
        }

        #region IInlineNodeVisitor Members

        /// <summary>
        /// Adds nothing, so a typed root leaves InferredType null.
        /// </summary>
        public void VisitTyped(InlineTypedData typed)
        {
            // we could add the inferred type here, but we need to wait for the datatype to be updated
        }

        public void VisitScalarLiteral(InlineScalarLiteral literal)
        {
            // The type comes from actually converting the literal. For example, integer text that
            // fits Int32 gives Int32 when no type is expected, and 3000000000 gives Int64.
            _types.Peek().Add(literal.Convert(_cultureInfo, _expectedDataType.GetInnerTypeIfExists()).GetType());
        }

        public void VisitRangeLiteral(InlineRangeLiteral range)
        {
            throw new NotImplementedException();
        }

        public void VisitListLiteral(InlineListLiteral list)
        {
            throw new NotImplementedException();
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private object WidthOf(Type t)
        {
            TypeCode typeCode = Type.GetTypeCode(t);

            switch(typeCode)
            {
                case TypeCode.Boolean:
                    return 1;
                case TypeCode.Byte:
                    return 2;
                case TypeCode.Char:
                    return 3;
                case TypeCode.Int16:
                    return 4;
                case TypeCode.Int32:
                    return 5;
                case TypeCode.Int64:
                    return 6;
                case TypeCode.Single:
                    return 7;
                case TypeCode.Double:
                    return 8;
                case TypeCode.Empty:
                case TypeCode.String:
                default:
                    return -1;
            }
        }

        public void VisitArrayLiteral(InlineArrayLiteral array)
        {
            Type type;

            // An empty array with a known expected type takes that type's CompiledType directly,
            // without wrapping it in another array level.
            if(array.Nodes.Count == 0 && this._expectedDataType != null)
            {
                // if the array is "empty", as soon as we enter here we have all the knowledge that we need.  The array is either the same type as the expected type or its element type is.
                type = this._expectedDataType.CompiledType;
            }
            else 
            {
                // The children are visited into their own list so their types can be reduced to
                // one.
                _types.Push(new List<Type>());
                foreach (var node in array.Nodes)
                {
                    node.AcceptVisitor(this);
                }
                var inferred = _types.Pop();
                var distinctInferred = inferred.Distinct();

                // When all children agree: {1, 2} gives Int32 and so int[], and nested {{1},{2}}
                // gives int[] twice and so int[][].
                if (distinctInferred.Count() == 1)
                {
                    type = distinctInferred.First().CreateArrayDataType(array.Rank);
                }
                else
                {
                    // We prefer the `string` data-type 
                    // e.g. as in { hi, 1 }
                    var stringType = distinctInferred.Where(t => t == typeof(string)).FirstOrDefault();
                    Type elementType;
                    if (stringType != null)
                    {
                        elementType = typeof(string);
                    }
                    else
                    {
                        // OrderByDescending is stable, so among equal ranks, such as two array
                        // types at -1, the first type seen wins.
                        elementType = distinctInferred.OrderByDescending(t => WidthOf(t)).FirstOrDefault();
                    }

                    if(elementType != null)
                    {
                        type = elementType.CreateArrayDataType(array.Rank);
                    }
                    else
                    {
                        // Reached when there are no children and no expected type, so {} gives
                        // object[].
                        type = typeof(object).CreateArrayDataType(array.Rank);
                    }
                }
            }

            _types.Peek().Add(type);
        }

        /// <summary>
        /// Unlike VisitArrayLiteral, there is no shortcut for empty literals here. With no children
        /// there are no inferred types, and the result is object at the literal's rank.
        /// </summary>
        public void VisitMultiDimensionalArrayLiteral(InlineMultiDimensionalArrayLiteral array)
        {
            _types.Push(new List<Type>());
            foreach (var node in array.Nodes)
            {
                node.AcceptVisitor(this);
            }
            var inferred = _types.Pop();
            var distinctInferred = inferred.Distinct();
            Type type;
            if (distinctInferred.Count() == 1)
            {
                // Dig into the array to find out what the actual type is.
                var t = distinctInferred.First();
                // Strips up to Rank-1 array levels, since each child row already carries them. For
                // a rank 2 literal whose rows infer int[], t becomes int and the result is int[,].
                for (int i = array.Rank - 1; t.IsArray && i > 0; t = t.GetElementType(), i--)
                {
                    // Do nothing, just digging.
                }
                type = t.CreateArrayDataType(array.Rank);
            }
            else
            {
                // When the rows disagree, every array level is stripped from each type and the
                // base types are compared, e.g. int[] and double[] rows give Double and then
                // double[,].
                var items = distinctInferred.Select(t => GetNonArrayElementType(t));
                var itemTypes = items.Select(n => n.Item1).Distinct();
                var itemRanks = items.Select(n => n.Item2).Distinct();

                var stringType = itemTypes.Where(t => t == typeof(string)).FirstOrDefault();
                Type elementType;
                if (stringType != null)
                {
                    elementType = typeof(string);
                }
                else
                {
                    elementType = itemTypes.OrderByDescending(t => WidthOf(t)).FirstOrDefault();
                }

                type = (elementType ?? typeof(object)).CreateArrayDataType(array.Rank);
            }

            _types.Peek().Add(type);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO")]
        private Tuple<Type, int> GetNonArrayElementType(Type t)
        {
            var valueType = t;
            int rank = 0;

            while (valueType.IsArray)
            {
                rank++;
                valueType = valueType.GetElementType();
            }

            return Tuple.Create(valueType, rank);
        }

        public void VisitScalarDataType(InlineScalarDataType scalarDataType)
        {
            throw new NotImplementedException();
        }

        public void VisitArrayDataType(InlineArrayDataType arrayDataType)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
