using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    /// <summary>
    /// Converts an inline abstract syntax tree into .NET types.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class InlineTypeConverter : IInlineNodeVisitor
    {
        /// <summary>
        /// The stack is seeded with null in the constructor. A null on top means names are looked
        /// up across all available assemblies instead of in one chosen assembly.
        /// </summary>
        private Stack<Assembly> _assemblies = new Stack<Assembly>();
        private Stack<System.Type> _types = new Stack<Type>();
        private bool _hasData = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineTypeConverter"/> class.
        /// </summary>
        public InlineTypeConverter()
        {
            // The sentinel keeps Peek valid before any assembly is pushed. Without it, the type
            // lookup fallback would throw on an empty stack.
            _assemblies.Push(null);
        }

        /// <summary>
        /// Gets the type that was visited.
        /// </summary>
        /// <value>The type.</value>
        public Type SpecifiedType
        {
            get
            {
                // Returns the most recently resolved type, or null when no data type has been
                // visited.
                if (_types.Count > 0)
                {
                    return _types.Peek();
                }
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether an inline type was visited.
        /// </summary>
        /// <value><c>true</c> if a inline type was visited; otherwise, <c>false</c>.</value>
        public bool HasData
        {
            get { return _hasData; }
        }

        /// <summary>
        /// Visits the typed.
        /// </summary>
        /// <param name="typed">The typed.</param>
        public void VisitTyped(InlineTypedData typed)
        {
            _hasData = true;
            // The data type node pushes its resolved type onto _types. That is how SpecifiedType
            // becomes available after a typed literal.
            typed.DataType.AcceptVisitor(this);
        }

        /// <summary>
        /// Visits the scalar literal.
        /// </summary>
        /// <param name="literal">The literal.</param>
        public void VisitScalarLiteral(InlineScalarLiteral literal)
        {
            // The literal visitors only record that data was seen. They resolve no type, so
            // SpecifiedType stays null for untyped literals.
            _hasData = true;
        }

        /// <summary>
        /// Visits the range literal.
        /// </summary>
        /// <param name="range">The range.</param>
        public void VisitRangeLiteral(InlineRangeLiteral range)
        {
            _hasData = true;
        }

        /// <summary>
        /// Visits the list literal.
        /// </summary>
        /// <param name="list">The list.</param>
        public void VisitListLiteral(InlineListLiteral list)
        {
            _hasData = true;
        }

        /// <summary>
        /// Visits the array literal.
        /// </summary>
        /// <param name="array">The array.</param>
        public void VisitArrayLiteral(InlineArrayLiteral array)
        {
            _hasData = true;
        }

        /// <summary>
        /// Visits the multi-dimensional array literal.
        /// </summary>
        /// <param name="array">The array.</param>
        public void VisitMultiDimensionalArrayLiteral(InlineMultiDimensionalArrayLiteral array)
        {
            _hasData = true;
        }
        
        /// <summary>
        /// Visits the scalar data type.
        /// </summary>
        /// <param name="scalarDataType">Type of the scalar data.</param>
        public void VisitScalarDataType(InlineScalarDataType scalarDataType)
        {
            // Dotted identifiers are joined, so a qualified name such as A.B.C is matched as
            // "A.B.C". The built-in names below are matched exactly and case-sensitively, with the
            // aliases UInt8 and Int8.
            string name = string.Join(".", scalarDataType.Name.Identifiers.ToArray());
            Type resultType;
            switch (name)
            {
                case "Void":
                    resultType = typeof(void);
                    break;
                case "Byte":
                case "UInt8":
                    resultType = typeof(byte);
                    break;
                case "Boolean":
                    resultType = typeof(bool);
                    break;
                case "SByte":
                case "Int8":
                    resultType = typeof(sbyte);
                    break;
                case "Int16":
                    resultType = typeof(short);
                    break;
                case "UInt16":
                    resultType = typeof(ushort);
                    break;
                case "Int32":
                    resultType = typeof(int);
                    break;
                case "UInt32":
                    resultType = typeof(uint);
                    break;
                case "Int64":
                    resultType = typeof(Int64);
                    break;
                case "UInt64":
                    resultType = typeof(UInt64);
                    break;
                case "Single":
                    resultType = typeof(float);
                    break;
                case "Double":
                    resultType = typeof(double);
                    break;
                case "String":
                    resultType = typeof(string);
                    break;
                case "Object":
                    resultType = typeof(Object);
                    break;
                case "Char":
                    resultType = typeof(char);
                    break;
                case "DateTime":
                    resultType = typeof(DateTime);
                    break;
                case "Decimal":
                    resultType = typeof(decimal);
                    break;
                default:
                    // Names that are not built in are looked up in the assembly on top of the
                    // stack when there is one, and otherwise across every available assembly.
                    if (_assemblies.Peek() != null)
                    {
                        resultType = _assemblies.Peek().GetType(name, false);
                    }
                    else
                    {
                        resultType = GetTypeFromAssembly(name);
                    }

                    if (resultType == null)
                    {
                        // A name that cannot be resolved is an error, not a null type, so nothing
                        // is pushed for it.
                        throw new InlineConverterException(string.Format(CultureInfo.InvariantCulture, "\"{0}\" is not a known type", name));
                    }
                    break;
            }
            _types.Push(resultType);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Type GetTypeFromAssembly(string fullName)
        {
            // The name is rewritten before lookup, so the lower-case spelling given here still
            // finds types whose names use the other spelling. This is a plain replace of every
            // occurrence.
            fullName = fullName.Replace("Labview", "LabVIEW");

            foreach (var assembly in ReflectionHelpers.AvailableAssemblies)
            {
                var result = assembly.GetType(fullName, false);
                if (result != null)
                {
                    return result;
                }
            }
            // The AvailableAssemblies list is searched first. Type.GetType is only the last resort
            // and returns null when nothing matches.
            return Type.GetType(fullName, false);
        }

        /// <summary>
        /// Visits the array data type.
        /// </summary>
        /// <param name="arrayDataType">Type of the array data.</param>
        public void VisitArrayDataType(InlineArrayDataType arrayDataType)
        {
            arrayDataType.ScalarDataType.AcceptVisitor(this);
            // The scalar visit must have pushed exactly one type, which this pops and replaces
            // with its array form. A failed scalar lookup would already have thrown, so the null
            // branch only keeps the stack balanced.
            var type = _types.Pop();
            if (type != null)
            {
                var resultType = type.CreateArrayDataType(arrayDataType.Rank);
                _types.Push(resultType);
            }
            else
            {
                _types.Push((Type)null);
            }
        }
    }
}
