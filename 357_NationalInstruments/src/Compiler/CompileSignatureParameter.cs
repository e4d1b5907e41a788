using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using System.Runtime.Serialization;
using ParameterCallDirection = NationalInstruments.SourceModel.ParameterCallDirection;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This struct combines a <see cref="ValriTor" /> with a positional name.
    /// It is intended to provide the same type inforamtion as VisitedValriTor,
    /// while also adding provision for the name being stripped off of the function
    /// signature type (since the hash of Anonymous|int32| and ANonymous2|Int32|
    /// SHOULD be identical.
    ///
    /// The positional name tells the compiler what the paramete is calling and
    /// position event is not supplies.
    /// </summary>
    [Serializable]
    public struct CompileSignatureParameter : IEquatable<CompileSignatureParameter>, ISerializable
    {
        /// <summary>
        /// creates a new CompileSignatureParameter.
        /// </summary>
        /// <param name="positionalName">The positional name is the name used internally for this parameter. The user visible name is often distinct from this.
        /// A positional name for the default prototype is typically Arg_0, Arg_1, etc. The positional name for an index is Index%
        /// where % is the index.</param>
        /// <param name="userVisibleName"> The name used at callsites for this node. CALL THE PARAMETER BY THIS NAME (we use the word call
        /// because this parameter could be a named input of a function call node or an output index of a tunnel, and perhaps other
        /// kinds of nodes in the future.</param>
        /// <param name="type">The type of the parameter.</param>
        /// <param name="inputRule">Input data passing rule. Note that it's always .None for output parameters.</param>
        /// <param name="outputRule"> Output data passing rule. Note that it's always .None for input parameters.</param>
        /// <param name="index">Index in the function's parameter list.</param>
        public CompileSignatureParameter(string positionalName, string userVisibleName, ValriTor type, NIParameterPassingRule inputRule, NIParameterPassingRule outputRule, int index)
        {
            // The names must not be null. The type and the indexes are not checked, and the index
            // may be -1.
            Verifier.VerifyArgumentIsNotNull(positionalName, nameof(positionalName));
            Verifier.VerifyArgumentIsNotNull(userVisibleName, nameof(userVisibleName));
            _name = positionalName;
            _userDefinedName = userVisibleName;
            _type = type;
            // The call direction is derived from the two rules and is neither stored nor compared
            // on its own; it is recomputed the same way on deserialization.
            _callDirection = ParameterCallDirectionHelper.ConvertToCallDirection(DataItemHelper.NIParameterPassingRuleToConnectorPaneConfiguration(inputRule, outputRule));
            _inputPassingRule = inputRule;
            _outputPassingRule = outputRule;
            _callIndex = index;
        }

        /// <summary> The name of the parameter that the function's dataflow protocol calls it </summary>
        public string PositionalName
        {
            get { return _name; }
        }

        /// <summary> The name the user uses to call the function when using the semantic database </summary>
        public string UserVisibleName
        {
            get { return _userDefinedName; }
        }

        /// <summary>
        /// The type of this parameter in the method.
        /// </summary>
        public ValriTor ParameterType
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// This <see cref="ParameterCallDirection" /> of this parameter.
        /// </summary>
        public ParameterCallDirection CallDirection
        {
            get
            {
                return _callDirection;
            }
        }

        /// <summary> The method by which data is passed into the function call. </summary>
        public NIParameterPassingRule InputPassingRule
        {
            get { return _inputPassingRule; }
        }

        /// <summary> The method by which data is passed to a place other than the function call. </summary>
        public NIParameterPassingRule OutputPassingRule
        {
            get { return _outputPassingRule; }
        }

        /// <summary> Index of the matching parameter in the function's parameter list, which includes the function's
        /// terminals. </summary>
        /// <remarks> CompileSignatureParameters for function terminals will have valid call indexes, which they will
        /// use to find the matching input/output parameter in the function. CompileSignatureParameters for output
        /// parameters that don't have matching input terminals will have a CallIndex of -1. Function nodes will
        /// overwrite CompileSignatureParameters' CallIndex(es) with their own values. If there is no index for an
        /// output parameter and the function node does not override its index, the compiler will treat the call index
        /// of those parameters as invalid. </remarks>
        public int CallIndex
        {
            get { return _callIndex; }
        }

        /// <summary> Name of corresponding parameter. </summary>
        private readonly string _name;
        /// <summary> A user defined name of the parameter used by the real compiler. </summary>
        private readonly string _userDefinedName;
        /// <summary> Type of the parameter. </summary>
        private readonly ValriTor _type;
        /// <summary> Whether the parameter is input or output. </summary>
        private readonly ParameterCallDirection _callDirection;
        /// <summary> Input data passing rule. Note that it's always .None for output parameters. </summary>
        private readonly NIParameterPassingRule _inputPassingRule;
        /// <summary> Output data passing rule. Note that it's always .None for input parameters. </summary>
        private readonly NIParameterPassingRule _outputPassingRule;
        /// <summary> Index in the function's parameter list. </summary>
        private readonly int _callIndex;

        /// <inheritdoc />
        public bool Equals(CompileSignatureParameter other)
        {
            // The comparison is field by field and includes CallIndex, so the same parameter at a
            // different position is a different parameter.
            return Equals(other.PositionalName, PositionalName) &&
                   Equals(other.UserVisibleName, UserVisibleName) &&
                   other.ParameterType.Equals(ParameterType) &&
                   other.InputPassingRule == InputPassingRule &&
                   other.OutputPassingRule == OutputPassingRule &&
                   other.CallIndex == CallIndex;
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Requires the exact struct type, so a boxed value of any other type is never equal.
            if (obj.GetType() != typeof(CompileSignatureParameter))
            {
                return false;
            }

            return Equals((CompileSignatureParameter)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The null checks allow for a default-constructed struct, where the names are null;
            // such a value hashes the names as 0.
            return (PositionalName?.GetHashCode() ?? 0)
                .CombineHashCodes(UserVisibleName?.GetHashCode() ?? 0)
                .CombineHashCodes(ParameterType.GetHashCode())
                .CombineHashCodes(InputPassingRule.GetHashCode())
                .CombineHashCodes(OutputPassingRule.GetHashCode())
                .CombineHashCodes(CallIndex);
        }

        /// <summary>
        /// Determines whether the properties of two compile signature parameter objects are equal.
        /// </summary>
        /// <param name="left">The left compile signature parameter.</param>
        /// <param name="right">The right compile signature parameter.</param>
        /// <returns>
        ///   <c>true</c> if the properties are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(CompileSignatureParameter left, CompileSignatureParameter right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether the properties of two compile signature parameter objects are not equal.
        /// </summary>
        /// <param name="left">The left compile signature parameter.</param>
        /// <param name="right">The right compile signature parameter.</param>
        /// <returns>
        ///   <c>true</c> if the properties are not equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(CompileSignatureParameter left, CompileSignatureParameter right)
        {
            return !left.Equals(right);
        }

        /// <summary> Returns true if this parameter is an In parameter. </summary>
        public bool IsIn
        {
            get
            {
                return ParameterCallDirectionHelper.IsIn(CallDirection);
            }
        }

        /// <summary> Returns true if this parameter is an Out parameter. </summary>
        public bool IsOut
        {
            get
            {
                return ParameterCallDirectionHelper.IsOut(CallDirection);
            }
        }

        /// <summary> True if this is an input dispatch parameter. </summary>
        public bool IsDynamicDispatchInput
        {
            get
            {
                return InputPassingRule == NIParameterPassingRule.DynamicDispatch;
            }
        }

        /// <summary> True if this is an output dispatch parameter. </summary>
        public bool IsDynamicDispatchOutput
        {
            get
            {
                return OutputPassingRule == NIParameterPassingRule.DynamicDispatch;
            }
        }

        #region serialization

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        private CompileSignatureParameter(SerializationInfo info, StreamingContext context)
        {
            // The keys must match the ones written in GetObjectData.
            _name = info.GetString("_name");
            _userDefinedName = info.GetString("_userDefinedName");
            var typeId = info.GetString("_typeId");
            // The signature must have placed the type table in the context before this point.
            // Deserializing a parameter on its own finds no table.
            var dataTypeReferenceTable = GetDataTypeSerializationDictionaryFromStreamingContext(context);
            _type = CompileCacheSolvaNiaerializationHelpers.GetValriTorForTypeId(dataTypeReferenceTable, typeId);
            _inputPassingRule = (NIParameterPassingRule)info.GetInt32("_inputPassingRule");
            _outputPassingRule = (NIParameterPassingRule)info.GetInt32("_outputPassingRule");
            _callIndex = info.GetInt32("_callIndex");

            // Recomputed rather than stored, so it always follows the two passing rules.
            _callDirection = ParameterCallDirectionHelper.ConvertToCallDirection(DataItemHelper.NIParameterPassingRuleToConnectorPaneConfiguration(_inputPassingRule, _outputPassingRule));
        }

        /// <summary>
        /// Serializes the compile signature parameter
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("_name", PositionalName);
            info.AddValue("_userDefinedName", UserVisibleName);
            var dataTypeReferenceTable = GetDataTypeSerializationDictionaryFromStreamingContext(context);
            // The type is written as an id in the table shared through the context, not inline.
            var nameOfTypeIdInTable = CompileCacheSolvaNiaerializationHelpers.GetTypeIdForSerialization(dataTypeReferenceTable, _type);
            info.AddValue("_typeId", nameOfTypeIdInTable);
            info.AddValue("_inputPassingRule", _inputPassingRule);
            info.AddValue("_outputPassingRule", _outputPassingRule);
            info.AddValue("_callIndex", CallIndex);
        }

        private static DataTypeSerializationDictionary GetDataTypeSerializationDictionaryFromStreamingContext(StreamingContext context)
        {
            // A missing key throws. A value of the wrong type becomes null, which the assert then
            // reports.
            var dataTypeSerializationDictionary = ((Dictionary<string, object>)context.Context)["DataTypeSerializationDictionary"] as DataTypeSerializationDictionary;
            Log.AssertIsNotNull(3186789099u, dataTypeSerializationDictionary, "DataTypeReferenceTable should be present!");
            return dataTypeSerializationDictionary;
        }
        #endregion
    }

    /// <summary>
    /// Compares parameters with a caller-supplied type comparison, while the names, rules and
    /// indexes must still match exactly.
    /// </summary>
    internal sealed class CompileSignatureParameterComparer : IEqualityComparer<CompileSignatureParameter>
    {
        private readonly Func<ValriTor, ValriTor, bool> _comparison;

        public CompileSignatureParameterComparer(Func<ValriTor, ValriTor, bool> comparison)
        {
            _comparison = comparison;
        }

        public bool Equals(CompileSignatureParameter x, CompileSignatureParameter y)
        {
            return Equals(x.PositionalName, y.PositionalName) &&
                   Equals(x.UserVisibleName, y.UserVisibleName) &&
                   _comparison(x.ParameterType, y.ParameterType) &&
                   x.InputPassingRule == y.InputPassingRule &&
                   x.OutputPassingRule == y.OutputPassingRule &&
                   x.CallIndex == y.CallIndex;
        }

        /// <summary>
        /// The parameter type is left out of the hash on purpose, so that types the custom
        /// comparison treats as equal still share a hash code.
        /// </summary>
        public int GetHashCode(CompileSignatureParameter obj)
        {
            return (obj.PositionalName?.GetHashCode() ?? 0)
                .CombineHashCodes(obj.UserVisibleName?.GetHashCode() ?? 0)
                .CombineHashCodes(obj.InputPassingRule.GetHashCode())
                .CombineHashCodes(obj.OutputPassingRule.GetHashCode())
                .CombineHashCodes(obj.CallIndex);
        }
    }
}
