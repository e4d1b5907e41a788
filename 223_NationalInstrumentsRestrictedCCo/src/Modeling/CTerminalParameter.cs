using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.CCode.Text;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Dfir;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    /// <summary>
    /// Wraps one code interface terminal as a C function parameter. The generated function copies
    /// each parameter into a local variable named VariableName and works on that local. In
    /// parameters arrive by value; every other direction arrives by pointer, is dereferenced on
    /// entry and written back on exit.
    /// </summary>
    internal class CTerminalParameter : CParameter
    {
        /// <summary>
        /// Instantiates an instance of CTerminalParameter from a VariableInfo instance.
        /// </summary>
        /// <param name="info">The VariableInfo.</param>
        public CTerminalParameter(VariableInfo info) : this(info.Name, info.DataType, info.Direction)
        {
        }

        /// <summary>
        /// The construct class for the specialized CTerminalParameter.  This adapter wraps each code
        /// interface terminal in an appropriate parameter for use in generating a function given its
        /// underlying data type.
        /// </summary>
        /// <param name="name">The name of the input or output.</param>
        /// <param name="type">The data type of the CInterface terminal.</param>
        /// <param name="direction">The direction of the terminal.</param>
        public CTerminalParameter(string name, ValriTor type, NationalInstruments.Dfir.Direction direction)
            : base(string.Empty, type, GetParameterDirectionFromDirection(direction))
        {
            // VariableName must be set before Name, because the parameter name is derived from it.
            // The empty name passed to the base constructor is replaced here.
            VariableName = SourceCodeGenHelper.GetVariableName(name, type);
            Name = ToParameterName(VariableName);
        }

        /// <summary>
        /// The include files required by this parameter.
        /// </summary>
        public virtual IEnumerable<string> RequiredIncludes
        {
            get
            {
                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// The global declarations required by this parameter.
        /// </summary>
        public virtual IEnumerable<string> GlobalDeclarations
        {
            get
            {
                // This yields one empty entry rather than an empty sequence, so callers always see
                // at least one element.
                yield return string.Empty;
            }
        }

        /// <summary>
        /// Code run once before the parameter is used.
        /// </summary>
        public virtual string OneTimeInitialization
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Code that initializes the local variable from the parameter.
        /// </summary>
        public virtual string ParameterInitialization
        {
            get
            {
                // Only In is passed by value. Out and InOut both read through the pointer, so for
                // an In int "x" this produces "int x = __cnode_func_param_x;".
                string dereference = ParameterDirection == ParameterDirections.Input ? string.Empty : "*";
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "\r\n    // Initialize {1}\r\n    {0} {1} = {2}{3};\r\n",
                    VariableTypeString,
                    VariableName,
                    dereference,
                    ParameterName);
            }
        }

        /// <summary>
        /// Code that writes the local variable back to the parameter.
        /// </summary>
        public virtual string ParameterCleanup
        {
            get
            {
                // Out and InOut both write the local back through the pointer; In needs no
                // write-back.
                if (ParameterDirection != ParameterDirections.Input)
                {
                    return string.Format(
                        CultureInfo.InvariantCulture,
                        "\r\n    // Cleanup {1}\r\n    *{0} = {1};\r\n",
                        ParameterName,
                        VariableName);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Code run once after the parameter is used.
        /// </summary>
        public virtual string OneTimeFinalization
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The C type of the local variable.
        /// </summary>
        public virtual string VariableTypeString
        {
            get
            {
                // The local variable never takes the pointer suffix, even for outputs, because it
                // holds the dereferenced value.
                return GetDataTypeString(this, false);
            }
        }

        /// <summary>
        /// The name of the local variable.
        /// </summary>
        public string VariableName { get; private set; }

        /// <summary>
        /// The C type of the parameter.
        /// </summary>
        public virtual string ParameterTypeString
        {
            get
            {
                // Unlike VariableTypeString, this adds "*" for outputs, so an output int parameter
                // is declared "int*".
                return GetDataTypeString(this, true);
            }
        }

        /// <summary>
        /// The name of the parameter.
        /// </summary>
        public virtual string ParameterName
        {
            get
            {
                return Name;
            }
        }

        /// <summary>
        /// Provides specialized options to the naming of the parameter, including prepending and stripping
        /// out specific keywords as well as pending data types (i.e. U32) to handle device abi types.
        /// </summary>
        /// <param name="variableName">The name of the variable </param>
        /// <returns>The computed name of the parameter.</returns>
        internal static string ToParameterName(string variableName)
        {
            // The prefix keeps each parameter name distinct from its local variable, since both
            // are declared in the same generated function. For example, "count" becomes
            // "__cnode_func_param_count".
            return "__cnode_func_param_" + variableName;
        }

        /// <summary>
        /// Computes the ParameterDirection enum that is mapped onto the Direction.  We use this
        /// because it was already setup to handle the External data types and the abi data types
        /// are easier to use.
        /// </summary>
        /// <param name="direction">The direction to translate into an equivalent parameter direction.</param>
        /// <returns>The ParameterDirections for the supplied direction.</returns>
        private static ParameterDirections GetParameterDirectionFromDirection(NationalInstruments.Dfir.Direction direction)
        {
            // Only Input and Output are mapped here. InOut is assigned later, when
            // GetDistinctParametersFromTerminals merges an input and an output that share a name.
            switch (direction)
            {
                case NationalInstruments.Dfir.Direction.Input:
                    return ParameterDirections.Input;
                case NationalInstruments.Dfir.Direction.Output:
                    return ParameterDirections.Output;
                default:
                    // Any other direction asserts and then falls back to In.
                    Log.Assert(1462822125u, false, "Unsupported direction");
                    return ParameterDirections.Input;
            }
        }

        /// <summary>
        /// Individually handles the special cases of extracting the c data type of the terminal.
        /// </summary>
        /// <param name="parameter">The parameter for which to extract the c data type.</param>
        /// <param name="appendPointer">Whether or not to append any pointer to the output type.</param>
        /// <returns>The C data type of the terminal.</returns>
        private static string GetDataTypeString(CTerminalParameter parameter, bool appendPointer)
        {
            string type = string.Empty;

            // Kinds missing from the map fall back to "void", so an unmapped output parameter
            // becomes "void*".
            if (!_typeToStrMap.TryGetValue(parameter.DataType.GetKind(), out type))
            {
                type = _typeToStrMap[ValriTorKind.Void];
            }

            if (parameter.IsOutput && appendPointer)
            {
                type += "*";
            }

            return type;
        }

        /// <summary>
        /// Computes the C type for any type by mapping the NI type to the appropriate C type.
        /// </summary>
        /// <param name="type">The type to map.</param>
        /// <returns>The C type, or an empty string if the type has no mapping.</returns>
        public static string GetCTypeString(ValriTor type)
        {
            string ret;
            // Unlike GetDataTypeString, there is no "void" fallback here; unmapped kinds give an
            // empty string.
            if (!_typeToStrMap.TryGetValue(type.GetKind(), out ret))
            {
                ret = string.Empty;
            }

            return ret;
        }

        /// <summary>
        /// Common mapping from ValriTorKind to the appropriate C type.
        /// </summary>
        protected static Dictionary<ValriTorKind, string> _typeToStrMap = new Dictionary<ValriTorKind, string>
        {
            { ValriTorKind.Double, "double" },
            { ValriTorKind.Single, "float" },
            { ValriTorKind.UInt8, "unsigned char" },
            { ValriTorKind.Int8, "char" },
            { ValriTorKind.Int16, "short" },
            { ValriTorKind.UInt16, "unsigned short" },
            { ValriTorKind.UInt32, "unsigned int" },
            { ValriTorKind.Int32, "int" },
            { ValriTorKind.UInt64, "unsigned __int64" },
            { ValriTorKind.Int64, "__int64" },
            { ValriTorKind.Boolean, "unsigned char" }, // Use uint8 for bool's type.
            { ValriTorKind.Void, "void" },
        };
    }

    /// <summary>
    /// Factory used to build up parameters from a source model.  This factory does not maintain a cached set of parameters
    /// and will always produce a different set of instances.
    /// </summary>
    internal static class ParameterFactory
    {
        /// <summary>
        /// Orders In parameters before all others. Out and InOut are not ordered against each
        /// other, so among them the name decides: Out "b" and InOut "a" sort as "a", "b".
        /// </summary>
        internal class ParameterComparer : IComparer<CTerminalParameter>
        {
            public int Compare(CTerminalParameter x, CTerminalParameter y)
            {
                if (x.ParameterDirection != y.ParameterDirection)
                {
                    if (x.ParameterDirection == ParameterDirections.Input)
                    {
                        return -1;
                    }
                    else if (y.ParameterDirection == ParameterDirections.Input)
                    {
                        return 1;
                    }
                }

                // An ordinal comparison is case sensitive, so "Z" sorts before "a".
                return string.Compare(x.VariableName, y.VariableName, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Computes the set of distinct parameters from the framework terminal data,
        /// which in essence builds up a set of distinct parameters from the various RPC and Non RPC
        /// node types.
        /// </summary>
        /// <param name="terminalInfo">The terminal info for which to build up the distinct parameters from.</param>
        /// <returns>The computed set of distinct parameters.</returns>
        public static IEnumerable<CTerminalParameter> GetDistinctParametersFromTerminals(IEnumerable<VariableInfo> terminalInfo)
        {
            // The key is the generated VariableName, not the terminal name, so terminals are
            // merged when their variable names match.
            var ret = new Dictionary<string, CTerminalParameter>();

            // A null input returns null, not an empty sequence.
            if (terminalInfo == null)
            {
                return null;
            }

            // If the variable is both an output parameter and an input parameter, then we keep the input
            // parameter and mark it as in/out.
            foreach (var parameter in terminalInfo.Select(t => GetParameterFromTerminalInfo(t)))
            {
                if (!ret.ContainsKey(parameter.VariableName))
                {
                    ret[parameter.VariableName] = parameter;
                }
                else
                {
                    // If the stored entry is Out, the newer instance replaces it. This keeps the
                    // input's instance when an input and an output share a name.
                    if (ret[parameter.VariableName].ParameterDirection == ParameterDirections.Output)
                    {
                        ret[parameter.VariableName] = parameter;
                    }

                    // Any second occurrence of a name marks the kept entry InOut, whatever
                    // direction the new one has.
                    ret[parameter.VariableName].ParameterDirection = ParameterDirections.InputOutput;
                }
            }

            var comparer = new ParameterComparer();
            // In parameters come first and each group is ordered by variable name; the sort runs
            // lazily when the result is enumerated.
            return ret.Values.OrderBy(p => p, comparer);
        }

        /// <summary>
        /// Gets the strongly typed parameter instance from the underlying terminal info data for the CNode element.
        /// </summary>
        /// <param name="terminalInfo">The terminal information for which to build up the specific terminal instance.</param>
        /// <returns>The terminal parameter to return from the function.</returns>
        public static CTerminalParameter GetParameterFromTerminalInfo(VariableInfo terminalInfo)
        {
            // Arrays are checked before strings, so string arrays are not treated as plain
            // strings. Arrays of any rank other than 1 fall through to the checks below.
            if (terminalInfo.DataType.IsArray() && terminalInfo.DataType.GetRank() == 1)
            {
                if (terminalInfo.DataType.GetElementType().IsString())
                {
                    return new CStringArrayTerminalParameter(terminalInfo);
                }
                else
                {
                    return new CArrayTerminalParameter(terminalInfo);
                }
            }

            if (terminalInfo.DataType.IsError())
            {
                return new CErrorTerminalParameter(terminalInfo);
            }

            if (terminalInfo.DataType.IsString())
            {
                return new CStringTerminalParameter(terminalInfo);
            }

            // Every other type relies on the type map, so an unmapped kind is emitted as "void".
            return new CTerminalParameter(terminalInfo);
        }
    }
}
