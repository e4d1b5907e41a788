/*
 * Infers a data type from MATLAB COM data by building one arbiter node per scalar, array or
 * cluster and then walking the tree in CreateType. Escaped data is a two-dimensional object array
 * that ComUtility recognises by its marker, with payload parts read at [0,0] and [0,1]. Plain
 * arrays are typed from their first element only. For struct arrays, every element is folded into
 * one shared element node through UpdateTypeFromNewData and ConsolidateType, which widen scalar
 * precision and promote scalars or clusters to arrays, throwing InvalidDataException on any
 * mismatch.
 */
using System;
using System.IO;
using NationalInstruments;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Matlab.Interop
{
    /// <summary>
    /// Builds a tree of scalar, array and cluster nodes from the COM data MATLAB returns, merges
    /// the element types of struct arrays, and turns the result into an ValriTor.
    /// </summary>
    class ValriTorArbiter
    {
        enum Category { Scalar = 0, Array, Cluster };

        /// <summary>
        /// Category decides which fields are meaningful: scalar uses _scalarType, array uses
        /// _arrayRank and _elementType, and cluster uses _fieldNames and _fieldTypes, which are
        /// parallel by index.
        /// </summary>
        Category _category;

        /// <summary>
        /// Unset means no concrete type is known yet, as for an empty array's element, and
        /// ElevateType lets any concrete type replace it.
        /// </summary>
        ValriTor _scalarType;
        int _arrayRank;
        ValriTorArbiter _elementType;
        string[] _fieldNames;
        ValriTorArbiter[] _fieldTypes;

        /// <summary>
        /// Builds the whole tree in the constructor and then converts it; throws IOException for an
        /// unrecognised escaped form and InvalidDataException when struct elements disagree.
        /// </summary>
        public static ValriTor InferType(object comData)
        {
            var t = new ValriTorArbiter(comData);
            return t.CreateType();
        }

        /// <summary>
        /// Recurses depth-first: an array node wraps its element's type with MakeArray(_arrayRank),
        /// so a rank-2 node over Double gives a 2-D Double array, and cluster fields are defined in
        /// _fieldNames order.
        /// </summary>
        ValriTor CreateType()
        {
            switch (_category)
            {
                case Category.Scalar:
                    if (_scalarType != ValriTor.Unset)
                    {
                        return _scalarType;
                    }
                    else
                    {
                        return PFTypes.Double; //An empty matlab scalar is an empty rectangular array, not an Unset ValriTor
                    }
                case Category.Array:
                    return _elementType.CreateType().MakeArray(_arrayRank);
                default:
                    var builder = PFTypes.Factory.DefineCluster();
                    for (int i = 0; i < _fieldNames.Length; i++)
                    {
                        builder.DefineField(_fieldTypes[i].CreateType(), _fieldNames[i]);
                    }
                    return builder.CreateType();
            }
        }

        ValriTorArbiter(object comData)
        {
            InitializeFromData(comData);
        }

        /// <summary>
        /// Leaf constructor for nodes whose type is already known, such as complex array elements
        /// and Unset placeholders.
        /// </summary>
        ValriTorArbiter(ValriTor type)
        {
            _category = Category.Scalar;
            _scalarType = type;
        }

        /// <summary>
        /// Builds a cluster node from a struct's names column and one element's values column.
        /// </summary>
        ValriTorArbiter(object namesPart, object valuesPart)
        {
            InitializeFromStruct(namesPart, valuesPart);
        }

        void InitializeFromData(object comData)
        {
            if (ComUtility.IsEscaped(comData))
            {
                var x = (object[,])comData;
                if (ComUtility.IsEscapedNDArray(comData))
                {
                    // The payload at [0,1] is parsed as an array, but only its element node is
                    // kept, and the rank is taken from the column count of the dimension matrix at
                    // [0,0]; for example, a 1-by-3 dimension matrix gives rank 3.
                    var etype = new ValriTorArbiter(x[0, 1]);
                    _category = Category.Array;
                    _elementType = etype._elementType;
                    _arrayRank = ((double[,])x[0, 0]).GetLength(1);
                    return;
                }
                if (ComUtility.IsEscapedStructArray(comData))
                {
                    InitializeFromStructArray(x[0, 0], x[0, 1]);
                    return;
                }
                if (ComUtility.IsEscapedStruct(comData))
                {
                    InitializeFromStruct(x[0, 0], x[0, 1]);
                    return;
                }
                if (ComUtility.IsEscapedComplexScalar(comData))
                {
                    _category = Category.Scalar;
                    // The part at [0,0] decides precision, and anything that is not single must be
                    // double or the assert throws.
                    if (ComUtility.IsScalarSingle(x[0, 0]))
                    {
                        _scalarType = PFTypes.ComplexSingle;
                        return;
                    }
                    AssertTypeIsCompatible(ComUtility.IsScalarDouble(x[0, 0]));
                    _scalarType = PFTypes.ComplexDouble;
                    return;
                }
                if (ComUtility.IsEscapedComplexArray(comData))
                {
                    _category = Category.Array;
                    // Rank and CLR element type come from the array at [0,0]: float maps to
                    // ComplexSingle and double maps to ComplexDouble.
                    _arrayRank = ((Array)x[0, 0]).Rank;
                    var elementType = x[0, 0].GetType().GetElementType();
                    AssertTypeIsCompatible(elementType == typeof(float) || elementType == typeof(double));
                    var niElementType = elementType == typeof(float) ? PFTypes.ComplexSingle : PFTypes.ComplexDouble;
                    _elementType = new ValriTorArbiter(niElementType);
                    return;
                }
                if (ComUtility.IsEscapedEmptyArray(comData))
                {
                    _category = Category.Array;
                    _arrayRank = 1;
                    _elementType = new ValriTorArbiter(ValriTor.Unset); //When consolidating type, Unset will elevate to the more concrete element
                    return; //We call it empty but it's NI-speak for matlab non-empty but unset (empty everywhere)
                }
                // An escaped NaN carries no element to inspect, so its precision comes from which
                // marker matched.
                if (ComUtility.IsEscapedSingleNaN(comData))
                {
                    _category = Category.Scalar;
                    _scalarType = PFTypes.Single;
                    return;
                }
                if (ComUtility.IsEscapedDoubleNaN(comData))
                {
                    _category = Category.Scalar;
                    _scalarType = PFTypes.Double;
                    return;
                }
                // Escaped data that matches none of the known markers cannot be typed.
                throw new IOException(Resources.LocalizedStrings.ImportFailure_Unknown);
            }
            else if (comData is Array)
            {
                // Rank comes straight from the CLR array, and only its first element is inspected
                // to choose the element type.
                _category = Category.Array;
                _arrayRank = ((Array)comData).Rank;
                _elementType = new ValriTorArbiter(FirstElement((Array)comData));
                return;
            }

            // Any other value is a single datum whose CLR type is mapped through PFTypes.
            _category = Category.Scalar;
            _scalarType = PFTypes.TypeToValriTor(comData.GetType());
        }

        void InitializeFromStruct(object namesPart, object valuesPart)
        {
            _category = Category.Cluster;
            // namesPart is a MATLAB column vector of field names, and row i of valuesPart holds
            // field i, so the two share one order.
            _fieldNames = ArrayHelpers.MatlabColumnVectorToArray<String>((object[,])namesPart);
            _fieldTypes = new ValriTorArbiter[_fieldNames.Length];

            var vpart = (object[,])valuesPart;

            for (int i = 0; i < _fieldNames.Length; i++)
            {
                _fieldTypes[i] = new ValriTorArbiter(vpart[i, 0]);
            }
        }

        void InitializeFromStructArray(object namesPart, object valuesArrayPart)
        {
            // Each item of valuesArrayPart is one element's values column; the first seeds the
            // cluster node and later ones are merged in, so a field left Unset in one element can
            // be filled in by another. Because the part is cast to a two-dimensional array, the
            // rank recorded here is 2.
            _category = Category.Array;

            var uarr = (object[,])valuesArrayPart;
            _arrayRank = uarr.Rank;

            var enumerator = uarr.GetEnumerator();
            enumerator.MoveNext();

            _elementType = new ValriTorArbiter(namesPart, enumerator.Current);
            while (enumerator.MoveNext())
            {
                _elementType.UpdateTypeFromNewData(enumerator.Current);
            }
        }

        /// <summary>
        /// Each further element must have as many fields as the seed, and field i is matched by
        /// position, not by name.
        /// </summary>
        void UpdateTypeFromNewData(object otherStructValues)
        {
            var values = (object[,])otherStructValues;
            AssertTypeIsCompatible(_fieldTypes.Length == values.GetLength(0));
            for (int i = 0; i < _fieldTypes.Length; i++)
            {
                var otherField = new ValriTorArbiter(values[i, 0]);
                _fieldTypes[i].ConsolidateType(otherField);
            }
        }

        /// <summary>
        /// Widens this node in place so it also describes other. Scalar with scalar widens via
        /// ElevateType. Scalar with array turns this node into an array of other's rank, whose
        /// element merges the old scalar with other's element; for example, Double followed by a
        /// ComplexDouble array yields a ComplexDouble array. Array with array merges the elements
        /// and keeps the larger rank. Array with a non-array merges other into the element.
        /// </summary>
        void ConsolidateType(ValriTorArbiter other)
        {
            switch (_category)
            {
                case Category.Scalar:
                    {
                        switch (other._category)
                        {
                            case Category.Scalar:
                                _scalarType = ElevateType(_scalarType, other._scalarType);
                                break;
                            default:
                                AssertTypeIsCompatible(other._category == Category.Array);
                                AssertTypeIsCompatible(other._elementType._category == Category.Scalar);
                                _category = Category.Array;
                                _arrayRank = other._arrayRank;
                                // The old scalar becomes the element, and _scalarType is then
                                // cleared so the node holds only array state.
                                _elementType = new ValriTorArbiter(_scalarType);
                                _scalarType = ValriTor.Unset;
                                _elementType.ConsolidateType(other._elementType);
                                break;
                        }
                        break;
                    }
                case Category.Array:
                    {
                        switch (other._category)
                        {
                            case Category.Array:
                                AssertTypeIsCompatible(_elementType._category == other._elementType._category);
                                _elementType.ConsolidateType(other._elementType);
                                // For example, rank 1 merged with rank 2 keeps rank 2.
                                _arrayRank = Math.Max(_arrayRank, other._arrayRank);
                                break;
                            default:
                                // A bare scalar or cluster is treated as one element of this
                                // array, so it must share the element's category.
                                AssertTypeIsCompatible(_elementType._category == other._category);
                                _elementType.ConsolidateType(other);
                                break;
                        }
                        break;
                    }
                default: // Cluster
                    {
                        switch (other._category)
                        {
                            case Category.Cluster:
                                // Clusters merge field by field, by position.
                                AssertTypeIsCompatible(_fieldTypes.Length == other._fieldTypes.Length);
                                for (int i = 0; i < _fieldTypes.Length; i++)
                                {
                                    _fieldTypes[i].ConsolidateType(other._fieldTypes[i]);
                                }
                                break;
                            default:
                                AssertTypeIsCompatible(other._category == Category.Array);
                                AssertTypeIsCompatible(other._elementType._category == Category.Cluster);
                                //Swap roles of arrays and values, "this" is "other's" 0 size
                                //"other" happens to be the one with complete type info, others types do not matter.
                                other._elementType.ConsolidateType(this);
                                // This node adopts other's element node by reference and drops its
                                // own field arrays, turning the cluster into an array of clusters.
                                _category = Category.Array;
                                _arrayRank = other._arrayRank;
                                _elementType = other._elementType;
                                _fieldNames = null;
                                _fieldTypes = null;
                                break;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Unset yields to the other side. Doubles and singles may each widen to their complex form
        /// but never mix precision: Double with ComplexDouble gives ComplexDouble, while Double
        /// with Single throws. Any other type must match exactly.
        /// </summary>
        static ValriTor ElevateType(ValriTor aType, ValriTor bType)
        {
            if (aType == ValriTor.Unset)
            {
                return bType;
            }
            if (bType == ValriTor.Unset)
            {
                return aType;
            }
            if (aType == PFTypes.Double || aType == PFTypes.ComplexDouble)
            {
                AssertTypeIsCompatible(bType == PFTypes.Double || bType == PFTypes.ComplexDouble);
                if (aType == PFTypes.ComplexDouble || bType == PFTypes.ComplexDouble)
                {
                    return PFTypes.ComplexDouble;
                }
                return PFTypes.Double;
            }
            if (aType == PFTypes.Single || aType == PFTypes.ComplexSingle)
            {
                AssertTypeIsCompatible(bType == PFTypes.Single || bType == PFTypes.ComplexSingle);
                if (aType == PFTypes.ComplexSingle || bType == PFTypes.ComplexSingle)
                {
                    return PFTypes.ComplexSingle;
                }
                return PFTypes.Single;
            }
            AssertTypeIsCompatible(aType == bType);
            return aType;
        }

        /// <summary>
        /// For a multi-dimensional array, this is the element at index zero in every dimension.
        /// </summary>
        static object FirstElement(Array a)
        {
            var enumerator = a.GetEnumerator();
            enumerator.MoveNext();
            return enumerator.Current;
        }

        /// <summary>
        /// Every mismatch found during inference is reported through this as an
        /// InvalidDataException.
        /// </summary>
        static void AssertTypeIsCompatible(bool condition)
        {
            if (!condition)
            {
                //Catch this and report it to the user in the most appropriate way for the situation (maybe a dialog)
                throw new InvalidDataException();
            }
        }
    }
}
