/*
 * Builds a readable text form of a ValriTor type graph by walking it as a visitor. Print creates a
 * fresh instance and passes it to the type's AcceptVisitor, and each Visit method leaves its
 * result in the shared _representation field, which callers read right after every nested
 * AcceptVisitor call. The shallow flag, the indentation string and the list of structures already
 * printed in detail are instance state shared across the recursion, and each method that changes
 * the shallow flag restores it after its nested visit. Two static flags affect every printer:
 * whether related classes print shallow, and whether a storage id prefixes each entry.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataTypes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Visitor that helps to print the type.
    /// </summary>
    internal class PrintValriTor : INITypeVisitor
    {
        #region Properties

        /// <summary>
        /// Shallow print mode. Prints the outer most type object (a constraint to a generic parameter, the base class of a composite and the definition of a generic type)
        /// in its shortened form without recursively printing the inner details of those type objects
        /// </summary>
        internal static bool ShallowRelatedClasses = true;
        /// <summary>
        /// Include the StorageID in the ToStrRepresentation
        /// </summary>
        internal static bool IncludeUniqueIds = false;

        #endregion

        #region Constructors and Private Fields
        /// <summary>
        /// Grows by two spaces per IncreaseIndentation and shrinks by two per DecreaseIndentation,
        /// so the calls must stay paired; an unpaired decrease on an empty string makes Substring
        /// throw.
        /// </summary>
        private string _indentation = string.Empty;
        /// <summary>
        /// Holds only the result of the most recent Visit call. A caller that needs a nested result
        /// must copy it before the next AcceptVisitor overwrites it, as VisitFunction does with the
        /// return type.
        /// </summary>
        private string _representation;

        // Initialize list to keep track of which classes have been printed in full detail. Subsequent requests to print these should
        // just print out a reference to the name of the class.
        private readonly List<ValriTor> _detailPrintedClasses = new List<ValriTor>();

        // Initialize list to keep track of nonTypeTableEntries so that we can print their index to give a unique representation for debugging
        private readonly List<TypeTableEntry> _nonTypeTableEntries = new List<TypeTableEntry>();
        /// <summary>
        /// When true, GetIndentation returns no leading whitespace and structures print as their
        /// name only, so nested output can be inlined into a parent's single line.
        /// </summary>
        private bool _getShallowRepresentation;
        #endregion

        /// <summary>
        /// Constructor private to prevent initialization from outside, use static Print function
        /// </summary>
        private PrintValriTor() { }

        /// <summary>
        /// Static function that prints a representation of ValriTor. 
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string Print(ValriTor type)
        {
            // Unset types return at once and are never visited.
            if (type.IsUnset())
            {
                return "Unset";
            }
            else
            {
                // Create new instance of PrintValriTor but set visitable ValriTor to it
                PrintValriTor returnString = new PrintValriTor();
                // AcceptVisitor dispatches to exactly one Visit method below, which fills
                // _representation on this instance.
                type.AcceptVisitor(returnString);
                return returnString._representation;
            }
        }

        /// <summary>
        /// Increase the indentation counter. 
        /// Impact is two spaces more.
        /// </summary>
        void IncreaseIndentation()
        { _indentation += "  "; }

        /// <summary>
        /// Decrease the indentation counter.
        /// Impact is two spaces less.
        /// </summary>
        void DecreaseIndentation()
        { _indentation = _indentation.Substring(0, _indentation.Length - 2); }

        /// <summary>
        /// Return the actual indentation. Helps when an indentation happens at 
        /// a place in the code where the Shallow print flag is enabled.
        /// </summary>
        /// <returns></returns>
        private string GetIndentation(VisitedValriTor element)
        {
            // Unwraps the visited element and defers to the ValriTor overload.
            return GetIndentation(element.VisitedType);
        }

        private string GetIndentation(ValriTor element)
        {
            // With ids turned off, this is the same as the parameterless overload: indentation or
            // nothing.
            if (!IncludeUniqueIds)
            {
                return GetIndentation();
            }

            string shortForm;
            // Entries with a valid storage id show that id. All others get a per-printer index
            // prefixed with "-".
            if (!element.TypeTableEntry.AttributeStorageID.Equals(AttributeStorageId.Invalid))
            {
                shortForm = element.TypeTableEntry.AttributeStorageID.ToString();
            }
            else
            {
                // Reference equality keeps two distinct entries that compare equal from sharing an
                // index. The first new entry becomes "{-0}" and the second "{-1}". A repeat of the
                // first finds its existing position again and stays "{-0}".
                if (!_nonTypeTableEntries.Any(e => ReferenceEquals(e, element.TypeTableEntry)))
                {
                    _nonTypeTableEntries.Add(element.TypeTableEntry);
                }
                shortForm = "-" + _nonTypeTableEntries.FindIndex(e => ReferenceEquals(e, element.TypeTableEntry)).ToString(CultureInfo.InvariantCulture);
            }

            // In shallow mode only the braced id is returned. Otherwise indentation comes first,
            // for example two spaces then "{5}" for a stored id printing as 5.
            return (_getShallowRepresentation ? string.Empty : _indentation) + "{" + shortForm + "}";
        }

        private string GetIndentation()
        {
            // Shallow text is inlined into a parent's line, so it carries no leading whitespace.
            if (_getShallowRepresentation)
            {
                return string.Empty;
            }

            return _indentation;
        }

        #region Visitor functions

        /// <summary>
        /// Prints an unknown type.
        /// </summary>
        public void VisitUnknown(VisitedValriTor type)
        {
            // Leaf visitors like this one emit a single fixed token after the indentation or id
            // prefix and visit nothing further.
            _representation = GetIndentation(type) + "Unknown";
        }
        public void VisitIncorrect(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Incorrect";
        }
        public void VisitBoolean(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Bool";
        }
        public void VisitUnicodeChar(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "UnicodeChar";
        }
        public void VisitBit(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Bit";
        }

        public void VisitInt8(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "I8";
        }

        public void VisitInt16(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "I16";
        }

        public void VisitInt32(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "I32";
        }

        public void VisitInt64(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "I64";
        }

        public void VisitUInt8(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "U8";
        }

        public void VisitUInt16(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "U16";
        }

        public void VisitUInt32(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "U32";
        }

        public void VisitUInt64(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "U64";
        }

        public void VisitSingle(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Sgl";
        }

        public void VisitDouble(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Dbl";
        }

        public void VisitExtended(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Ext";
        }

        public void VisitComplexSingle(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Csg";
        }

        public void VisitComplexDouble(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Cdb";
        }

        public void VisitComplexExtended(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Cxt";
        }

        public void VisitVoid(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Void";
        }

        public void VisitString(VisitedValriTor type)
        {
            _representation = GetIndentation(type) + "Str";
        }

        public void VisitGeneric(VisitedValriTor type)
        {
            // A generic parameter prints just its generic name. Any other generic prints "Generic
            // : " followed by its constraint names.
            if (type.VisitedType.IsGenericParameter())
            {
                _representation = GetIndentation(type) + type.VisitedType.GetGenericName();
            }
            else
            {
                _representation = GetIndentation(type) + "Generic : ";
                // GetConstraints is queried once to test for content and again to copy it. When it
                // is empty, the list is null and the output ends right after "Generic : ".
                var constrainttsList = type.VisitedType.GetConstraints().Any() ? type.VisitedType.GetConstraints().ToList() : null;
                if (constrainttsList != null && constrainttsList.Any())
                {
                    // Apply delimiter to prefix
                    var times = constrainttsList.Count();
                    // The countdown puts ", " between names and " ." after the last one. For
                    // constraints A and B, times goes 2→1 after A (", ") and 1→0 after B (" ."),
                    // giving "Generic : A, B .".
                    constrainttsList.ForEach(constraintType =>
                    {
                        _representation += constraintType.GetName();
                        _representation += --times > 0 ? ", " : " .";
                    });
                }
            }
        }

        public void VisitPointer(VisitedValriTor type)
        {
            // The pointee is printed shallow, so a pointed-to structure shows only its name, and
            // "*" is appended. The caller's shallow mode is restored afterwards.
            var currentValue = _getShallowRepresentation;
            _getShallowRepresentation = true;
            type.VisitedType.GetDereferenceType().AcceptVisitor(this);
            _representation += "*";
            _getShallowRepresentation = currentValue;
        }

        private string GetSizedArrayRepresentation(ValriTor type)
        {
            // Walks nested array types while each one is still an array. Fixed-size dimensions add
            // their lower bound and others add "lower..upper". The multi-dimensional flag adds a
            // comma and continues. Otherwise the bracket closes and the loop stops. For rank 2
            // with bounds 0..9 flagged, then a fixed bound 4 unflagged, the result is " (2D Array
            // [0..9,4])".
            string str = string.Format(CultureInfo.InvariantCulture, " ({0}D Array [", type.GetRank());
            for (ValriTor curr = type; curr.IsArray(); curr = curr.GetDereferenceType())
            {
                if (curr.IsFixedSizeArray())
                {
                    str += curr.GetLowerBound().ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    str += string.Format(CultureInfo.InvariantCulture, "{0}..{1}", curr.GetLowerBound(), curr.GetUpperBound());
                }
                if (curr.GetMultiDimensionalFlag())
                {
                    str += ",";
                }
                else
                {
                    str += "])";
                    break;
                }
            }
            return str;
        }

        private string GetVariableArrayRepresentation(ValriTor type)
        {
            // Variable arrays report only their rank, for example " (1D Array)".
            return string.Format(CultureInfo.InvariantCulture, " ({0}D Array)", type.GetRank());
        }

        /// <summary>
        /// The array visitor extracts the most important data of the array
        /// type and shortens the resulting string. It extracts the base type
        /// of the array and adds the specific signs.
        /// </summary>
        /// <param name="type"></param>
        public void VisitVariableArray(VisitedValriTor type)
        {
            // The element type is printed shallow first and the array suffix is appended, giving
            // for example "I32 (1D Array)".
            var currentValue = _getShallowRepresentation;
            _getShallowRepresentation = true;
            type.VisitedType.GetElementType().AcceptVisitor(this);
            _representation += GetVariableArrayRepresentation(type.VisitedType);
            _getShallowRepresentation = currentValue;
        }

        public void VisitSizedArray(VisitedValriTor type)
        {
            var currentValue = _getShallowRepresentation;
            _getShallowRepresentation = true;
            type.VisitedType.GetElementType().AcceptVisitor(this);
            _representation += GetSizedArrayRepresentation(type.VisitedType);
            _getShallowRepresentation = currentValue;
        }

        /// <summary>
        /// Prints the data type in the requested mode, then appends the user-defined name, giving
        /// for example "Dbl x". The caller's shallow flag is put back afterwards.
        /// </summary>
        private void GetTypeNameRepresentation(VisitedValriTor type, bool shallow = true)
        {
            var currentValue = _getShallowRepresentation;
            _getShallowRepresentation = shallow;
            type.VisitedType.GetDataType().AcceptVisitor(this);
            _representation += " " + type.VisitedType.GetUserDefinedName();
            _getShallowRepresentation = currentValue;
        }

        /// <summary>
        /// Short name and description of the member variable.
        /// </summary>
        /// <param name="type"></param>
        public void VisitField(VisitedValriTor type)
        {
            // Uses the current mode, so in detailed mode a cluster-typed field prints its cluster
            // in full.
            GetTypeNameRepresentation(type, _getShallowRepresentation);
            // In shallow mode GetIndentation yields only the id prefix, or nothing when ids are
            // off, because shallow indentation is blank. In detailed mode the nested visit has
            // already placed its own prefix.
            var indentation = _getShallowRepresentation ? GetIndentation(type) : string.Empty;
            var accessAttributes = string.Empty;
            // The access policy is a flag set, so each bit is tested separately. Read|Write on
            // field x of type Dbl formats as "Dbl x { get; set; }", and no flags give "Dbl x { }".
            if ((type.VisitedType.GetFieldAccessPolicy() & NIFieldAccessPolicies.Read) == NIFieldAccessPolicies.Read)
            {
                accessAttributes += " get;";
            }
            if ((type.VisitedType.GetFieldAccessPolicy() & NIFieldAccessPolicies.Write) == NIFieldAccessPolicies.Write)
            {
                accessAttributes += " set;";
            }

            _representation = string.Format(CultureInfo.InvariantCulture, "{0}{1} {{{2} }}", indentation, _representation, accessAttributes);
        }

        /// <summary>
        /// Short name and description of the property.
        /// </summary>
        /// <param name="type"></param>
        public void VisitProperty(VisitedValriTor type)
        {
            // Properties keep only the type-and-name text, with no accessor block and no prefix of
            // their own.
            GetTypeNameRepresentation(type, _getShallowRepresentation);
        }

        /// <summary>
        /// Static and stateless, so it can be called without an instance. It suffixes the prefix by
        /// rule: Required leaves it bare, Recommended adds "?", Optional adds "??" and
        /// DynamicDispatch adds "!". Any other rule value yields an empty string.
        /// </summary>
        internal static string GetParameterPassingRuleRepresentation(NIParameterPassingRule rule, string prefix)
        {
            var ruleRepresentation = string.Empty;
            switch (rule)
            {
                case NIParameterPassingRule.Required:
                    ruleRepresentation = prefix;
                    break;
                case NIParameterPassingRule.Recommended:
                    ruleRepresentation = prefix + "?";
                    break;
                case NIParameterPassingRule.Optional:
                    ruleRepresentation = prefix + "??";
                    break;
                case NIParameterPassingRule.DynamicDispatch:
                    ruleRepresentation = prefix + "!";
                    break;
            }

            return ruleRepresentation;
        }

        public void VisitParameter(VisitedValriTor type)
        {
            // Uses the default shallow mode, so a parameter's type always prints in short form.
            GetTypeNameRepresentation(type);
            var inRule = GetParameterPassingRuleRepresentation(type.VisitedType.GetInputParameterPassingRule(), "in");
            var outRule = GetParameterPassingRuleRepresentation(type.VisitedType.GetOutputParameterPassingRule(), "out");

            string rulesRepresentation;
            // Empty rule strings are dropped. A Required input with a Recommended output gives
            // "in:out?", which prefixes the type text as "in:out? I32 a". If both are empty, the
            // result starts with a bare space.
            if (string.IsNullOrEmpty(inRule))
            {
                rulesRepresentation = outRule;
            }
            else if (string.IsNullOrEmpty(outRule))
            {
                rulesRepresentation = inRule;
            }
            else
            {
                rulesRepresentation = inRule + ":" + outRule;
            }

            _representation = string.Format(CultureInfo.InvariantCulture, "{0} {1}", rulesRepresentation, _representation);
        }

        /// <summary>
        /// A lazy iterator: each element is visited only when enumeration reaches it, with the
        /// shallow flag set for that visit and restored before its text is yielded. The caller's
        /// state at enumeration time therefore applies, and string.Join consumes it at once.
        /// </summary>
        private IEnumerable<string> GetSequenceRepresentation(IReadOnlyCollection<ValriTor> sequence, bool shallow)
        {
            foreach (var type in sequence)
            {
                var current = _getShallowRepresentation;
                _getShallowRepresentation = shallow;
                type.AcceptVisitor(this);
                _getShallowRepresentation = current;
                yield return _representation;
            }
        }

        /// <summary>
        /// Also lazy. The indent prefix is computed per member at enumeration time, so it reflects
        /// the indentation the caller has raised by then.
        /// </summary>
        private IEnumerable<string> GetMemberRepresentation(IEnumerable<ValriTor> sequence)
        {
            foreach (var type in sequence)
            {
                // A member is visited shallow when the outer mode is shallow, when it is not a
                // field, or when its data type is not a cluster. Only a cluster field in detailed
                // mode is expanded, and it gets no prefix here because its nested output indents
                // itself.
                var printFullRepresentation = _getShallowRepresentation || (!type.IsField() || !type.GetDataType().IsCluster());
                var indent = printFullRepresentation ? GetIndentation() : string.Empty;
                var current = _getShallowRepresentation;
                _getShallowRepresentation = printFullRepresentation;
                type.AcceptVisitor(this);
                _getShallowRepresentation = current;
                yield return indent + _representation;
            }
        }

        public void VisitFunction(VisitedValriTor type)
        {
            // Parameters print shallow and are joined by commas without spaces. Function Add with
            // two Required I32 inputs a and b, returning I32 in shallow mode without ids, gives
            // "I32 Add(in I32 a,in I32 b);".
            var memberRepresentation = string.Join(",", GetSequenceRepresentation(type.VisitedType.GetParameters(), true));
            var genericParameters = GetGenericParametersString(type.VisitedType);
            // The return type is visited in the current mode, and its text is copied immediately,
            // before formatting overwrites _representation.
            type.VisitedType.GetReturnType().AcceptVisitor(this);
            var returnType = _representation;

            _representation = string.Format(
                CultureInfo.InvariantCulture,
                "{0}{1} {2}{3}({4});",
                GetIndentation(type),
                returnType,
                type.VisitedType.GetUserDefinedName(),
                genericParameters,
                memberRepresentation);
        }

        public void VisitEvent(VisitedValriTor type)
        {
            // Built like VisitFunction but with no return type, giving "Name(params);".
            var memberRepresentation = string.Join(",", GetSequenceRepresentation(type.VisitedType.GetParameters(), true));
            string genericParameters = GetGenericParametersString(type.VisitedType);

            _representation = string.Format(
                CultureInfo.InvariantCulture,
                "{0}{1}{2}({3});",
                GetIndentation(type),
                type.VisitedType.GetUserDefinedName(),
                genericParameters,
                memberRepresentation);
        }

        private void GetStructureRepresentation(ValriTor type, string objectType, string name, string separator)
        {
            var genericParameters = GetGenericParametersString(type);
            // A structure already in the detailed list prints only its name. This stops endless
            // output on types that refer back to themselves. An empty name, as enums pass, falls
            // back to the kind keyword, so an enum prints as "enum".
            if (_getShallowRepresentation || _detailPrintedClasses.Contains(type))
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = objectType;
                }
                // only shallow representation support
                _representation = GetIndentation(type) + name + genericParameters;
            }
            else
            {
                if (!_detailPrintedClasses.Contains(type))
                {
                    // The type is recorded before its members are visited, so a member that refers
                    // back to it prints only its name.
                    _detailPrintedClasses.Add(type);
                }

                // Text builds up through a StringWriter over the pooled builder. _representation
                // must be read before the using blocks end and release the builder.
                using (var pooledStrBuilder = new PooledStringBuilder())
                using (var stringWriter = new StringWriter(pooledStrBuilder.Builder, CultureInfo.InvariantCulture))
                {
                    // Write data type object representation
                    stringWriter.Write(GetIndentation(type) + objectType + " " + name);
                    stringWriter.WriteLine(genericParameters);

                    // Print the show related elements.
                    if (type.IsComposite() && !type.GetBaseType().Equals(type.Factory.InitialBaseTypeDefinitionValue))
                    {
                        GetRelatedClassRepresentation(type.GetBaseType(), stringWriter, "Base");
                    }

                    // Generic types that are not open show their generic type definition as a
                    // related class.
                    if (type.IsGenericType() && !ValriTor.GetIsOpenGenericType(type.TypeTableEntry))
                    {
                        GetRelatedClassRepresentation(type.GetGenericTypeDefinition(), stringWriter, "GenericDef");
                    }

                    // Write data type declarations representation
                    stringWriter.WriteLine(GetIndentation() + "{");

                    // Ident all member variables
                    IncreaseIndentation();

                    //Print the member variables below.
                    if (type.GetMembers().Any())
                    {
                        // Members are joined with the separator the caller built, a newline plus
                        // the indentation current when the Visit method started.
                        stringWriter.WriteLine(string.Join(separator, GetMemberRepresentation(type.GetMembers())));
                    }

                    // Print interfaces for composites (value interfaces and referenceinterfaces)
                    if (type.IsComposite() && type.GetInterfaces().Any())
                    {
                        // When related classes print shallow, their text carries no indentation,
                        // so the indent is added before the first interface and after each
                        // separator.
                        var interfaceIndent = ShallowRelatedClasses ? GetIndentation() : string.Empty;
                        var interfaceString = string.Join(separator + interfaceIndent, GetSequenceRepresentation(type.GetInterfaces(), ShallowRelatedClasses));
                        stringWriter.WriteLine(interfaceIndent + interfaceString);
                    }

                    // Restore indentation
                    DecreaseIndentation();

                    // Close the representation
                    stringWriter.Write(GetIndentation() + "}");
                    _representation = pooledStrBuilder.ToString();
                }
            }
        }

        /// <summary>
        /// Labels a related class as ": Base" or ": GenericDef" one indentation level deeper. In
        /// shallow-related mode the label and short name share a line. Otherwise the label stands
        /// alone and the full text follows one more level in. Both indentation increases are undone
        /// before returning.
        /// </summary>
        private void GetRelatedClassRepresentation(ValriTor type, StringWriter sw, string relationship)
        {
            var currentIndentation = _getShallowRepresentation;

            IncreaseIndentation();

            if (ShallowRelatedClasses)
            {
                sw.Write(GetIndentation() + ": " + relationship + " ");
                // Only this branch changes the shallow flag, and the restore at the end covers it.
                _getShallowRepresentation = true;
            }
            else
            {
                sw.WriteLine(GetIndentation() + ": " + relationship);
            }

            IncreaseIndentation();

            // The nested visit leaves its text in _representation, which is written out right
            // after the inner indentation is undone.
            type.AcceptVisitor(this);

            DecreaseIndentation();

            sw.WriteLine(_representation);

            DecreaseIndentation();

            _getShallowRepresentation = currentIndentation;
        }

        /// <summary>
        /// Gets the string representation of any generic parameters and constraints.
        /// </summary>
        /// <param name="type"></param>
        /// <returns>The string representation.</returns>
        private string GetGenericParametersString(ValriTor type)
        {
            // For generic types the parameters print shallow inside angle brackets, for example
            // "<T,U>". Non-generic types use the empty list, so the loop below adds nothing.
            string genericParameters = string.Empty;
            IReadOnlyCollection<ValriTor> genericParametersIter = ValriTor.EmptyTypeList;
            if (type.IsGenericType())
            {
                // Get the generic parameters
                genericParametersIter = type.GetGenericParameters();
                var genericParameterStrings = GetSequenceRepresentation(genericParametersIter, true);
                genericParameters = string.Join(",", genericParameterStrings);
                genericParameters = "<" + genericParameters + ">";
            }

            // Constraints may exist at the end of the arg list, spanning multiple lines.
            StringBuilder constraintsString = new StringBuilder();
            foreach (var genericParameter in genericParametersIter)
            {
                // Only generic parameters with constraints add a line. T constrained to A and B
                // appends a newline and "where T : A, B", with no separator after the last name.
                var constrainttsList = genericParameter.IsGenericParameter() && genericParameter.GetConstraints().Any() ? genericParameter.GetConstraints().ToList() : null;
                if (constrainttsList != null && constrainttsList.Any())
                {
                    // Apply delimiter to prefix
                    constraintsString.Append(Environment.NewLine + string.Format(CultureInfo.InvariantCulture, "where {0} : ", genericParameter.AsFormattedString));
                    var times = constrainttsList.Count();
                    genericParameter.GetConstraints().ForEach(constraintType =>
                    {
                        constraintsString.Append(constraintType.GetName());
                        constraintsString.Append(--times > 0 ? ", " : string.Empty);
                    });
                }
            }

            return genericParameters + constraintsString.ToString();
        }

        public void VisitEnumeration(VisitedValriTor type)
        {
            // Enums have no name, so the header reads "enum". The separator is built from the
            // indentation before GetStructureRepresentation raises it.
            GetStructureRepresentation(type.VisitedType, "enum", string.Empty, Environment.NewLine + GetIndentation());
        }

        public void VisitEnumerationMember(VisitedValriTor type)
        {
            // Prints as "Name = value".
            _representation = GetIndentation(type) + type.VisitedType.GetUserDefinedName() + " = " + type.VisitedType.GetValue();
        }

        public void VisitComposite(VisitedValriTor type)
        {
            string name = string.Empty;
            // The kind keyword is chosen by order: cluster first, then reference or value, then
            // interface or class within each.
            if (type.VisitedType.IsCluster())
            {
                name = "cluster";
            }
            else if (type.VisitedType.IsReferenceType())
            {
                if (type.VisitedType.IsInterface())
                {
                    name = "referenceinterface";
                }
                else
                {
                    name = "referenceclass";
                }
            }
            else if (type.VisitedType.IsInterface())
            {
                name = "valueinterface";
            }
            else
            {
                name = "valueclass";
            }

            GetStructureRepresentation(type.VisitedType, name, type.VisitedType.GetUserDefinedName(), Environment.NewLine + GetIndentation());
        }

        public void VisitUnion(VisitedValriTor type)
        {
            GetStructureRepresentation(type.VisitedType, "union", type.VisitedType.GetUserDefinedName(), Environment.NewLine + GetIndentation());
        }

        private void MakeFixedPointRepresentation(ValriTor type, string prefix)
        {
            // Formats as prefix, bit size, then left and right in angle brackets. The "I" prefix
            // with 16 bits, left 8 and right 8 gives "I16<8.8>".
            _representation = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}<{3}.{4}>", GetIndentation(type), prefix, type.GetSizeOfTypeInBits(), type.GetLeft(), type.GetRight());
        }

        public void VisitSignedFixedPoint(VisitedValriTor type)
        {
            MakeFixedPointRepresentation(type.VisitedType, "I");
        }

        public void VisitSignedComplexFixedPoint(VisitedValriTor type)
        {
            MakeFixedPointRepresentation(type.VisitedType, "C");
        }

        public void VisitBigFixedPoint(VisitedValriTor type)
        {
            MakeFixedPointRepresentation(type.VisitedType, "BigI");
        }

        public void VisitBigComplexFixedPoint(VisitedValriTor type)
        {
            MakeFixedPointRepresentation(type.VisitedType, "BigC");
        }

        public void VisitUnsignedFixedPoint(VisitedValriTor type)
        {
            MakeFixedPointRepresentation(type.VisitedType, "U");
        }

        public void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
        {
            MakeFixedPointRepresentation(type.VisitedType, "UC");
        }

        private void MakeSizedIntRepresentation(ValriTor type, string prefix)
        {
            // Formats as prefix plus left in angle brackets, so prefix "U" with left 12 gives
            // "U<12>".
            _representation = string.Format(CultureInfo.InvariantCulture, "{0}{1}<{2}>", GetIndentation(type), prefix, type.GetLeft());
        }

        public void VisitSizedInt(VisitedValriTor type)
        {
            MakeSizedIntRepresentation(type.VisitedType, "I");
        }

        public void VisitBigInt(VisitedValriTor type)
        {
            MakeSizedIntRepresentation(type.VisitedType, "BigI");
        }

        public void VisitSizedUInt(VisitedValriTor type)
        {
            MakeSizedIntRepresentation(type.VisitedType, "U");
        }

        public void VisitTypedef(VisitedValriTor type)
        {
            // The underlying type prints shallow, for example "typedef I32 Count". The flag is
            // restored before the typedef's own prefix, so that prefix follows the outer mode.
            var currentIndentation = _getShallowRepresentation;
            _getShallowRepresentation = true;
            type.VisitedType.GetUnderlyingType().AcceptVisitor(this);
            _getShallowRepresentation = currentIndentation;
            _representation = string.Format(CultureInfo.InvariantCulture, "{0}typedef {1} {2}", GetIndentation(type), _representation, type.VisitedType.GetTypedefName());
        }

        public void VisitAttributed(VisitedValriTor type)
        {
            var attributedSerialization = new StringBuilder();

            // Each attribute becomes "[Persisted: name = value]" or "[Transient: name = value]"
            // with its own prefix. A newline follows each one only in detailed mode.
            foreach (var typeAttribute in type.VisitedType.GetAttributeValues())
            {
                attributedSerialization.AppendFormat(CultureInfo.InvariantCulture, "{0}[{1}: {2} = {3}]",
                    GetIndentation(type), typeAttribute.Persisted ? "Persisted" : "Transient", typeAttribute.Name, typeAttribute.Value
                    );
                if (!_getShallowRepresentation)
                {
                    attributedSerialization.AppendLine();
                }
            }
            // The attributed type is visited in the current mode and placed after all the
            // attribute text, so a shallow case reads like "[Transient: unit = m]Dbl".
            type.VisitedType.GetAttributedType().AcceptVisitor(this);
            _representation = attributedSerialization + _representation;
        }

        #endregion
    }
}
